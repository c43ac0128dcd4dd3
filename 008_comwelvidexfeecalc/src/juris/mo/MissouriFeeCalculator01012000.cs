/*
 * Computes Missouri vehicle registration fees by overriding hooks of MissouriFeeCalculator and
 * writing every intermediate value into the VehicleFeeResponse as hand-calc entries.
 * calculateBaseJurisFee turns the request's supplement type, service type, plate flags and EOD
 * level into boolean flags, then into a list of admin fee types whose amounts are looked up for
 * the bill receipt month. getNewFees and getCreditFees look up weight-based or seat-based rates
 * through getFeeRate with codes from getFeeType, scaling them by rounded percent travel, while the
 * county-credit path and trailer path skip that scaling. The consume methods read the supplement's
 * county credits through the FeeDriver and record each positive credit back through it, with a
 * separate error-correction variant keyed by the correction id.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.processor;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.mo
{
    /// <summary>
    /// Missouri calculator variant that replaces admin fee selection, trailer fees, new and credit
    /// fee schedules, credit-on-delete rules and county credit consumption; getFeeRate,
    /// getAdminFees, roundPercentageTravel, getVehicleType and debugKey are members of this class
    /// hierarchy called unqualified.
    /// </summary>
    public class MissouriFeeCalculator01012000 : MissouriFeeCalculator
    {

        /// <summary>
        /// One logger shared by all instances of this class; every method logs ENTRY/EXIT and
        /// intermediate values at debug level.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(MissouriFeeCalculator01012000));

        /// <summary>
        /// Derives independent boolean flags from the request, maps them to admin fee type names in
        /// a fixed order, and stores the looked-up amounts on the response; when no type is
        /// selected the response's admin fee map is left as it was.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");

            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();

            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            // Plate flags are read from the new vehicle base, and they are compared to "Y" with
            // ordinal, case-sensitive ==, unlike the case-insensitive type checks below.
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            VehicleBase vehicleOld = request.getVehicleFee().getOldVehicleBase();
            FleetBase fleet = request.getFleetFee().getNewFleet();
            List<string> listAdminFeesTypes = new List<string>();
            Query query = request.getQuery();
            bool addBicentennialFee = false;
            bool isSecondPlateChangeAndFeeComputationTypeIsNotDistanceFee = false;
            bool isAdditionAndFeeComputationTypeIsNotDistanceFee = false;
            bool isRenewalandAddVehOrTrfwithCreditandFeeIsNotDistanceFee = false;
            bool isRenewalandAddVehOrTrfwithoutCreditandFeeIsNotDistanceFee = false;
            bool isFleetTransferwithoutCreditandFeeIsNotDistanceFee = false;
            bool isTransfer = false;
            bool isTrailer = false;

            // Operator grouping matters: a new plate flag of "Y" sets the bicentennial flag at any
            // EOD level, while a DUPLICATE_PLATE service sets it only when the EOD level is not
            // Distance.
            if (vehicle.NewPlateF == "Y" 
                || (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DUPLICATE_PLATE) 
                    && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
            {
                addBicentennialFee = true;
            }

            // A second plate only affects the fee list together with the bicentennial flag, where
            // it adds SecondPlateFee.
            if ((vehicle.SecondPlateF == "Y" 
                    && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
            {
                isSecondPlateChangeAndFeeComputationTypeIsNotDistanceFee = true;
            }

            // Three alternative routes set the same addition flag: new registrant, NFL, add
            // vehicle or add-with-transfer supplements; combined or renewal supplements whose
            // service is add vehicle or TRF; or error corrections with those services. Each route
            // requires an EOD level other than Distance, so branch order does not change the
            // outcome.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, 
                    SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER) 
                && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
            {
                isAdditionAndFeeComputationTypeIsNotDistanceFee = true;
            }
            else if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL) 
                        && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.TRF)
                        && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
            {
                isAdditionAndFeeComputationTypeIsNotDistanceFee = true;
            }
            else if (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) 
                        && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.TRF) 
                        && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
            {
                isAdditionAndFeeComputationTypeIsNotDistanceFee = true;
            }

            // This service list includes RENEWAL, AMEND_VEHICLE and AME, so whenever the next flag
            // (AMEND_VEHICLE or AME only) is set, this one is set as well.
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) 
                && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) 
                && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
            {
                isRenewalandAddVehOrTrfwithCreditandFeeIsNotDistanceFee = true;
            }

            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) 
                && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) 
                && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
            {
                isRenewalandAddVehOrTrfwithoutCreditandFeeIsNotDistanceFee = true;
            }

            // Set for any FLEET_TRANSFER supplement outside the Distance EOD level, without regard
            // to the service type.
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.FLEET_TRANSFER) 
                && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
            {
                isFleetTransferwithoutCreditandFeeIsNotDistanceFee = true;
            }

            // The first branch does not check the EOD level, so an add-with-transfer or combined
            // supplement with a TRF service counts as a transfer even at Distance level; the
            // error-correction branch requires a non-Distance level.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.COMBINED) 
                && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF))
            {
                isTransfer = true;
            }
            else if (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) 
                        && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.TRF) 
                        && !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
            {
                isTransfer = true;
            }

            // Trailer status decides only whether the grade crossing fee is added.
            if (VehicleFeeProcessor.trailerOrNot(vehicle, query))
            {
                isTrailer = true;
            }

            // Fee types are added in a fixed order. Example: new plate "Y", supplement
            // ADD_VEHICLE, non-Distance, not a trailer gives addition true and transfer false, so
            // the list is Bicentennial and GradeCrossing; with supplement ADD_WITH_TRANSFER and
            // service TRF the transfer flag also adds ReplacementPlate, TransferFees and
            // TransferRevenueFee.
            if (addBicentennialFee)
            {
                listAdminFeesTypes.Add(AdminFeeTypesInFees.BicentennialFees);
            }
            // Grade crossing applies to non-trailers that are additions or renewal-type services,
            // both of which already exclude the Distance EOD level.
            if (!isTrailer && (isAdditionAndFeeComputationTypeIsNotDistanceFee 
                                || isRenewalandAddVehOrTrfwithCreditandFeeIsNotDistanceFee))
            {
                listAdminFeesTypes.Add(AdminFeeTypesInFees.GradeCrossingFees);
            }
            // A replacement plate fee needs a new or duplicate plate and either no addition or a
            // transfer, so a plain addition with a new plate is charged the bicentennial fee but
            // not the replacement fee.
            if (addBicentennialFee && (!isAdditionAndFeeComputationTypeIsNotDistanceFee 
                    || isTransfer))
            {
                listAdminFeesTypes.Add(AdminFeeTypesInFees.ReplacementPlateFee);
            }
            if (addBicentennialFee && isSecondPlateChangeAndFeeComputationTypeIsNotDistanceFee)
            {
                listAdminFeesTypes.Add(AdminFeeTypesInFees.SecondPlateFee);
            }
            // A transfer always adds both the transfer fee and the transfer revenue fee as a pair.
            if (isTransfer)
            {
                listAdminFeesTypes.Add(AdminFeeTypesInFees.TransferFees);
                listAdminFeesTypes.Add(AdminFeeTypesInFees.TransferRevenueFee);
            }

            // Only a non-empty list reaches getAdminFees, so an empty selection makes no lookup.
            if (listAdminFeesTypes != null && !listAdminFeesTypes.Equals("") && listAdminFeesTypes.Count != 0)
            {
                // The bill receipt date, reduced to YYYYMM, is the period passed to the admin fee
                // lookup together with the Missouri jurisdiction code.
                Dictionary<string, decimal> adminFeesMap = getAdminFees(listAdminFeesTypes, Jurisdictions.MISSOURI
                                                                         , DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + adminFeesMap);
                response.setAdminFeeMap(adminFeesMap);
            }
        }

        /// <summary>
        /// Trailers get a flat permanent trailer fee: the same amount is written as both the rate
        /// and the fee before rounding, with no percent-travel or month scaling as in getNewFees.
        /// </summary>
        public override void getNewTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle
                                                , VehicleFeeResponse response)
        {
            logger.Debug("ENTRY getNewTrailerFee");
            response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE
                            , vehicle.getFeeComputationDateAsDate().ToShortDateString());
            // The "0.00" start value is replaced at once; the ?? guards cover a null return, while
            // a missing map entry surfaces as KeyNotFoundException from getTrailerFee.
            string trailerTaxRateStr = "0.00";
            trailerTaxRateStr = getTrailerFee(vehicle, query);
            response.set(HandCalcKeys.NEW_TRAILER_FEE_RATE, trailerTaxRateStr ?? "");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, trailerTaxRateStr ?? "");
            logger.Debug("EXIT getNewTrailerFee");
        }

        /// <summary>
        /// Looks up the single PermanentTrailerFee admin amount for the bill receipt month under
        /// the jurisdiction code "MO" and returns it formatted by decimal.ToString with the current
        /// culture.
        /// </summary>
        private string getTrailerFee(VehicleBase vehicle, Query query)
        {
            List<string> listFeeTypes = new List<string>();
            listFeeTypes.Add(AdminFeeTypesInFees.PermanentTrailerFee);

            Dictionary<string, decimal> adminFeesMap = getAdminFees(listFeeTypes, "MO"
                                                                , DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
            string trailerFee = adminFeesMap[AdminFeeTypesInFees.PermanentTrailerFee].ToString();
            return trailerFee;
        }

        /// <summary>
        /// Records the raw percent travel, rounds it, then takes either the county-credit path or a
        /// schedule lookup by weight (or by seats for the BS type); the schedule path sums the
        /// rates and multiplies by the rounded percent. Example: rates 100 and 50 at 40 percent
        /// give 150 * 40 / 100 = 60 as the fee before rounding.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction
                                        , WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            double newFees = 0;
            double percentTravel = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding, while the compute formula below
            // shows the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

            // The county path needs a positive county weight, a positive credit month number, a
            // non-blank plate type and Missouri as base jurisdiction; getFeeType checks the same
            // conditions except the plate type, so with a blank plate type the schedule path below
            // still receives county fee codes from it.
            if (vehicle.getCountyWeight() > 0 && vehicle.getCreditMmNumber() > 0 
                    && StringUtils.isNotBlank(vehicle.getCountryPlateType())
                    && StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MISSOURI))
            {
                // The county-credit result is not multiplied by percent travel, and that method
                // writes its own fee-before-round entry, so NEW_FEE_COMPUTE is not set on this
                // path.
                newFees = calculateCountyCredit(query, fleet, jurisdiction, weightGroup, vehicle, response);
            }
            else
            {
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    double feeRate1 = 0;
                    double feeRate2 = 0;

                    // The maximum registered weight comes from the weight group table by group
                    // number and jurisdiction, not from the vehicle.
                    int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);

                    // The recorded key concatenates the same values, in the same order, as the
                    // getFeeRate arguments that follow, so the hand calculation shows which rate
                    // row was used.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(vehicle, 1) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                            + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    feeRate1 = getFeeRate(jurisdiction.getJurisdiction()
                            , getFeeType(vehicle, 1), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                            , 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate1.ToString() ?? "");
                    logger.Debug("feeRate1 = " + feeRate1.ToString());
                    double newFees1 = feeRate1 * percentTravel / 100;
                    response.set(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_1, newFees1.ToString() ?? "");
                    // At exactly 26000 the second schedule is not looked up and feeRate2 stays 0;
                    // otherwise the second lookup overwrites the weight-fee key and rate entries,
                    // so the response keeps those of schedule 2.
                    if (maximumRegisteredWeight != 26000)
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                + getFeeType(vehicle, 2) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                                + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                        feeRate2 = getFeeRate(jurisdiction.getJurisdiction()
                                , getFeeType(vehicle, 2), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                                , 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate2.ToString() ?? "");
                        logger.Debug("feeRate2 = " + feeRate2.ToString());
                        double newFees2 = feeRate2 * percentTravel / 100;
                        response.set(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_2, newFees2.ToString() ?? "");
                    }
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate1.ToString() + "+" + feeRate2.ToString());
                    // Percent travel is applied once to the summed rates below; the per-schedule
                    // values above are only for display.
                    newFees = feeRate1 + feeRate2;
                    logger.Debug("feerate = " + newFees.ToString());
                }
                else
                {
                    // For the BS type the seat count goes in the weight position of getFeeRate,
                    // and fee type 0 is asked for, which getFeeType maps to BF outside the county
                    // conditions.
                    int seats = vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(vehicle, 0) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                            + 0.ToString() + vehicle.getFeeComputationDate() + seats.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    newFees = getFeeRate(jurisdiction.getJurisdiction()
                            , getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                            , 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, newFees.ToString() ?? "");
                    logger.Debug("feeRate = " + newFees.ToString());
                    double scheduleFee = newFees * percentTravel / 100;
                    response.set(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_1, scheduleFee.ToString() ?? "");
                }
                // The formula string and the computed value use the same combined rate and rounded
                // percentage, so they stay consistent.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, newFees.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
                double feeBeforeRound = newFees * percentTravel / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, feeBeforeRound.ToString() ?? "");
                logger.Debug("newFees = " + feeBeforeRound.ToString() + key);
            }
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /// <summary>
        /// Mirrors getNewFees for the old vehicle, using old percent travel and a month count that
        /// a Missouri-based delete can lower to 9, 6, 3 or 0; a zero month count or a weight below
        /// the delete thresholds leaves the credit at 0, which is still written as
        /// CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction
                                           , WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String key = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            int months = vehicle.getMonths();

            double percentTravel1 = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel1.ToString() ?? "");
            percentTravel1 = roundPercentageTravel(percentTravel1);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel1.ToString());

            // The weight is fetched before the delete check because the credit thresholds compare
            // against it.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            bool calculateCreditFeeBasedOnMaximumRegisteredWeight = true;
            // The service type is read from the response here, not from the request as in
            // calculateBaseJurisFee.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)
                    && StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MISSOURI))
            {
                // Example: 7 remaining months become 6; for non-BS types a weight of 60000 or
                // less, and for BS a weight of 54000 or less, cancels the credit entirely.
                months = calculateNoOfCreditMonths(vehicle.getMonths());
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (maximumRegisteredWeight < 60001)
                    {
                        calculateCreditFeeBasedOnMaximumRegisteredWeight = false;
                    }
                }
                else
                {
                    if (maximumRegisteredWeight < 54001)
                    {
                        calculateCreditFeeBasedOnMaximumRegisteredWeight = false;
                    }
                }
            }
            double oldFees = 0;
            double feeBeforeRound = 0;
            // The non-short-circuit & evaluates both booleans, which gives the same result as &&
            // here since neither side has side effects.
            if (months > 0 & calculateCreditFeeBasedOnMaximumRegisteredWeight)
            {
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    double feeRate1 = 0;
                    double feeRate2 = 0;


                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);

                    // The key and lookups use the possibly reduced months value, not
                    // vehicle.getMonths(), so a delete credit is priced for 9, 6 or 3 months.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(vehicle, 1) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                            + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
                    feeRate1 = getFeeRate(jurisdiction.getJurisdiction()
                            , getFeeType(vehicle, 1), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                            , 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate1.ToString() ?? "");
                    logger.Debug("feeRate1 = " + feeRate1.ToString());
                    double oldFees1 = feeRate1 * percentTravel1 / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_1, oldFees1.ToString() ?? "");
                    // As for new fees, a weight of exactly 26000 uses only the first schedule, and
                    // the second lookup overwrites the key and rate entries.
                    if (maximumRegisteredWeight != 26000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                + getFeeType(vehicle, 2) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                                + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
                        feeRate2 = getFeeRate(jurisdiction.getJurisdiction()
                                , getFeeType(vehicle, 2), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                                , 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate2.ToString() ?? "");
                        logger.Debug("feeRate2 = " + feeRate2.ToString());
                        double oldFees2 = feeRate2 * percentTravel1 / 100;
                        response.set(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_2, oldFees2.ToString() ?? "");
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate1.ToString() + "+" + feeRate2.ToString());
                    oldFees = feeRate1 + feeRate2;
                    logger.Debug("feerate = " + oldFees.ToString());
                }
                else
                {
                    int seats = vehicle.getSeats();
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(vehicle, 0) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                            + 0.ToString() + vehicle.getFeeComputationDate() + seats.ToString() + months.ToString() + true.ToString());
                    oldFees = getFeeRate(jurisdiction.getJurisdiction()
                            , getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                            , 0, vehicle.getFeeComputationDate(), seats, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, oldFees.ToString() ?? "");
                    logger.Debug("feeRate = " + oldFees.ToString());
                    double oldFees1 = oldFees * percentTravel1 / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_1, oldFees1.ToString() ?? "");
                }
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, oldFees.ToString() + "*(" + percentTravel1.ToString() + "/" + 100.ToString() + ")");
                // The credit before rounding is the summed rate scaled by the rounded old percent
                // travel, computed only when the credit is allowed.
                feeBeforeRound = oldFees * percentTravel1 / 100;
            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, feeBeforeRound.ToString() ?? "");
            logger.Debug("oldFees = " + feeBeforeRound.ToString() + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /// <summary>
        /// Rounds a remaining month count down to a quarter step capped at 9: 11 gives 9, 8 gives
        /// 6, 5 gives 3, and anything below 3, including zero or negatives, gives 0.
        /// </summary>
        private int calculateNoOfCreditMonths(int noOfMonths)
        {
            int months = 0;
            if (noOfMonths >= 9)
            {
                months = 9;
            }
            else if (noOfMonths >= 6 && noOfMonths < 9)
            {
                months = 6;
            }
            else if (noOfMonths >= 3 && noOfMonths < 6)
            {
                months = 3;
            }
            return months;
        }

        /// <summary>
        /// Credit on delete is allowed when the base jurisdiction is Missouri or the settings allow
        /// stored credit for foreign jurisdictions.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MISSOURI) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the vehicle and a schedule selector to a fee type code. Under the county
        /// conditions, type 5 gives HF for every vehicle type; otherwise BS gives BR, a "BY" plate
        /// gives FF for type 3 and GF otherwise, and other plates give EF. Outside them BS always
        /// gives BF, and other types give CF for type 1 and DF for any other number.
        /// </summary>
        public String getFeeType(VehicleBase vehicle, int type)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                if (vehicle.getCountyWeight() > 0 && vehicle.getCreditMmNumber() > 0 
                    && StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MISSOURI))
                {
                    if (type == 5)
                    {
                        return FeeTypes.HF;
                    }
                    else
                    {
                        return FeeTypes.BR;
                    }
                }
                else
                {
                    return FeeTypes.BF;
                }
            }
            else
            {
                if (vehicle.getCountyWeight() > 0 && vehicle.getCreditMmNumber() > 0
                    && StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MISSOURI))
                {
                    if (type == 5)
                    {
                        return FeeTypes.HF;
                    }
                    else if (vehicle.getCountryPlateType() == "BY")
                    {
                        if (type == 3)
                        {
                            return FeeTypes.FF;
                        }
                        else
                        {
                            return FeeTypes.GF;
                        }
                    }
                    else
                    {
                        return FeeTypes.EF;
                    }
                }
                else
                {
                    if (type == 1)
                    {
                        return FeeTypes.CF;
                    }
                    else
                    {
                        return FeeTypes.DF;
                    }
                }
            }
        }

        /// <summary>
        /// Prices the county credit using the vehicle's county weight instead of the weight-group
        /// weight and the credit month number in place of months; the total is returned and stored
        /// as the fee before rounding without percent-travel scaling.
        /// </summary>
        private double calculateCountyCredit(Query query, FleetBase fleet, Jurisdiction jurisdiction
                                             , WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String key = debugKey(vehicle, jurisdiction);
            double newFees = 0;

            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                double feeRate1 = 0;
                double feeRate2 = 0;
                double feeRate3 = 0;
                int maximumRegisteredWeight = vehicle.getCountyWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);

                // Type 3 gives FF for a "BY" plate and EF otherwise, and type 5 gives HF; each
                // lookup overwrites the weight-fee key, so the response keeps the key of the last
                // lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() 
                        + getFeeType(vehicle, 3) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                        + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getCreditMmNumber().ToString() + true.ToString());
                feeRate1 = getFeeRate(jurisdiction.getJurisdiction()
                        , getFeeType(vehicle, 3), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                        , 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getCreditMmNumber(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() 
                        + getFeeType(vehicle, 5) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                        + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getCreditMmNumber().ToString() + true.ToString());
                feeRate3 = getFeeRate(jurisdiction.getJurisdiction()
                        , getFeeType(vehicle, 5), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                        , 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getCreditMmNumber(), true);

                // The type 3 and type 5 rates are merged into schedule 1. Example: 80 plus 20
                // gives 100, and with no second schedule the result is 100.
                feeRate1 = feeRate1 + feeRate3;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate1.ToString() ?? "");
                response.set(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_1, feeRate1.ToString() ?? "");
                logger.Debug("feeRate1 = " + feeRate1.ToString());

                // Only "BY" plates below or above 26000 add a second schedule, type 4, which
                // getFeeType maps to GF.
                if (vehicle.getCountryPlateType() == "BY" && maximumRegisteredWeight != 26000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() 
                            + getFeeType(vehicle, 4) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                            + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getCreditMmNumber().ToString() + true.ToString());
                    feeRate2 = getFeeRate(jurisdiction.getJurisdiction()
                            , getFeeType(vehicle, 4), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                            , 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getCreditMmNumber(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate2.ToString() ?? "");
                    logger.Debug("feeRate2 = " + feeRate2.ToString());
                    response.set(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_2, feeRate2.ToString() ?? "");
                }
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate1.ToString() + "+" + feeRate2.ToString());
                newFees = feeRate1 + feeRate2;
                logger.Debug("feerate = " + newFees.ToString());
            }
            else
            {
                // For BS the seat count fills the weight slot, and types 1 and 5 map to BR and HF
                // under the county conditions; the two rates are summed into one seat fee and
                // schedule 1.
                int seats = vehicle.getSeats();
                double feeRate2 = 0;
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() 
                        + getFeeType(vehicle, 1) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                        + 0.ToString() + vehicle.getFeeComputationDate() + seats.ToString() + vehicle.getCreditMmNumber().ToString() + true.ToString());
                newFees = getFeeRate(jurisdiction.getJurisdiction()
                        , getFeeType(vehicle, 1), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                        , 0, vehicle.getFeeComputationDate(), seats, vehicle.getCreditMmNumber(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() 
                        + getFeeType(vehicle, 5) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                        + 0.ToString() + vehicle.getFeeComputationDate() + seats.ToString() + vehicle.getCreditMmNumber().ToString() + true.ToString());
                feeRate2 = getFeeRate(jurisdiction.getJurisdiction()
                        , getFeeType(vehicle, 5), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A
                        , 0, vehicle.getFeeComputationDate(), seats, vehicle.getCreditMmNumber(), true);
                newFees = newFees + feeRate2;
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, newFees.ToString() ?? "");
                response.set(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_1, newFees.ToString() ?? "");
                logger.Debug("feeRate = " + newFees.ToString());
            }
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees.ToString() + key);
            return newFees;
        }

        /// <summary>
        /// Reads the county credit, county state credit, total vehicle fees and registration fee
        /// total for the vehicle supplement identified by carrier account, fleet, registration year
        /// and month, supplement number and vehicle id, then records each positive credit through
        /// the driver.
        /// </summary>
        public override void consumeCreditFee(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");

            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();

            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            decimal countyUsedCredit = 0;

            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();

            // The driver comes from the shared ServiceLocator instance; every lookup and update
            // below uses the same six identifying values, with the vehicle id converted by
            // Convert.ToInt32.
            FeeDriver fD = ServiceLocator.getInstance().getFeeDriver();
            decimal countyCreditVehicle = fD.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber()
                                                                   , request.getQuery().getFleetNumber(), request.getQuery().getRegYear()
                                                                   , request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber()
                                                                   , Convert.ToInt32(vehicle.getVehicleId()));

            decimal countyStateCreditVehicle = fD.getCountyStateCreditVehSup(request.getQuery().getCarrierAccountNumber()
                                                                             , request.getQuery().getFleetNumber(), request.getQuery().getRegYear()
                                                                             , request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber()
                                                                             , Convert.ToInt32(vehicle.getVehicleId()));

            decimal vehicleFeeTotal = fD.getTotalVehFees(request.getQuery().getCarrierAccountNumber()
                                                         , request.getQuery().getFleetNumber(), request.getQuery().getRegYear()
                                                         , request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber()
                                                         , Convert.ToInt32(vehicle.getVehicleId()));

            decimal amountToBill = fD.getTotalVehRegFees2(request.getQuery().getCarrierAccountNumber()
                                                          , request.getQuery().getFleetNumber(), request.getQuery().getRegYear()
                                                          , request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber()
                                                          , Convert.ToInt32(vehicle.getVehicleId()));

            // Zero or negative credits cause no update; a positive county credit is subtracted
            // from the bill amount and passed to the external credit update with 0 as the last
            // argument.
            if (countyCreditVehicle > 0)
            {
                amountToBill -= countyCreditVehicle;
                fD.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber()
                                    , request.getQuery().getRegYear(), request.getQuery().getRegMonth()
                                    , request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), countyCreditVehicle, 0);
            }
            // The county state credit is handled the same way, against the vehicle fee total and
            // through the external state credit update.
            if (countyStateCreditVehicle > 0)
            {
                vehicleFeeTotal -= countyStateCreditVehicle;
                fD.updateVehSuppForExternalStateCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber()
                                    , request.getQuery().getRegYear(), request.getQuery().getRegMonth()
                                    , request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), countyStateCreditVehicle, 0);
            }
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Same steps as consumeCreditFee, but every driver lookup and update also passes the
        /// query's correction id and uses the error-correction variants of the driver methods.
        /// </summary>
        public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");

            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();

            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();

            FeeDriver fD = ServiceLocator.getInstance().getFeeDriver();
            decimal countyCreditVehicle = fD.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber()
                                                                                     , request.getQuery().getFleetNumber(), request.getQuery().getRegYear()
                                                                                     , request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber()
                                                                                     , Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());

            decimal countyStateCreditVehicle = fD.getCountyStateCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber()
                                                                                               , request.getQuery().getFleetNumber(), request.getQuery().getRegYear()
                                                                                               , request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber()
                                                                                               , Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());

            decimal vehicleFeeTotal = fD.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber()
                                                                           , request.getQuery().getFleetNumber(), request.getQuery().getRegYear()
                                                                           , request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber()
                                                                           , Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());

            decimal amountToBill = fD.getTotalVehRegFees2ForErrorCorrection(request.getQuery().getCarrierAccountNumber()
                                                                            , request.getQuery().getFleetNumber(), request.getQuery().getRegYear()
                                                                            , request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber()
                                                                            , Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());

            // As in consumeCreditFee, only a positive credit is subtracted and recorded, with the
            // correction id placed before the amount.
            if (countyCreditVehicle > 0)
            {
                amountToBill -= countyCreditVehicle;
                fD.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber()
                                    , request.getQuery().getRegYear(), request.getQuery().getRegMonth()
                                    , request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid()
                                    , countyCreditVehicle, 0);
            }
            if (countyStateCreditVehicle > 0)
            {
                vehicleFeeTotal -= countyStateCreditVehicle;
                fD.updateVehSuppForExternalStateCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber()
                                    , request.getQuery().getRegYear(), request.getQuery().getRegMonth()
                                    , request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid()
                                    , countyStateCreditVehicle, 0);
            }
            logger.Debug("EXIT");
        }
    }
}
