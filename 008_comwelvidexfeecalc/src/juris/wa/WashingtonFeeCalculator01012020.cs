/*
 * Computes prorated per-vehicle fees for a jurisdiction by overriding the inherited calculator:
 * getNewFees builds the charge recorded under the NEW_VEHICLE keys, and getCreditFees builds the
 * credit recorded under the OLD_VEHICLE and CREDIT keys. Each fee component is looked up with
 * getFeeRate, multiplied by the rounded travel percentage, divided by 100 and rounded to cents by
 * roundFee. Every raw rate, lookup key, formula string and rounded result is written into the
 * shared VehicleFeeResponse. BS vehicle types use seats times 150 plus unladen weight in place of
 * the weight group's gross weight. getCreditFees reads the new propane and propane license rates
 * that getNewFees stored in the same response, so the new-fee call has to run first for those
 * credits to be computed.
 */
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.wa
{
    /// <summary>
    ///*******************************************************************************
    ///<p/>Computes the taxeable fees
    ///Revision History
    ///
    ///        Rev 05.0.38.0   1/1/2020
    ///                        Initial version
    ///*******************************************************************************
    /// </summary>
    public class WashingtonFeeCalculator01012020 : WashingtonFeeCalculator04012018
    {
        /// <summary>
        /// One logger is shared by all instances of this class. Each fee method appends the
        /// debugKey built for the vehicle and jurisdiction to every message, so the lines written
        /// by one call carry the same suffix.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WashingtonFeeCalculator01012020));

        /// <summary>
        ///   <seealso cref="IFeeCalculator"/>
        /// </summary>
        /// <param name="r">fee</param>
        /// <returns>rounded fee</returns>
        public override double roundFee(double r)
        {
            // The double is converted to decimal first, so the midpoint test works on the decimal
            // digits the double converts to. AwayFromZero moves halves away from zero instead of
            // to the even digit: 12.125 becomes 12.13 and -12.125 becomes -12.13, while 12.124
            // becomes 12.12.
            int numOfDecimalsToRoundTo = 2;
            // Casting NaN, an infinity or a value beyond the decimal range to decimal throws
            // OverflowException, so those inputs never reach the rounding step.
            decimal trimNums = decimal.Round((decimal)r,numOfDecimalsToRoundTo, MidpointRounding.AwayFromZero);
            return (double) trimNums;
        }

        /// <summary>
        /// The body is empty, so calling this override leaves both request and response unchanged,
        /// and the inherited base jurisdiction fee logic is not run through this method.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            //Unused for WA dates 
        }

        /// <summary>
        /// Determine fee type based on type of fee.
        /// </summary>
        /// <param name="isRegistrationFee"></param>
        /// <returns>Fee type</returns>
        public string getFeeType(bool isRegistrationFee)
        {
            // Registration lookups get FeeTypes.RF, and every lookup that passes false gets
            // FeeTypes.CF. Freight, monthly and propane lookups pass their own fee type codes
            // directly and do not go through this method.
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
        /// Determine the vehicle type used for Fees matrix
        /// </summary>
        /// <param name="vehicle"> vehicle</param>
        /// <param name="isRegistrationFee">registration fee</param>
        /// <returns> vehicle type for Fees matrix</returns>
        public string getVehicleType(VehicleBase vehicle, bool isRegistrationFee)
        {
            // Only a TT or TR vehicle on a non-registration lookup maps to TT. For example, a TR
            // vehicle gets TT for its weight and freight lookups but AA for registration, and
            // every other vehicle type gets AA for every lookup.
            if ((VehicleTypes.TT.Equals(vehicle.getVehicleType()) || VehicleTypes.TR.Equals(vehicle.getVehicleType()))
                && !isRegistrationFee)
            {
                return VehicleTypes.TT;
            }
            return VehicleTypes.AA;
        }

        /// <summary>
        /// Whether credit is allowed on delete
        /// </summary>
        /// <returns></returns>
        public override bool isCreditAllowedOnDelete()
        {
            // Both values are read from Settings on every call. The result is true when the
            // configured base jurisdiction equals Jurisdictions.WASHINGTON, ignoring case, or when
            // stored credit for foreign jurisdictions is enabled; in every other case it is false.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.WASHINGTON) 
                || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true unconditionally, whatever the request or settings.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
           return true;
        }

        /// <summary>
        /// Returns true unconditionally, so credit on fleet transfer does not depend on any request
        /// or setting here.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }

        /// <summary>
        /// <seealso cref="IFeeCalculator.getNewFees(Query, FleetBase, Jurisdiction, WeightGroupBase, VehicleBase, VehicleFeeResponse)"/>
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key is computed once per call and appended to every log message below, so all
            // entries of one call share the same suffix.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // The unrounded new-vehicle travel percentage is recorded first. The COMPUTE strings
            // written later show the rounded value, so the response holds both.
            double percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, $"{percentageTravel}");

            // From here on, every component is prorated by this rounded value as roundFee(rate *
            // percentageTravel / 100), and the rounding step is applied to each component
            // separately.
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

            // Every component starts at zero. A component that is skipped, such as propane for
            // other fuel types or registration outside the qualifying services, still adds 0 to
            // the total and prints as 0 in NEW_FEE_COMPUTE.
            double weightFee = 0;
            double freightFee = 0;
            double monthlyFee = 0;
            double propaneFee = 0;
            double propaneLicFee = 0;

            // A non-BS vehicle is weighed by its weight group's maximum gross weight. A BS vehicle
            // takes the else branch, which uses a seat-based weight and records its weight fee
            // under the SEAT_FEE keys.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // The weight is looked up by the vehicle's weight group number within this
                // jurisdiction. The same value feeds the key and the rate lookup of every
                // component in this branch, and it is also the new weight in the propane exemption
                // comparison.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                // WEIGHT FEE
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false)
                    + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + maximumGrossWeight + vehicle.getMonths() + true);
                // The KEY entry written just before is the concatenation of the same arguments
                // passed here. Integers print as digits and the trailing true prints as True, so
                // the recorded key ends with the month count followed by True, for example 12True.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                    vehicle.getMonths(), true);
                // The raw rate is stored before proration. The COMPUTE entry spells out the
                // formula with the rounded percentage: for a rate of 245.5 and 33.33 percent it
                // reads 245.5*(33.33/100).
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, $"{weightFee}");
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, $"{weightFee}*({percentageTravel}/{100})");
                // 245.5 * 33.33 / 100 = 81.82515, which roundFee turns into 81.83. The variable is
                // overwritten, so only the prorated, rounded value reaches the total.
                weightFee = roundFee((weightFee * percentageTravel) / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, $"{weightFee}");
                logger.Debug("weightFeeRate = " + weightFee + debugKey);

                // FREIGH FEE
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF
                    + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                // Freight uses FeeTypes.FF directly, with the same vehicle type mapping, weight,
                // computation date and months as the weight fee. It follows the same record,
                // prorate and round sequence.
                freightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, $"{freightFee}");
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_COMPUTE, $"{freightFee}*({percentageTravel}/{100})");
                freightFee = roundFee((freightFee * percentageTravel) / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_AFTER_ROUND, $"{freightFee}");
                logger.Debug("freightFeeRate = " + freightFee + debugKey);

                // Propane and propane license fees apply only to fuel types N, P, C or L, compared
                // with case-sensitive Equals. Any other fuel type leaves both fees at zero and
                // writes no propane entries.
                if ("N".Equals(vehicle.getFuelType()) || "P".Equals(vehicle.getFuelType()) || "C".Equals(vehicle.getFuelType())
                    || "L".Equals(vehicle.getFuelType()))
                {
                    // exemptPropane becomes true only when an amendment changes the vehicle's
                    // weight. It suppresses the propane fee but not the propane license fee, which
                    // is computed after this decision either way.
                    bool exemptPropane = false;
                    int oldVehWeight = 0;

                    // An amendment is detected either as an AMEND_VEHICLE supplement, or as a
                    // COMBINED supplement whose response service type is AMEND_VEHICLE. In those
                    // cases the old vehicle held in the response is read, and for a non-BS old
                    // vehicle so is the old weight group, so the response must already carry them.
                    if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
                            SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(),
                            SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(),
                            SupplementServiceTypes.AMEND_VEHICLE)))
                    {
                        // The old weight is derived by the same rules as a new one: seat-based for
                        // a BS old vehicle, weight-group based otherwise. The comparison below
                        // therefore sets old and new weights computed by the same formulas against
                        // each other.
                        if (StringUtils.equalsIgnoreCase(response.getOldVehicle().getVehicleType(),
                                VehicleTypes.BS))
                        {
                            int unldenWt = response.getOldVehicle().getUnladenWeight();
                            int seats = response.getOldVehicle().getSeats();
                            // For example, 40 seats and an unladen weight of 20000 give 40 * 150 +
                            // 20000 = 26000.
                            oldVehWeight = (seats * 150) + unldenWt;

                        }
                        else
                        {
                            oldVehWeight = response.getOldWeightGroup().getWeight(
                                response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                        }

                        // Any difference, up or down, exempts the propane fee. An old weight of
                        // 26000 against a new 26000 keeps the fee, while an old 24000 against a
                        // new 26000 drops it to 0.
                        if (oldVehWeight != maximumGrossWeight)
                        {
                            exemptPropane = true;
                        }
                    }
                    if (exemptPropane)
                    {
                        // When exempt, no propane KEY, rate or COMPUTE entry is written.
                        // getCreditFees, which reads NEW_VEHICLE_PROPANE_FEE, therefore finds no
                        // rate from this call.
                        propaneFee = 0;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_KEY, jurisdiction.getJurisdiction() + "PFAA" + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + maximumGrossWeight + vehicle.getMonths() + true);
                        // The fee type and vehicle type are fixed as PF and AA, so the TT mapping
                        // of getVehicleType never applies to propane.
                        propaneFee = getFeeRate(jurisdiction.getJurisdiction(), "PF", "AA", 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                            vehicle.getMonths(), true);
                        // NEW_VEHICLE_PROPANE_FEE holds the unprorated rate. getCreditFees later
                        // converts it back to a double and grants propane credit only when it is
                        // above zero.
                        response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE, $"{propaneFee}");
                        response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_COMPUTE, $"{propaneFee}*({percentageTravel}/{100})");
                        propaneFee = roundFee((propaneFee * percentageTravel) / 100);
                        response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_AFTER_ROUND, $"{propaneFee}");
                        logger.Debug("propaneFeeRate = " + propaneFee + debugKey);
                    }

                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE_KEY, jurisdiction.getJurisdiction()
                        + "PLAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + maximumGrossWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);
                    // Months are capped at 12 for the license lookup, the same way in the key and
                    // in the call: 15 months looks up 12 and 7 months looks up 7. This fee is
                    // charged even when exemptPropane is true.
                    propaneLicFee = getFeeRate(jurisdiction.getJurisdiction(), "PL", "AA", 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    // The unprorated license rate stored here is what getCreditFees checks before
                    // computing any propane license credit.
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE, $"{propaneLicFee}");
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_COMPUTE, $"{propaneLicFee}*({percentageTravel}/{100})");
                    propaneLicFee = roundFee((propaneLicFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_ROUND, $"{propaneLicFee}");
                    logger.Debug("propaneLfeeRate = " + propaneLicFee + debugKey);
                }
                // platetransfer is true only for a COMBINED supplement whose business service is
                // PLATE_TRANSFER. It is one of the conditions that charges a registration fee
                // below.
                bool platetransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                                        && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
                // Registration is charged for an ADD_VEHICLE supplement, a COMBINED supplement
                // with an ADD_VEHICLE business service, a RENEWAL with an ADD_VEHICLE service, an
                // ADD_WITH_TRANSFER supplement, a plate transfer, or supplement number 0. In every
                // other case it stays 0, but it still appears in the total and in NEW_FEE_COMPUTE.
                double registrationFee = 0;
                // For CG and COMBINED check to see if service type includes ADDVEH. 
                if ((SupplementServiceTypes.ADD_VEHICLE.Equals(query.getSupplementType())
                            || (SupplementServiceTypes.COMBINED.Equals(query.getSupplementType())
                                    && ServiceTypes.ADD_VEHICLE.Equals(query.getFeeCalcBusinessService()))
                            || ((SupplementServiceTypes.RENEWAL.Equals(query.getSupplementType()))
                                    && (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.ADD_VEHICLE)))
                            || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | platetransfer)
                        || query.getSupplementNumber() == 0)
                {
                    // REGISTRATION FEE
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                        + getFeeType(true) + getVehicleType(vehicle, true) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + maximumGrossWeight + maxTwelveMonthFlatFee(vehicle.getMonths()) + true);
                    // Registration passes true to getFeeType and getVehicleType, so it is always
                    // looked up as RF and AA. Its month count goes through maxTwelveMonthFlatFee,
                    // in both the key and the call, instead of the raw months.
                    registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true),
                        getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumGrossWeight, maxTwelveMonthFlatFee(vehicle.getMonths()), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, $"{registrationFee}");
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, $"{registrationFee}*({percentageTravel}/{100})");
                    registrationFee = roundFee((registrationFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, $"{registrationFee}");
                    logger.Debug("regisFeeRate = " + registrationFee + debugKey);
                }

                // MONTHLY FEE
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_KEY, jurisdiction.getJurisdiction() + "MFAA"
                    + 0 + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                // The monthly fee is computed for every non-BS vehicle, whatever the supplement
                // type. It uses the fixed codes MF and AA and the uncapped months.
                monthlyFee = getFeeRate(jurisdiction.getJurisdiction(), "MF", "AA", 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE, $"{monthlyFee}");
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_COMPUTE, $"{monthlyFee}*({percentageTravel}/{100})");
                monthlyFee = roundFee((monthlyFee * percentageTravel) / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_AFTER_ROUND, $"{monthlyFee}");
                logger.Debug("monthlyFeeRate = " + monthlyFee + debugKey);

                // COMPUTE TOTAL NEW FEE - NO improvevment fee in WA
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + $"{weightFee}" + "+" + $"{freightFee}" + "+" + $"{registrationFee}"
                    + "+" + $"{monthlyFee}" + "+ " + $"{propaneFee}" + "+" + $"{propaneLicFee}" + " )");
                // The total adds six components that are already rounded, so it can differ from
                // rounding once at the end. For example, two components of 10.125 each become
                // 10.13, giving 20.26, where a single rounding of 20.25 would stay 20.25. The
                // method returns nothing, so the total reaches the caller only through the
                // response.
                double newFees = weightFee + freightFee + registrationFee + monthlyFee + propaneFee + propaneLicFee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, $"{newFees}");
                logger.Debug("newFees = " + newFees + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);
            }
            else //For buses (BS)
            {
                // The seat count and the unladen weight are passed through Convert.ToInt32 before
                // the weight arithmetic below.
                int numberOfSeats = Convert.ToInt32(vehicle.getSeats());
                logger.Debug("numberOfSeats = " + $"{numberOfSeats}");
                int unladenWeight = Convert.ToInt32(vehicle.getUnladenWeight());
                logger.Debug("unladenWeight = " + $"{unladenWeight}");
                // Only the unladen weight is recorded in the response; the seat count appears only
                // in the debug log.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, $"{unladenWeight}");
                
                // This seat-based weight stands in for the gross weight in every lookup of this
                // branch: 40 seats and 20000 unladen give 26000.
                int totalWeight = (numberOfSeats * 150) + unladenWeight;
                logger.Debug("totalWeight = " + $"{totalWeight}");
                
                // WEIGHT FEE
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false)
                    + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + totalWeight + vehicle.getMonths() + true);
                // The weight fee of a BS vehicle is recorded under the SEAT_FEE keys rather than
                // WEIGHT_FEE. It is otherwise computed like the non-BS weight fee, with
                // totalWeight in place of the gross weight.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, $"{weightFee}");
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_COMPUTE, $"{weightFee}*({percentageTravel}/{100})");
                weightFee = roundFee((weightFee * percentageTravel) / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, $"{weightFee}");
                logger.Debug("weightFeeRate = " + weightFee + debugKey);

                // This propane block follows the non-BS branch, with totalWeight as the new weight
                // for both the exemption comparison and the lookups.
                if ("N".Equals(vehicle.getFuelType()) || "P".Equals(vehicle.getFuelType()) || "C".Equals(vehicle.getFuelType()) || "L".Equals(vehicle.getFuelType()))
                {
                    bool exemptPropane = false;
                    int oldVehWeight = 0;

                    if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE)
                            || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                            && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                    {
                        if (response.getOldVehicle().getVehicleType() == VehicleTypes.BS)
                        {
                            int unldenWt = response.getOldVehicle().getUnladenWeight();
                            int seats = response.getOldVehicle().getSeats();
                            // The old BS weight uses the same seats * 150 plus unladen weight
                            // formula as totalWeight.
                            oldVehWeight = (seats * 150) + response.getOldVehicle().getUnladenWeight();
                        }
                        else
                        {
                            oldVehWeight = response.getOldWeightGroup().getWeight(
                                   response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                        }
                        // Any change from the old weight exempts the propane fee, as in the non-BS
                        // branch; the license fee is still charged.
                        if (oldVehWeight != totalWeight)
                        {
                            exemptPropane = true;
                        }
                    }
                    if (exemptPropane)
                    {
                        propaneFee = 0;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_KEY, jurisdiction.getJurisdiction() + "PFAA" + 0
                               + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                               + totalWeight + vehicle.getMonths() + true);
                        propaneFee = getFeeRate(jurisdiction.getJurisdiction(), "PF", "AA", 0,
                               CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight,
                               vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE, $"{propaneFee}");
                        response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_COMPUTE, $"{propaneFee}*({percentageTravel}/{100})");
                        propaneFee = roundFee((propaneFee * percentageTravel) / 100);
                        response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE_AFTER_ROUND, $"{propaneFee}");
                        logger.Debug("propaneFeeRate = " + propaneFee + debugKey);
                    }

                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE_KEY, jurisdiction.getJurisdiction()
                                + "PLAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                + totalWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                    // The license lookup caps months at 12 here as well, in both the key and the
                    // call.
                    propaneLicFee = getFeeRate(jurisdiction.getJurisdiction(), "PL", "AA", 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight,
                                vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE, $"{propaneLicFee}");
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_COMPUTE, $"{propaneLicFee}*({percentageTravel}/{100})");

                    propaneLicFee = roundFee((propaneLicFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_ROUND, $"{propaneLicFee}");
                    logger.Debug("propaneLfeeRate = " + propaneLicFee + debugKey);
                }

                // FREIGH FEE
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF
                    + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + totalWeight + vehicle.getMonths() + true);
                // In this branch freight is computed after the propane fees. No component reads
                // another, so this order only changes the order in which entries are recorded.
                freightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, $"{freightFee}");
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_COMPUTE, $"{freightFee}*({percentageTravel}/{100})");
                freightFee = roundFee((freightFee * percentageTravel) / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_AFTER_ROUND, $"{freightFee}");
                logger.Debug("freightFeeRate = " + freightFee + debugKey);

                // Registration is charged under the same plate-transfer and supplement conditions
                // as in the non-BS branch.
                bool platetransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                                        && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

                double registrationFee = 0;

                // For CG and COMBINED check to see if service type includes ADDVEH.
                if ((SupplementServiceTypes.ADD_VEHICLE.Equals(query.getSupplementType())
                        || (SupplementServiceTypes.COMBINED.Equals(query.getSupplementType())
                                && ServiceTypes.ADD_VEHICLE.Equals(query.getFeeCalcBusinessService()))
                        || ((SupplementServiceTypes.RENEWAL.Equals(query.getSupplementType()))
                                && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.ADD_VEHICLE))
                        || (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | platetransfer))
                    || query.getSupplementNumber() == 0)
                {
                    // REGISTRATION FEE
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(true) + getVehicleType(vehicle, true) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + totalWeight + maxTwelveMonthFlatFee(vehicle.getMonths()) + true);
                    // The registration lookup is the same as in the non-BS branch, with
                    // totalWeight as the weight and maxTwelveMonthFlatFee applied to the months.
                    registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true),
                            getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), totalWeight, maxTwelveMonthFlatFee(vehicle.getMonths()), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, $"{registrationFee}");
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, $"{registrationFee}*({percentageTravel}/{100})");
                    registrationFee = roundFee((registrationFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, $"{registrationFee}");
                    logger.Debug("regisFeeRate = " + registrationFee + debugKey);
                }

                // MONTHLY FEE
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_KEY, jurisdiction.getJurisdiction() + "MFAA"
                    + 0 + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate() + totalWeight + vehicle.getMonths() + true);
                // The monthly fee is computed for every BS vehicle, whatever the supplement type,
                // using the uncapped months.
                monthlyFee = getFeeRate(jurisdiction.getJurisdiction(), "MF", "AA", 0, CarrierTypes.ALL, 
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE, $"{monthlyFee}");
                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_COMPUTE, $"{monthlyFee}*({percentageTravel}/{100})");
                monthlyFee = roundFee((monthlyFee * percentageTravel) / 100);

                response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_AFTER_ROUND, $"{monthlyFee}");
                logger.Debug("monthlyFeeRate = " + monthlyFee + debugKey);

                // COMPUTE TOTAL NEW FEE
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + $"{weightFee}" + "+" + $"{freightFee}" + "+" + $"{registrationFee}"
                    + "+" + $"{monthlyFee}" + "+ " + $"{propaneFee}" + "+" + $"{propaneLicFee}" + " )");
                // The BS total sums the same six rounded components and is stored as
                // NEW_FEE_BEFORE_ROUND.
                double newFees = weightFee + freightFee + registrationFee + monthlyFee + propaneFee + propaneLicFee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, $"{newFees}");
                logger.Debug("newFees = " + newFees + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);
            }
        }

        /// <summary>
        /// <seealso cref="IFeeCalculator.getCreditFees(Query, FleetBase, Jurisdiction, WeightGroupBase, VehicleBase, VehicleFeeResponse)"/>
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key is computed once and appended to every log message of this credit call.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // No credit is computed when the vehicle has zero or negative months. In that case
            // this call writes no OLD_VEHICLE or CREDIT entries to the response.
            if (vehicle.getMonths() > 0)
            {
                // Credit is prorated by the old travel percentage. It is recorded raw and then
                // rounded, the same way as in getNewFees.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, $"{percentageTravel}");

                percentageTravel = roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

                // The credit side has no registration component; the credit total is built from
                // these five components only.
                double weightFee = 0, freightFee = 0, monthlyFee = 0, propaneFee = 0, propaneLicFee = 0;

                // months is a local copy, so the decrement below leaves the vehicle's own month
                // count unchanged.
                int months = vehicle.getMonths();

                string supplementType = query.getSupplementType();

                // Prorate should be -1 only if it is ADDWITHTRANSFER or DELETEVEH or COMBINED/PT
                // Else prorate should have the vehicle months
                bool platetransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                                        && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
                // For ADD_WITH_TRANSFER, DELETE_VEHICLE or a plate transfer, one month is removed
                // from the credited period: 12 becomes 11, and 1 becomes 0. The zero case is why
                // each lookup below is guarded by months == 0.
                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)
                    || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) | platetransfer)
                {
                    months--;
                }

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // The weight group's gross weight for this vehicle is used in every credit
                    // lookup of this branch.
                    int maximumGrossWeight = weightGroup.getWeight(
                            vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, $"{maximumGrossWeight}");
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                    // Weight fee
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
                    // When months is 0 the lookup is skipped and the fee is 0. The KEY entry above
                    // has already been written with 0 months.
                    if (months == 0)
                    {
                        weightFee = 0;
                    }
                    else
                    {
                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false),
                                getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, $"{weightFee}");
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, $"{weightFee}*({percentageTravel}/{100})");
                    // The credit is prorated and rounded as roundFee(rate * percentageTravel /
                    // 100), the same formula as the new fees.
                    weightFee = roundFee((weightFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, $"{weightFee}");
                    logger.Debug("weightFeeRate = " + weightFee + debugKey);

                    // isopropane marks ADD_WITH_TRANSFER and DELETE_VEHICLE supplements, which
                    // never receive propane or propane license credit.
                    double newPropaneFee = 0;
                    bool isopropane = false;
                    if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)
                        || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType))
                    {
                        isopropane = true;
                    }
                    string temp = response.get(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE);

                    if (!StringUtils.isEmpty(temp))
                    {
                        newPropaneFee = Convert.ToDouble(temp);
                    }
                    // isOldFuelTypeProp defaults to true. It becomes false only for an amendment
                    // or weight change whose old vehicle has a fuel type other than N, P, C or L.
                    bool isOldFuelTypeProp = true;
                    if ("N".Equals(vehicle.getFuelType()) || "P".Equals(vehicle.getFuelType()) || "C".Equals(vehicle.getFuelType())
                            || "L".Equals(vehicle.getFuelType()))
                    {
                        // WEIGHT_CHANGE also counts here, in addition to the AMEND_VEHICLE cases
                        // that getNewFees checks.
                        if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
                                SupplementServiceTypes.AMEND_VEHICLE,
                                SupplementServiceTypes.WEIGHT_CHANGE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(),
                                        SupplementServiceTypes.COMBINED)
                                && StringUtils.equalsIgnoreCase(response.getServiceType(),
                                        SupplementServiceTypes.AMEND_VEHICLE)))
                        {
                            if (!StringUtils.equalsIgnoreCaseOr(response.getOldVehicle().getFuelType(), "N", "P", "C", "L"))
                            {
                                isOldFuelTypeProp = false;
                            }
                        }

                        // Propane credit needs a positive stored new propane rate. It is then
                        // withheld for ADD_WITH_TRANSFER, DELETE_VEHICLE, a plate transfer, or an
                        // old vehicle without a qualifying fuel type.
                        if (newPropaneFee > 0)
                        {

                            if (isopropane || !isOldFuelTypeProp | platetransfer)
                            {
                                // In this case the license condition below is also false, since it
                                // requires the opposite of each of these flags, so both propane
                                // credits end at 0.
                                propaneLicFee = 0;
                                propaneFee = 0;
                            }
                            else
                            {
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_KEY, jurisdiction.getJurisdiction()
                                        + "PFAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                        + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
                                // As with the other components, a month count reduced to 0 yields
                                // a zero propane credit without a lookup.
                                if (months == 0)
                                {
                                    propaneFee = 0;
                                }
                                else
                                {
                                    propaneFee = getFeeRate(jurisdiction.getJurisdiction(), "PF",
                                            "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                            vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
                                }
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE, $"{propaneFee}");
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_COMPUTE, $"{propaneFee}*({percentageTravel}/{100})");
                                propaneFee = roundFee((propaneFee * percentageTravel) / 100);
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_AFTER_ROUND, $"{propaneFee}");
                                logger.Debug("propaneFeeRate = " + propaneFee + debugKey);
                            }

                        }
                        // The license credit is decided separately from the propane fee credit. It
                        // needs a positive stored new license rate, no transfer or delete
                        // supplement, no plate transfer, and an old fuel type of N, P, C or L.
                        double newPropaneLicFee = 0;
                        string propLicTemp = response.get(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE);

                        if (!StringUtils.isEmpty(propLicTemp))
                        {
                            newPropaneLicFee = Convert.ToDouble(propLicTemp);
                        }

                        if ((newPropaneLicFee > 0 && !isopropane && !platetransfer) & isOldFuelTypeProp)
                        {
                            // The 12-month cap applies to the already reduced months: 13 months
                            // under DELETE_VEHICLE become 12 and look up 12.
                            response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_KEY,
                                    jurisdiction.getJurisdiction() + "PLAA" + 0 + CarrierTypes.ALL
                                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                            + maximumGrossWeight + (months >= 12 ? 12 : months) + true);
                            // When months is 0 the license credit is set to 0, and none of its
                            // rate, COMPUTE or rounded entries are written.
                            if (months == 0)
                            {
                                propaneLicFee = 0;
                            }
                            else
                            {
                                propaneLicFee = getFeeRate(jurisdiction.getJurisdiction(), "PL", "AA", 0,
                                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                        maximumGrossWeight, months >= 12 ? 12 : months, true);
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE, $"{propaneLicFee}");
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_COMPUTE, $"{propaneLicFee}*({percentageTravel}/{100})");
                                propaneLicFee = roundFee((propaneLicFee * percentageTravel) / 100);
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_AFTER_ROUND, $"{propaneLicFee}");
                                logger.Debug("propaneLfeeRate = " + propaneLicFee + debugKey);
                            }

                        }

                    }

                    // FREIGH FEE
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false)
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                    + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
                    // Freight credit is computed for every supplement type, but it is 0 when the
                    // reduced month count is 0.
                    if (months == 0)
                    {
                        freightFee = 0;
                    }
                    else
                    {
                        freightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF,
                                getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, $"{freightFee}");
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_COMPUTE, $"{freightFee}*({percentageTravel}/{100})");
                    freightFee = roundFee((freightFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_AFTER_ROUND, $"{freightFee}");
                    logger.Debug("freightFeeRate = " + freightFee + debugKey);

                    // MONTHLY FEE
                    if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)
                            || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) | platetransfer)
                    {
                        // There is no monthly credit for ADD_WITH_TRANSFER, DELETE_VEHICLE or a
                        // plate transfer. In that case no monthly KEY entry is written, but the
                        // zero rate, formula and rounded value still are.
                        monthlyFee = 0;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_KEY,
                                jurisdiction.getJurisdiction() + "MFAA" + 0 + CarrierTypes.ALL
                                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                        + maximumGrossWeight + months + true);
                        if (months == 0)
                        {
                            monthlyFee = 0;
                        }
                        else
                        {
                            monthlyFee = getFeeRate(jurisdiction.getJurisdiction(), "MF", "AA", 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumGrossWeight, months, true);
                        }
                    }
                    // These entries are written on every path, so the response always shows the
                    // monthly credit, even when it is zero.
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE, $"{monthlyFee}");
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_COMPUTE, $"{monthlyFee}*({percentageTravel}/{100})");
                    monthlyFee = roundFee((monthlyFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_AFTER_ROUND, $"{monthlyFee}");
                    logger.Debug("monthlyFeeRate = " + monthlyFee + debugKey);

                    // COMPUTE TOTAL OLD FEE
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + $"{weightFee}"
                            + "+" + $"{freightFee}" + "+" + $"{monthlyFee}" + "+ " + $"{propaneFee}" + "+" 
                            + $"{propaneLicFee}" + " )");
                    // The credit total sums the five rounded components and is stored as
                    // CREDIT_FEE_BEFORE_ROUND, the counterpart of NEW_FEE_BEFORE_ROUND.
                    double oldFees = weightFee + freightFee + monthlyFee + propaneFee + propaneLicFee;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, $"{oldFees}");
                    logger.Debug("oldFees = " + oldFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);

                }
                else //For buses (BS)
                {
                    // The seat-based weight is rebuilt from the vehicle the same way as in
                    // getNewFees, here for the credit side.
                    int numberOfSeats = Convert.ToInt32(vehicle.getSeats());
                    logger.Debug("numberOfSeats = " + $"{numberOfSeats}");
                    int unladenWeight = Convert.ToInt32(vehicle.getUnladenWeight());
                    logger.Debug("unladenWeight = " + $"{unladenWeight}");
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, $"{unladenWeight}");
                    // For example, 40 seats and 20000 unladen give 26000, which is used as the
                    // weight in every credit lookup below.
                    int totalWeight = (numberOfSeats * 150) + unladenWeight;
                    logger.Debug("totalWeight = " + $"{totalWeight}");
                    //WEIGHT FEE
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false)
                              + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                              + totalWeight + months + true);
                    // When months is 0 the lookup is skipped and the fee is 0. The SEAT_FEE KEY
                    // entry above has already been written with 0 months.
                    if (months == 0)
                    {
                        weightFee = 0;
                    }
                    else
                    {
                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0,
                                  CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight,
                                  months, true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, $"{weightFee}");
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_COMPUTE, $"{weightFee}*({percentageTravel}/{100})");
                    weightFee = roundFee((weightFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, $"{weightFee}");
                    logger.Debug("weightFeeRate = " + weightFee + debugKey);

                    // These are the same flags as in the non-BS branch. Here the stored new
                    // propane rate is read before the fuel-type check rather than after it.
                    bool isOldFuelTypeProp = true;
                    double newPropaneFee = 0;
                    bool isopropane = false;
                    if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) ||
                             SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType))
                    {
                        isopropane = true;
                    }
                    string temp = response.get(HandCalcKeys.NEW_VEHICLE_PROPANE_FEE);
                    if (!StringUtils.isEmpty(temp))
                    {
                        newPropaneFee = Convert.ToDouble(temp);
                    }

                    // PROPANE, PROPANE LICENSE
                    if ("N".Equals(vehicle.getFuelType()) || "P".Equals(vehicle.getFuelType()) || "C".Equals(vehicle.getFuelType())
                            || "L".Equals(vehicle.getFuelType()))
                    {
                        if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
                                SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE) ||
                                (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                                && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                        {
                            if (!StringUtils.equalsIgnoreCaseOr(response.getOldVehicle().getFuelType(), "N", "P", "C", "L"))
                            {
                                isOldFuelTypeProp = false;
                            }
                        }
                        if (newPropaneFee > 0)
                        {
                            // All three operands are plain booleans, so the non-short-circuit |
                            // gives the same result as an OR of the three conditions.
                            if (isopropane | !isOldFuelTypeProp | platetransfer)
                            {
                                propaneLicFee = 0;
                                propaneFee = 0;
                            }
                            else
                            {
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_KEY, jurisdiction.getJurisdiction()
                                        + "PFAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                        + totalWeight + months + true);
                                if (months == 0)
                                {
                                    propaneFee = 0;
                                }
                                else
                                {
                                    // The lookup uses totalWeight and the reduced months, with the
                                    // fixed codes PF and AA.
                                    propaneFee = getFeeRate(jurisdiction.getJurisdiction(), "PF", "AA", 0,
                                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                            totalWeight, months, true);
                                }
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE, $"{propaneFee}");
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_COMPUTE, $"{propaneFee}*({percentageTravel}/{100})");
                                propaneFee = roundFee((propaneFee * percentageTravel) / 100);
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_FEE_AFTER_ROUND, $"{propaneFee}");
                                logger.Debug("propaneFeeRate = " + propaneFee + debugKey);
                            }
                        }

                        double newPropaneLicFee = 0;
                        string propLicTemp = response.get(HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE);
                        if (!StringUtils.isEmpty(propLicTemp))
                        {
                            newPropaneLicFee = Convert.ToDouble(propLicTemp);
                        }
                        // This needs all four conditions of the non-BS branch: a positive stored
                        // license rate, no transfer or delete supplement, no plate transfer, and a
                        // qualifying old fuel type.
                        if ((newPropaneLicFee > 0 && !isopropane && !platetransfer) & isOldFuelTypeProp)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_KEY, jurisdiction.getJurisdiction()
                                    + "PLAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                    + vehicle.getFeeComputationDate() + totalWeight
                                    + (months >= 12 ? 12 : months) + true);
                            if (months == 0)
                            {
                                propaneLicFee = 0;
                            }
                            else
                            {
                                propaneLicFee = getFeeRate(jurisdiction.getJurisdiction(), "PL", "AA", 0,
                                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                        totalWeight, months >= 12 ? 12 : months, true);
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE, $"{propaneLicFee}");
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_COMPUTE, $"{propaneLicFee}*({percentageTravel}/{100})");
                                propaneLicFee = roundFee((propaneLicFee * percentageTravel) / 100);
                                response.set(HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE_AFTER_ROUND, $"{propaneLicFee}");
                                logger.Debug("propaneLfeeRate = " + propaneLicFee + debugKey);
                            }

                        }
                    }

                    // FREIGH FEE
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF
                                + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                + vehicle.getFeeComputationDate() + totalWeight + months + true);
                    // Freight credit uses getVehicleType with false, so a TT or TR old vehicle is
                    // looked up as TT and every other type as AA.
                    if (months == 0)
                    {
                        freightFee = 0;
                    }
                    else
                    {
                        freightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight,
                                months, true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, $"{freightFee}");
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_COMPUTE, $"{freightFee}*({percentageTravel}/{100})");
                    freightFee = roundFee((freightFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_AFTER_ROUND, $"{freightFee}");
                    logger.Debug("freightFeeRate = " + freightFee + debugKey);

                    //MONTHLY FEE
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_KEY, jurisdiction.getJurisdiction() + "MFAA"
                               + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                               + totalWeight + months + true);
                    // The monthly credit here depends only on months being nonzero; the KEY entry
                    // is written in every case.
                    if (months == 0)
                    {
                        monthlyFee = 0;
                    }
                    else
                    {
                        monthlyFee = getFeeRate(jurisdiction.getJurisdiction(), "MF", "AA", 0, CarrierTypes.ALL, CommadityClasses.A,
                                 0, vehicle.getFeeComputationDate(), totalWeight, months, true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE, $"{monthlyFee}");
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_COMPUTE, $"{monthlyFee}*({percentageTravel}/{100})");
                    monthlyFee = roundFee((monthlyFee * percentageTravel) / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_AFTER_ROUND, $"{monthlyFee}");
                    logger.Debug("monthlyFeeRate = " + monthlyFee + debugKey);

                    //COMPUTE TOTAL OLD FEE
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + freightFee + "+" + monthlyFee
                            + "+ " + propaneFee + "+" + propaneLicFee + " )");
                    // The credit total of a BS vehicle sums the same five rounded components and
                    // is stored as CREDIT_FEE_BEFORE_ROUND.
                    double oldFees = weightFee + freightFee + monthlyFee + propaneFee + propaneLicFee;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, $"{oldFees}");
                    logger.Debug("oldFees = " + oldFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
            }
        }
    }
}
