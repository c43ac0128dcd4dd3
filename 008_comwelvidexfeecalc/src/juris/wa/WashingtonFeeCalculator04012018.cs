/*
 * Computes Washington apportioned vehicle fees by extending the earlier Washington calculator.
 * getNewFees prices the incoming vehicle, and getCreditFees prices the credit for the vehicle's
 * old state. Both look up component rates with getFeeRate, scale each component by the
 * jurisdiction's rounded travel percentage, round it to cents with roundFee and add the parts.
 * Every step (lookup key, raw rate, formula text and rounded amount) is written to the response
 * under HandCalcKeys entries so a hand calculation can be displayed. getCreditFees reads back the
 * new-vehicle propane rate that getNewFees stores, so the new-fee pass must run first on the same
 * response for any propane credit to appear.
 */
using System;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.wa
{
    /// <summary>
    /// Overrides only the behaviour that differs from WashingtonFeeCalculator08012017: cent
    /// rounding, the credit and fleet-transfer flags, and the new and credit fee computations. Rate
    /// lookup, travel-percentage rounding and debug keys come from inherited members.
    /// </summary>
    public class WashingtonFeeCalculator04012018 : WashingtonFeeCalculator08012017
    {
        /// <summary>
        /// One static logger is shared by all instances. Each fee-method log line has the
        /// per-vehicle debugKey appended, so entries for different vehicles and jurisdictions can
        /// be told apart in one log.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WashingtonFeeCalculator04012018));

        override public void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds to two decimal places with midpoints going away from zero. The value is converted
        /// to decimal first, so the midpoint test is made on a decimal value rather than on the
        /// binary double. For example, 12.345 becomes 12.35 and -12.345 becomes -12.35. Every fee
        /// component in this class passes through here after travel scaling, so changing the
        /// precision or the midpoint mode changes every stored rounded amount and every total built
        /// from them.
        /// </summary>
        public override double roundFee(double r)
        {
            int precision = 2;
            // A double-to-decimal cast keeps about 15 significant digits, so 12.345 arrives as
            // exactly 12.345 before rounding. The cast throws OverflowException for NaN, for
            // infinity, or for magnitudes beyond decimal's range.
            decimal rounded = decimal.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
            // The result goes back to double, so the two-place value becomes the nearest double
            // rather than an exact decimal.
            return (double)rounded;
        }

        /// <summary>
        /// Chooses the fee-type code used both in a rate lookup and in its recorded key. It returns
        /// FeeTypes.RF when the registration component is being priced and FeeTypes.CF for the
        /// weight or seat component.
        /// </summary>
        public string getFeeType(bool isRegistrationFee)
        {
            if (isRegistrationFee)
            {
                return FeeTypes.RF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }

        /// <summary>
        /// Maps the vehicle to the vehicle-type code used in rate lookups. Only non-registration
        /// lookups distinguish TT and TR vehicles, and both collapse to TT. Every other case,
        /// including any registration lookup, yields AA. For example, a TR vehicle gives TT for its
        /// weight and freight lookups but AA for its registration lookup.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle, bool isRegistrationFee)
        {

            // The vehicle must not be null, because getVehicleType() is called on it twice. If the
            // type itself is null, Equals on the constant is false, so the method returns AA.
            if ((VehicleTypes.TT.Equals(vehicle.getVehicleType()) || VehicleTypes.TR.Equals(vehicle.getVehicleType())) &&
                !isRegistrationFee)
            {
                return VehicleTypes.TT;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        public override bool isCreditAllowedOnDelete()
        {
            // Credit on delete is allowed when the configured base jurisdiction matches
            // Jurisdictions.WASHINGTON through StringUtils.equalsIgnoreCase, or when
            // AllowForeignJurStoredCredit is set. Either condition alone is enough, and both are
            // read from Settings on every call.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.WASHINGTON) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override bool isFleetToFleetTransferAllowed()
        {
            // Fleet-to-fleet transfer is permitted unconditionally for this calculator.
            return true;
        }

        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            // The base jurisdiction is always allowed to credit fees on a fleet transfer.
            return true;
        }


        /// <summary>
        /// Prices the vehicle being added or changed in one jurisdiction and records every step in
        /// response; nothing is returned. Non-BS vehicles are priced by their weight group's
        /// maximum gross weight and may include a registration fee. BS vehicles are priced by a
        /// seat-based total weight and never include one. Each component follows the same sequence:
        /// record the lookup key, call getFeeRate, record the raw rate and the formula text, scale
        /// by percentTravel/100, round to cents and record the rounded value.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The ENTRY line here and the EXIT line at the end of each branch bracket the call in
            // the debug log.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // The raw new-vehicle travel percentage is saved before rounding so the hand
            // calculation can show both values. Only the value returned by roundPercentageTravel
            // is used in the arithmetic below.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
            double feeRate;
            double weightFee;
            double freightFee;
            double monthlyFee;
            // The propane components start at zero because they are priced only for some fuel
            // types. The weight, freight and monthly values are assigned on every path before use,
            // so they need no initial value.
            double propaneFee = 0;
            double propaneLfee = 0;
            // Vehicle type BS takes the else branch, which prices by seats and unladen weight
            // instead of by weight group.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Maximum gross weight comes from the weight group table for this vehicle's group
                // number in this jurisdiction. It is the weight argument for every lookup on this
                // path.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

                // The key text concatenates the getFeeRate arguments below in the same order, with
                // the final bool rendered as "True". It is stored only for display, so whenever
                // the lookup arguments change, this string must change with them or the hand
                // calculation will show a key that was not used.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                                jurisdiction.getJurisdiction() + getFeeType(false) +
                                getVehicleType(vehicle, false) +
                                0.ToString() + CarrierTypes.ALL +
                                CommadityClasses.A + 0.ToString() +
                                vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                vehicle.getMonths().ToString() + true.ToString());
                // Every lookup in this class passes arguments in the same positions: jurisdiction
                // code, fee type, vehicle-type code, zero, CarrierTypes.ALL, CommadityClasses.A,
                // zero, fee computation date, weight, months and true. Only the fee type, vehicle
                // type, weight and months vary.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(false),
                                getVehicleType(vehicle, false),
                                0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                maximumGrossWeight,
                                vehicle.getMonths(),
                                true);
                // The unscaled table rate is recorded first, so the hand calculation can show the
                // rate before travel apportioning.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                // The formula text is built from the unrounded rate and the rounded percentage
                // before scaling, so it reads like "250*(37.5/100)".
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE,
                             weightFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                // Worked example: a rate of 250 at 37.5 percent gives 250*37.5/100 = 93.75, which
                // roundFee keeps as 93.75. A rate of 123.45 at 33.3 percent gives 41.10885, which
                // is stored as 41.11.
                weightFee = roundFee(weightFee * percentTravel / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString() ?? "");
                logger.Debug("weightFeeRate = " + weightFee.ToString() + debugKey);


                // Freight uses FeeTypes.FF with the same vehicle-type code as the weight lookup,
                // so TT and TR vehicles are also looked up as TT here.
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY,
                                jurisdiction.getJurisdiction() +
                                FeeTypes.FF + getVehicleType(vehicle, false) +
                                0.ToString() + CarrierTypes.ALL +
                                CommadityClasses.A + 0.ToString() +
                                vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                vehicle.getMonths().ToString() + true.ToString());

                freightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                FeeTypes.FF,
                                getVehicleType(vehicle, false),
                                0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                maximumGrossWeight,
                                vehicle.getMonths(),
                                true);
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, freightFee.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_COMPUTE,
                    freightFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                // Freight is scaled and rounded on its own, like every component, before it joins
                // the total.
                freightFee = roundFee(freightFee * percentTravel / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_AFTER_ROUND, freightFee.ToString() ?? "");
                logger.Debug("freightFeeRate = " + freightFee.ToString() + debugKey);

                // Propane fees are priced only for fuel types N, P, C or L. The comparison uses
                // string ==, which is exact and case-sensitive, so a lowercase code skips propane.
                // For any other fuel, both propane values stay 0 and no propane keys are written.
                // That also leaves getCreditFees without a new propane rate, so no propane credit
                // is computed later.
                if (vehicle.getFuelType() == "N" || vehicle.getFuelType() == "P" || vehicle.getFuelType() == "C" || vehicle.getFuelType() == "L")
                {
                    // The propane lookups use the literal fee types PF and PL with vehicle type AA
                    // instead of getVehicleType, so TT and TR vehicles are priced like any other
                    // vehicle here.
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_KEY,
                                   jurisdiction.getJurisdiction() +
                                   "PFAA" + 0.ToString() +
                                   CarrierTypes.ALL +
                                   CommadityClasses.A + 0.ToString() +
                                   vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                   vehicle.getMonths().ToString() + true.ToString());

                    propaneFee = getFeeRate(jurisdiction.getJurisdiction(),
                                      "PF",
                                      "AA",
                                      0,
                                      CarrierTypes.ALL,
                                      CommadityClasses.A,
                                      0,
                                      vehicle.getFeeComputationDate(),
                                      maximumGrossWeight,
                                      vehicle.getMonths(),
                                      true);
                    // getCreditFees later reads this raw, unscaled rate back to decide whether
                    // propane credit applies. Because it is stored before travel scaling, a
                    // positive table rate counts even if scaling later rounds the fee down to 0.
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE, propaneFee.ToString());
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_COMPUTE,
                    propaneFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    propaneFee = roundFee(propaneFee * percentTravel / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_AFTER_ROUND, propaneFee.ToString() ?? "");
                    logger.Debug("propaneFeeRate = " + propaneFee.ToString() + debugKey);

                    // The PL key, and the lookup below it, cap months at 12, whereas the PF lookup
                    // above uses the full month count. For example, 15 months are looked up as 12,
                    // while 9 months stay 9.
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE_KEY,
                                   jurisdiction.getJurisdiction() +
                                   "PLAA" + 0.ToString() +
                                   CarrierTypes.ALL +
                                   CommadityClasses.A + 0.ToString() +
                                   vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                   (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()).ToString() + true.ToString());

                    // The cap is applied in the same way to the lookup, keeping it consistent with
                    // the key recorded above.
                    propaneLfee = getFeeRate(jurisdiction.getJurisdiction(),
                                      "PL",
                                      "AA",
                                      0,
                                      CarrierTypes.ALL,
                                      CommadityClasses.A,
                                      0,
                                      vehicle.getFeeComputationDate(),
                                      maximumGrossWeight,
                                      vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                                      true);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE, propaneLfee.ToString());
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_COMPUTE,
                    propaneLfee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    propaneLfee = roundFee(propaneLfee * percentTravel / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_ROUND, propaneLfee.ToString() ?? "");
                    logger.Debug("propaneLfeeRate = " + propaneLfee.ToString() + debugKey);
                }

                // True when the supplement is COMBINED and the business service is PLATE_TRANSFER,
                // both tested with StringUtils.equalsIgnoreCaseOr. It is one of the cases that
                // adds a registration fee below.
                bool isPlateTransferWithAddAsCombined = (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER));

                // The registration fee stays 0 unless the condition below holds, so the total can
                // always include it without a separate check.
                double regisFee = 0;

                // A registration fee is added in six cases: ADD_VEHICLE supplements; COMBINED
                // supplements whose business service is ADD_VEHICLE; RENEWAL supplements whose
                // business service matches ADD_VEHICLE; ADD_WITH_TRANSFER supplements; combined
                // plate transfers; and supplement number 0. Most tests call Equals on the
                // constant, which is exact and case-sensitive, while the RENEWAL and
                // plate-transfer tests use StringUtils helpers. For example, a RENEWAL for an
                // added vehicle gets a registration fee, but a plain AMEND_VEHICLE supplement
                // numbered 3 does not.
                if ((SupplementServiceTypes.ADD_VEHICLE.Equals(query.getSupplementType()) ||
                    ((SupplementServiceTypes.COMBINED.Equals(query.getSupplementType())) &&
                     (ServiceTypes.ADD_VEHICLE.Equals(query.getFeeCalcBusinessService()))) ||
                  ((SupplementServiceTypes.RENEWAL.Equals(query.getSupplementType())) &&
                  (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.ADD_VEHICLE))) ||
                  ((SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType())) ||
                    isPlateTransferWithAddAsCombined)) ||
                    query.getSupplementNumber() == 0)
                {
                    // Registration passes true to both getFeeType and getVehicleType, so the
                    // lookup uses fee type RF and vehicle type AA for every vehicle, including TT
                    // and TR.
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
                                   jurisdiction.getJurisdiction() +
                                   getFeeType(true) +
                                   getVehicleType(vehicle, true) +
                                   0.ToString() + CarrierTypes.ALL +
                                   CommadityClasses.A + 0.ToString() +
                                   vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                   vehicle.getMonths().ToString() + true.ToString());

                    regisFee = getFeeRate(jurisdiction.getJurisdiction(),
                                      getFeeType(true),
                                      getVehicleType(vehicle, true),
                                      0,
                                      CarrierTypes.ALL,
                                      CommadityClasses.A,
                                      0,
                                      vehicle.getFeeComputationDate(),
                                      maximumGrossWeight,
                                      vehicle.getMonths(),
                                      true);
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, regisFee.ToString());
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE,
                    regisFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    // Registration is apportioned by travel percentage like the other components,
                    // then rounded to cents.
                    regisFee = roundFee(regisFee * percentTravel / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, regisFee.ToString() ?? "");
                    logger.Debug("regisFeeRate = " + regisFee.ToString() + debugKey);
                }

                // The monthly fee uses the literal MF and AA codes and the full month count, with
                // no 12-month cap.
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_KEY,
                                jurisdiction.getJurisdiction() +
                                "MFAA" + 0.ToString() +
                                CarrierTypes.ALL +
                                CommadityClasses.A + 0.ToString() +
                                vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                vehicle.getMonths().ToString() + true.ToString());

                monthlyFee = getFeeRate(jurisdiction.getJurisdiction(),
                                      "MF",
                                      "AA",
                                      0,
                                      CarrierTypes.ALL,
                                      CommadityClasses.A,
                                      0,
                                      vehicle.getFeeComputationDate(),
                                      maximumGrossWeight,
                                      vehicle.getMonths(),
                                      true);
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE, monthlyFee.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_COMPUTE,
                monthlyFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                monthlyFee = roundFee(monthlyFee * percentTravel / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_AFTER_ROUND, monthlyFee.ToString() ?? "");
                logger.Debug("monthlyFeeRate = " + monthlyFee.ToString() + debugKey);

                // The formula text lists the six parts in the order weight, freight, registration,
                // monthly, propane and propane license, matching the sum on the next line.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + freightFee.ToString() + "+" + regisFee.ToString() + "+" + monthlyFee.ToString() + "+ " + propaneFee.ToString() + "+" + propaneLfee.ToString() + " )");
                double newFees = weightFee + freightFee + regisFee + monthlyFee + propaneFee + propaneLfee;
                // For the weight-group path, this key holds the final new-fee total. The response
                // is the method's only output.
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                // Really its after round, because this fee is already rounded in the above calculations
                logger.Debug("newFees = " + newFees.ToString() + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);

                logger.Debug("EXIT" + debugKey);

            }
            else
            {
                // BS vehicles are weighed by seats. Each seat adds 150 to the unladen weight, and
                // the result replaces maximum gross weight in every lookup on this path. For
                // example, 40 seats and an unladen weight of 20000 give 40*150 + 20000 = 26000.
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats.ToString());
                int unladenWeight = vehicle.getUnladenWeight();
                logger.Debug("unladenWeight = " + unladenWeight.ToString());
                // Unladen weight is recorded for the hand calculation; the seat count is only
                // logged.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");
                // This is computed in int arithmetic. In an unchecked context an overflow wraps
                // around instead of throwing.
                int totalWeight = (numberOfSeats * 150) + unladenWeight;
                logger.Debug("totalWeight = " + totalWeight.ToString());

                // The seat fee uses the same fee-type and vehicle-type codes as the weight fee
                // (CF, and getVehicleType with false). It is looked up by totalWeight and recorded
                // under the SEAT keys.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                                jurisdiction.getJurisdiction() + getFeeType(false) +
                                getVehicleType(vehicle, false) +
                                0.ToString() + CarrierTypes.ALL +
                                CommadityClasses.A + 0.ToString() +
                                vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                vehicle.getMonths().ToString() + true.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(false),
                                getVehicleType(vehicle, false),
                                0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                totalWeight,
                                vehicle.getMonths(),
                                true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeRate.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_COMPUTE,
                             feeRate.ToString() + "*(" + percentTravel.ToString() + "/100)");
                // The seat fee is scaled by travel percentage and rounded to cents, just as the
                // weight fee is on the other path.
                feeRate = roundFee(feeRate * percentTravel / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, feeRate.ToString() ?? "");
                logger.Debug("weightFeeRate = " + feeRate.ToString() + debugKey);

                // The propane rule is the same as on the weight-group path: only fuel types N, P,
                // C or L, compared exactly. The weight argument here is totalWeight.
                if (vehicle.getFuelType() == "N" || vehicle.getFuelType() == "P" || vehicle.getFuelType() == "C" || vehicle.getFuelType() == "L")
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_KEY,
                                   jurisdiction.getJurisdiction() +
                                   "PFAA" + 0.ToString() +
                                   CarrierTypes.ALL +
                                   CommadityClasses.A + 0.ToString() +
                                   vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                   vehicle.getMonths().ToString() + true.ToString());

                    propaneFee = getFeeRate(jurisdiction.getJurisdiction(),
                                   "PF",
                                   "AA",
                                   0,
                                   CarrierTypes.ALL,
                                   CommadityClasses.A,
                                   0,
                                   vehicle.getFeeComputationDate(),
                                   totalWeight,
                                   vehicle.getMonths(),
                                   true);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE, propaneFee.ToString());
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_COMPUTE,
                    propaneFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    propaneFee = roundFee(propaneFee * percentTravel / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_AFTER_ROUND, propaneFee.ToString() ?? "");
                    logger.Debug("propaneFeeRate = " + propaneFee.ToString() + debugKey);

                    // The propane license lookup again caps months at 12, while the PF lookup
                    // above does not.
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE_KEY,
                                   jurisdiction.getJurisdiction() +
                                   "PLAA" + 0.ToString() +
                                   CarrierTypes.ALL +
                                   CommadityClasses.A + 0.ToString() +
                                   vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                   (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()).ToString() + true.ToString());
                    propaneLfee = getFeeRate(jurisdiction.getJurisdiction(),
                                   "PL",
                                   "AA",
                                   0,
                                   CarrierTypes.ALL,
                                   CommadityClasses.A,
                                   0,
                                   vehicle.getFeeComputationDate(),
                                   totalWeight,
                                   vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                                   true);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE, propaneLfee.ToString());
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_COMPUTE,
                    propaneLfee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    propaneLfee = roundFee(propaneLfee * percentTravel / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_ROUND, propaneLfee.ToString() ?? "");
                    logger.Debug("propaneLfeeRate = " + propaneLfee.ToString() + debugKey);
                }
                // On this path freight is priced after propane. Each lookup and response key is
                // independent, so this order does not change any amount.
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY,
                                jurisdiction.getJurisdiction() +
                                FeeTypes.FF + getVehicleType(vehicle, false) +
                                0.ToString() + CarrierTypes.ALL +
                                CommadityClasses.A + 0.ToString() +
                                vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                vehicle.getMonths().ToString() + true.ToString());
                freightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                FeeTypes.FF,
                                getVehicleType(vehicle, false),
                                0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                totalWeight,
                                vehicle.getMonths(),
                                true);
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, freightFee.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_COMPUTE,
                    freightFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                freightFee = roundFee(freightFee * percentTravel / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_AFTER_ROUND, freightFee.ToString() ?? "");
                logger.Debug("freightFeeRate = " + freightFee.ToString() + debugKey);


                // The monthly fee here uses totalWeight in place of maximum gross weight and the
                // full month count.
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_KEY,
                                jurisdiction.getJurisdiction() +
                                "MFAA" + 0.ToString() +
                                CarrierTypes.ALL +
                                CommadityClasses.A + 0.ToString() +
                                vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                vehicle.getMonths().ToString() + true.ToString());
                monthlyFee = getFeeRate(jurisdiction.getJurisdiction(),
                                  "MF",
                                  "AA",
                                  0,
                                  CarrierTypes.ALL,
                                  CommadityClasses.A,
                                  0,
                                  vehicle.getFeeComputationDate(),
                                  totalWeight,
                                  vehicle.getMonths(),
                                  true);
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE, monthlyFee.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_COMPUTE,
                monthlyFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                monthlyFee = roundFee(monthlyFee * percentTravel / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_AFTER_ROUND, monthlyFee.ToString() ?? "");
                logger.Debug("monthlyFeeRate = " + monthlyFee.ToString() + debugKey);

                // The BS total has five parts. There is no registration component on this path, so
                // the formula text omits it.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate.ToString() + "+" + freightFee.ToString() + "+" + monthlyFee.ToString() + "+ " + propaneFee.ToString() + "+" + propaneLfee.ToString() + " )");
                // The seat fee occupies the position the weight fee has on the other path, so
                // downstream readers of NEW_FEE_BEFORE_ROUND see the same key for both vehicle
                // kinds.
                double newFees = feeRate + freightFee + monthlyFee + propaneFee + propaneLfee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                logger.Debug("newFees = " + newFees.ToString() + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);

                logger.Debug("EXIT" + debugKey);

            }



        }

        /// <summary>
        /// Prices the credit for the vehicle's old state in this jurisdiction, using the old travel
        /// percentage, and records each step under OLD_VEHICLE and CREDIT keys. The credit can
        /// include a weight or seat fee, freight, a monthly fee and propane components, but never a
        /// registration fee. The month count and several components depend on the supplement type.
        /// Propane credit also depends on the new-vehicle propane rate already stored in the
        /// response by getNewFees.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // When months is 0 or negative, nothing is credited: no response keys are written, and
            // only the entry logging above runs, with no EXIT line.
            if (vehicle.getMonths() > 0)
            {
                // The old travel percentage is recorded raw, then rounded by roundPercentageTravel
                // for use in every scaling step below.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

                double weightFee;
                double freightFee;
                double monthlyFee;
                double propaneFee = 0;
                double propaneLfee = 0;
                // This working copy of the month count may be decremented below; the vehicle's own
                // value is left unchanged.
                int months = vehicle.getMonths();
                string supplementType = query.getSupplementType();


                // This is the same COMBINED plus PLATE_TRANSFER test that getNewFees uses, here
                // deciding the month reduction and the zeroed components.
                bool isPlateTransferWithDeleteAsCombined = (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER));

                // For ADD_WITH_TRANSFER, DELETE_VEHICLE and combined plate transfers, the credit
                // covers one month fewer. For example, 6 months become 5. One month becomes 0, in
                // which case every lookup below is skipped and each component is recorded as 0.
                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) || isPlateTransferWithDeleteAsCombined)
                {
                    months--;
                }
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // The weight group is resolved from vehicle.getWeightGroupNumber() exactly as
                    // in getNewFees, and that weight drives every credit lookup on this path.
                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

                    // The key records the possibly decremented month count, so it matches the
                    // months actually passed to the lookup.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                                    jurisdiction.getJurisdiction() + getFeeType(false) +
                                    getVehicleType(vehicle, false) +
                                    0.ToString() + CarrierTypes.ALL +
                                    CommadityClasses.A + 0.ToString() +
                                    vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                    months.ToString() + true.ToString());

                    // A zero month count skips getFeeRate rather than asking the table for a
                    // 0-month rate. The component then records 0, scales to 0 and rounds to 0.
                    if (months == 0)
                    {
                        weightFee = 0;
                    }
                    else
                    {
                        weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                getFeeType(false),
                                                getVehicleType(vehicle, false),
                                                0,
                                                CarrierTypes.ALL,
                                                CommadityClasses.A,
                                                0,
                                                vehicle.getFeeComputationDate(),
                                                maximumGrossWeight,
                                                months,
                                                true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE,
                                 weightFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    // Worked example: a 5-month rate of 180 at an old travel percentage of 40
                    // gives 180*40/100 = 72, stored as 72.
                    weightFee = roundFee(weightFee * percentTravel / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString() ?? "");
                    logger.Debug("weightFeeRate = " + weightFee.ToString() + debugKey);

                    // propane
                    double newPropaneFee = 0;
                    // Propane credit is considered only if the new-vehicle pass stored a positive
                    // raw propane rate in this same response. If getNewFees did not run, ran for a
                    // non-propane fuel, or left the value empty, newPropaneFee stays 0. Both
                    // propane credits then remain 0, and no OLD propane keys are written.
                    string newVehiclePF = response.get(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE);
                    if (!StringUtils.isEmpty(newVehiclePF))
                    {
                        newPropaneFee = Convert.ToDouble(newVehiclePF);
                    }
                    if (newPropaneFee > 0)
                    {
                        // The old state starts as eligible; only an amend or weight change whose
                        // old vehicle has another fuel clears it below.
                        bool oldIsPropaneEligible = true;
                        // The vehicle passed in must itself have fuel type N, P, C or L, compared
                        // exactly. Otherwise propane credit stays 0 even though a new propane rate
                        // exists.
                        if (vehicle.getFuelType() == "N" || vehicle.getFuelType() == "P" || vehicle.getFuelType() == "C" || vehicle.getFuelType() == "L")
                        {
                            // For AMEND_VEHICLE or WEIGHT_CHANGE supplements, or a COMBINED
                            // supplement whose response service type is AMEND_VEHICLE, the old
                            // vehicle's fuel also decides. In these cases response.getOldVehicle()
                            // must return a vehicle, or the fuel-type call throws
                            // NullReferenceException.
                            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE }) ||
                                    (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                            {
                                // If the old vehicle's fuel is outside N, P, C and L, the old
                                // state carried no propane fee, so there is nothing to credit.
                                if (!StringUtils.equalsIgnoreCaseOr(response.getOldVehicle().getFuelType(), new string[] { "N", "P", "C", "L" }))
                                {
                                    oldIsPropaneEligible = false;
                                }
                            }
                            // Transfers, deletes and combined plate transfers get no propane
                            // credit. Neither does an amend or weight change whose old fuel was
                            // ineligible. In these cases no OLD propane keys are written.
                            if ((SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) || !oldIsPropaneEligible) || isPlateTransferWithDeleteAsCombined)
                            {
                                propaneFee = 0;
                                propaneLfee = 0;
                            }
                            else
                            {
                                // The key records the month count used in the PF lookup, which in
                                // this branch is the vehicle's undecremented months.
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_KEY,
                                           jurisdiction.getJurisdiction() +
                                           "PFAA" + 0.ToString() +
                                           CarrierTypes.ALL +
                                           CommadityClasses.A + 0.ToString() +
                                           vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                           months.ToString() + true.ToString());
                                if (months == 0)
                                {
                                    propaneFee = 0;
                                }
                                else
                                {
                                    propaneFee = getFeeRate(jurisdiction.getJurisdiction(),
                                              "PF",
                                              "AA",
                                              0,
                                              CarrierTypes.ALL,
                                              CommadityClasses.A,
                                              0,
                                              vehicle.getFeeComputationDate(),
                                              maximumGrossWeight,
                                              months,
                                              true);
                                }
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE, propaneFee.ToString());
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_COMPUTE,
                                propaneFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                                // Propane credit is apportioned by the old travel percentage and
                                // rounded to cents like the other credit parts.
                                propaneFee = roundFee(propaneFee * percentTravel / 100);
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_AFTER_ROUND, propaneFee.ToString() ?? "");
                                logger.Debug("propaneFeeRate = " + propaneFee.ToString() + debugKey);

                                // The PL key and lookup cap months at 12. For example, an amend
                                // covering 14 months is looked up as 12, while the PF lookup above
                                // uses all 14.
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_KEY,
                                           jurisdiction.getJurisdiction() +
                                           "PLAA" + 0.ToString() +
                                           CarrierTypes.ALL +
                                           CommadityClasses.A + 0.ToString() +
                                           vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                           (months >= 12 ? 12 : months).ToString() + true.ToString());
                                if (months == 0)
                                {
                                    propaneLfee = 0;
                                }
                                else
                                {
                                    propaneLfee = getFeeRate(jurisdiction.getJurisdiction(),
                                              "PL",
                                              "AA",
                                              0,
                                              CarrierTypes.ALL,
                                              CommadityClasses.A,
                                              0,
                                              vehicle.getFeeComputationDate(),
                                              maximumGrossWeight,
                                              months >= 12 ? 12 : months,
                                              true);
                                    response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE, propaneLfee.ToString());
                                    response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_COMPUTE,
                                    propaneLfee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                                    propaneLfee = roundFee(propaneLfee * percentTravel / 100);
                                    response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_AFTER_ROUND, propaneLfee.ToString() ?? "");
                                    logger.Debug("propaneLfeeRate = " + propaneLfee.ToString() + debugKey);
                                }
                            }
                        }
                    }


                    // Freight credit is computed for every supplement type from the possibly
                    // reduced months. Unlike the monthly and propane parts, it is not zeroed for
                    // transfers or deletes.
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY,
                                    jurisdiction.getJurisdiction() +
                                    FeeTypes.FF + getVehicleType(vehicle, false) +
                                    0.ToString() + CarrierTypes.ALL +
                                    CommadityClasses.A + 0.ToString() +
                                    vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                    months.ToString() + true.ToString());
                    // When the transfer or delete reduction leaves 0 months, freight is recorded
                    // as 0 without a lookup.
                    if (months == 0)
                    {
                        freightFee = 0;
                    }
                    else
                    {
                        freightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                FeeTypes.FF,
                                                getVehicleType(vehicle, false),
                                                0,
                                                CarrierTypes.ALL,
                                                CommadityClasses.A,
                                                0,
                                                vehicle.getFeeComputationDate(),
                                                maximumGrossWeight,
                                                months,
                                                true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, freightFee.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_COMPUTE,
                        freightFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    freightFee = roundFee(freightFee * percentTravel / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_AFTER_ROUND, freightFee.ToString() ?? "");
                    logger.Debug("freightFeeRate = " + freightFee.ToString() + debugKey);


                    // The monthly fee is not credited for transfers, deletes or combined plate
                    // transfers. In those cases no OLD monthly key is written, but the zero value,
                    // its formula text and its rounded entry still are.
                    if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) || isPlateTransferWithDeleteAsCombined)
                    {
                        monthlyFee = 0;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_KEY,
                                        jurisdiction.getJurisdiction() +
                                        "MFAA" + 0.ToString() +
                                        CarrierTypes.ALL +
                                        CommadityClasses.A + 0.ToString() +
                                        vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() +
                                        months.ToString() + true.ToString());
                        // This guard only matters for month counts that reach zero; in the other
                        // supplement types months keeps the vehicle's positive value.
                        if (months == 0)
                        {
                            monthlyFee = 0;
                        }
                        else
                        {
                            monthlyFee = getFeeRate(jurisdiction.getJurisdiction(),
                                              "MF",
                                              "AA",
                                              0,
                                              CarrierTypes.ALL,
                                              CommadityClasses.A,
                                              0,
                                              vehicle.getFeeComputationDate(),
                                              maximumGrossWeight,
                                              months,
                                              true);
                        }
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE, monthlyFee.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_COMPUTE,
                    monthlyFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    // The monthly credit is scaled by the old travel percentage and rounded to
                    // cents before it joins the total.
                    monthlyFee = roundFee(monthlyFee * percentTravel / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_AFTER_ROUND, monthlyFee.ToString() ?? "");
                    logger.Debug("monthlyFeeRate = " + monthlyFee.ToString() + debugKey);

                    // The credit formula lists five parts: weight, freight, monthly, propane and
                    // propane license. Registration is never credited.
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + freightFee.ToString() + "+" + monthlyFee.ToString() + "+ " + propaneFee.ToString() + "+" + propaneLfee.ToString() + " )");
                    // Each part is already scaled and rounded, and the total is stored under
                    // CREDIT_FEE_BEFORE_ROUND without rounding it again.
                    double oldFees = weightFee + freightFee + monthlyFee + propaneFee + propaneLfee;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                    logger.Debug("oldFees = " + oldFees.ToString() + debugKey);

                    logger.Debug("VehicleFeeResponse = " + response + debugKey);

                    logger.Debug("EXIT" + debugKey);
                }
                else
                {
                    // The old BS vehicle uses the same seat rule as getNewFees, seats times 150
                    // plus unladen weight. For example, 30 seats and 18000 give 30*150 + 18000 =
                    // 22500.
                    int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats.ToString());
                    int unladenWeight = vehicle.getUnladenWeight();
                    logger.Debug("unladenWeight = " + unladenWeight.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");
                    int totalWeight = (numberOfSeats * 150) + unladenWeight;
                    logger.Debug("totalWeight = " + totalWeight.ToString());

                    // The seat credit key records the possibly decremented months, matching the
                    // lookup below.
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
                                    jurisdiction.getJurisdiction() + getFeeType(false) +
                                    getVehicleType(vehicle, false) +
                                    0.ToString() + CarrierTypes.ALL +
                                    CommadityClasses.A + 0.ToString() +
                                    vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                    months.ToString() + true.ToString());

                    // A month count reduced to 0 skips the seat lookup, and the seat credit
                    // becomes 0.
                    if (months == 0)
                    {
                        weightFee = 0;
                    }
                    else
                    {
                        weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                getFeeType(false),
                                                getVehicleType(vehicle, false),
                                                0,
                                                CarrierTypes.ALL,
                                                CommadityClasses.A,
                                                0,
                                                vehicle.getFeeComputationDate(),
                                                totalWeight,
                                                months,
                                                true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightFee.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_COMPUTE,
                                 weightFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    // The seat credit is apportioned by the old travel percentage and rounded to
                    // cents.
                    weightFee = roundFee(weightFee * percentTravel / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, weightFee.ToString() ?? "");
                    logger.Debug("weightFeeRate = " + weightFee.ToString() + debugKey);

                    // propane
                    bool oldIsPropaneEligible = true;
                    // The propane-credit gate is the same as on the weight-group path: a positive
                    // raw new-vehicle propane rate in this response is required before propane is
                    // considered.
                    double newPropaneFee = 0;
                    string newVehiclePF = response.get(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE);
                    if (!StringUtils.isEmpty(newVehiclePF))
                    {
                        newPropaneFee = Convert.ToDouble(newVehiclePF);
                    }
                    if (newPropaneFee > 0)
                    {
                        // The current vehicle's fuel must be N, P, C or L, compared exactly, for
                        // any propane credit.
                        if (vehicle.getFuelType() == "N" || vehicle.getFuelType() == "P" || vehicle.getFuelType() == "C" || vehicle.getFuelType() == "L")
                        {
                            // For amends, weight changes and combined amends, the old vehicle from
                            // the response must exist and have an eligible fuel, or eligibility is
                            // cleared.
                            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE }) ||
                                (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                            {
                                if (!StringUtils.equalsIgnoreCaseOr(response.getOldVehicle().getFuelType(), new string[] { "N", "P", "C", "L" }))
                                {
                                    oldIsPropaneEligible = false;
                                }
                            }
                            // Transfers, deletes, combined plate transfers and amends from an
                            // ineligible old fuel all leave both propane credits at 0.
                            if ((SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) || !oldIsPropaneEligible) || isPlateTransferWithDeleteAsCombined)
                            {
                                propaneFee = 0;
                                propaneLfee = 0;
                            }
                            else
                            {
                                // The propane keys here use totalWeight as the weight, mirroring
                                // the lookups below.
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_KEY,
                                               jurisdiction.getJurisdiction() +
                                               "PFAA" + 0.ToString() +
                                               CarrierTypes.ALL +
                                               CommadityClasses.A + 0.ToString() +
                                               vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                               months.ToString() + true.ToString());
                                if (months == 0)
                                {
                                    propaneFee = 0;
                                }
                                else
                                {
                                    propaneFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                      "PF",
                                                      "AA",
                                                      0,
                                                      CarrierTypes.ALL,
                                                      CommadityClasses.A,
                                                      0,
                                                      vehicle.getFeeComputationDate(),
                                                      totalWeight,
                                                      months,
                                                      true);
                                }
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE, propaneFee.ToString());
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_COMPUTE,
                                propaneFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                                propaneFee = roundFee(propaneFee * percentTravel / 100);
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_AFTER_ROUND, propaneFee.ToString() ?? "");
                                logger.Debug("propaneFeeRate = " + propaneFee.ToString() + debugKey);

                                // The PL credit caps months at 12 and uses totalWeight, as the
                                // new-fee BS path does.
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_KEY,
                                               jurisdiction.getJurisdiction() +
                                               "PLAA" + 0.ToString() +
                                               CarrierTypes.ALL +
                                               CommadityClasses.A + 0.ToString() +
                                               vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                               (months >= 12 ? 12 : months).ToString() + true.ToString());

                                if (months == 0)
                                {
                                    propaneLfee = 0;
                                }
                                else
                                {
                                    propaneLfee = getFeeRate(jurisdiction.getJurisdiction(),
                                                      "PL",
                                                      "AA",
                                                      0,
                                                      CarrierTypes.ALL,
                                                      CommadityClasses.A,
                                                      0,
                                                      vehicle.getFeeComputationDate(),
                                                      totalWeight,
                                                      months >= 12 ? 12 : months,
                                                      true);
                                    response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE, propaneLfee.ToString());
                                    response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_COMPUTE,
                                    propaneLfee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                                    propaneLfee = roundFee(propaneLfee * percentTravel / 100);
                                    response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_AFTER_ROUND, propaneLfee.ToString() ?? "");
                                    logger.Debug("propaneLfeeRate = " + propaneLfee.ToString() + debugKey);
                                }
                            }
                        }
                    }

                    // Freight credit is computed for every supplement type from the possibly
                    // reduced months, using totalWeight.
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY,
                                    jurisdiction.getJurisdiction() +
                                    FeeTypes.FF + getVehicleType(vehicle, false) +
                                    0.ToString() + CarrierTypes.ALL +
                                    CommadityClasses.A + 0.ToString() +
                                    vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                    months.ToString() + true.ToString());
                    if (months == 0)
                    {
                        freightFee = 0;
                    }
                    else
                    {
                        freightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                FeeTypes.FF,
                                                getVehicleType(vehicle, false),
                                                0,
                                                CarrierTypes.ALL,
                                                CommadityClasses.A,
                                                0,
                                                vehicle.getFeeComputationDate(),
                                                totalWeight,
                                                months,
                                                true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, freightFee.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_COMPUTE,
                        freightFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    freightFee = roundFee(freightFee * percentTravel / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_AFTER_ROUND, freightFee.ToString() ?? "");
                    logger.Debug("freightFeeRate = " + freightFee.ToString() + debugKey);

                    // Unlike the weight-group path, the BS monthly credit is not zeroed for
                    // transfers, deletes or combined plate transfers. It is looked up with the
                    // possibly reduced months whenever that count is above 0.
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_KEY,
                                    jurisdiction.getJurisdiction() +
                                    "MFAA" + 0.ToString() +
                                    CarrierTypes.ALL +
                                    CommadityClasses.A + 0.ToString() +
                                    vehicle.getFeeComputationDate() + totalWeight.ToString() +
                                    months.ToString() + true.ToString());
                    // A month count reduced to 0 gives a monthly credit of 0 without a lookup.
                    if (months == 0)
                    {
                        monthlyFee = 0;
                    }
                    else
                    {
                        monthlyFee = getFeeRate(jurisdiction.getJurisdiction(),
                                          "MF",
                                          "AA",
                                          0,
                                          CarrierTypes.ALL,
                                          CommadityClasses.A,
                                          0,
                                          vehicle.getFeeComputationDate(),
                                          totalWeight,
                                          months,
                                          true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE, monthlyFee.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_COMPUTE,
                    monthlyFee.ToString() + "*(" + percentTravel.ToString() + "/100)");
                    // The monthly credit is scaled and rounded like every other component before
                    // the total is formed.
                    monthlyFee = roundFee(monthlyFee * percentTravel / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_AFTER_ROUND, monthlyFee.ToString() ?? "");
                    logger.Debug("monthlyFeeRate = " + monthlyFee.ToString() + debugKey);

                    // The credit total has the same five parts as on the other path, with the seat
                    // fee in the weight position.
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + freightFee.ToString() + "+" + monthlyFee.ToString() + "+ " + propaneFee.ToString() + "+" + propaneLfee.ToString() + " )");
                    // The seat fee fills the weight position, so CREDIT_FEE_BEFORE_ROUND has the
                    // same meaning for both vehicle kinds.
                    double oldFees = weightFee + freightFee + monthlyFee + propaneFee + propaneLfee;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                    logger.Debug("oldFees = " + oldFees.ToString() + debugKey);

                    logger.Debug("VehicleFeeResponse = " + response + debugKey);

                    logger.Debug("EXIT" + debugKey);
                }
            }

        }
    }
}
