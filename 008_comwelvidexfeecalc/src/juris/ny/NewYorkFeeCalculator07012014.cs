/*
 * Computes New York registration fees for one vehicle and writes every intermediate figure into
 * the response, both for the new side (getNewFees) and for the credit side (getCreditFees). Each
 * method looks up a rate with getFeeRate, scales it by the rounded travel percentage, and records
 * the lookup key, the formula text and the result under HandCalcKeys entries. When the
 * jurisdiction is the query's base jurisdiction, it then reads that result back from the response
 * and adds the HBTF deduction, clean air, EMM and MTA surcharges. The wrecker branches briefly
 * change the vehicle's type to WR and restore it before the base-state block, which tests the type
 * again.
 */
using System;

using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;


namespace com.welvidex.feecalc.juris.ny
{
    /// <summary>
    /// Overrides the new-fee and credit-fee steps of NewYorkFeeCalculator and adds the code list
    /// used for the MTA test.
    /// </summary>
    public class NewYorkFeeCalculator07012014 : NewYorkFeeCalculator
    {
        /// <summary>
        /// One logger is shared by every instance; each message carries the per-vehicle debugKey so
        /// interleaved vehicles can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewYorkFeeCalculator07012014));

        #region Fee Computation Requirements for Vehicles registered on Original Application and/or New Plate
        /// <summary>
        /// getNewFees method is used to find the Fee Computation Requirements for vehicles registered on Original Application and/or New Plate for New Fee Computation(NEW,RENEWAL,ADD,CHANGE)
        /// </summary>
        /// <param name="query"> Query object for to find which function to call</param>
        /// <param name="fleet"> Fleet object for new fee computation</param>
        /// <param name="jurisdiction"> Jurisdiction object to get required jurisdiction based on the query</param>
        /// <param name="weightGroup"> WeightGroup object is used to get the max weight based on each vehicle properties</param>
        /// <param name="vehicle"> Vehicle object is used to get the different properties associated which are selected in front end</param>
        /// <param name="response"> VehicleFeeResponse object used to set the values in VehicleFeeResponse table</param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built once and appended to each log line so entry, inputs and exit of one vehicle
            // and jurisdiction can be matched.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double purchasePrice = vehicle.getPurchasePrice();
            logger.Debug("purchasePrice = " + purchasePrice.ToString());
            // The new side measures years in service up to the fleet's effective date, while the
            // credit side measures up to the vehicle's fee computation date.
            int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString() ?? "");
            // The weight group number is resolved to a maximum gross weight for this jurisdiction;
            // non-bus rate lookups use it as their size argument.
            int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString() ?? "");
            logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight.ToString() + debugKey);
            double MileagePercentage = jurisdiction.getPercentTravelNew();
            // The raw percentage is stored before rounding, but every fee below uses the rounded
            // value from roundPercentageTravel.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, MileagePercentage.ToString() ?? "");
            MileagePercentage = roundPercentageTravel(MileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + MileagePercentage.ToString());
            bool isWrecker = false;
            // Because && binds tighter than ||, this reads (SpecialUseField is non-empty and
            // matches "W") or IsWrecker; either one alone marks the vehicle as a wrecker.
            if (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W") || vehicle.IsWrecker)
            {
                isWrecker = true;
            }
            // Buses are rated by seat count and never take the wrecker path here, even when
            // isWrecker is true.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int seat = vehicle.getSeats();
                double feeRate = 0;

                // The key joins the same eleven values, in the same order, that the getFeeRate
                // call below receives, so the stored text records the exact lookup; commodity
                // class is fixed to A and the seat count sits in the size position.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                    jurisdiction.getJurisdiction()
                    + getFeeType(vehicle)
                    + getVehicleType(vehicle)
                    + 0.ToString()
                    + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0.ToString()
                    + vehicle.getFeeComputationDate()
                    + seat.ToString()
                    + vehicle.getMonths().ToString()
                    + true.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(), seat, vehicle.getMonths(),
                    true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                // The formula is stored as text next to the numeric result so a hand calculation
                // can be checked against it.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + MileagePercentage + "/" + 100 + ")");
                // For example, a rate of 200 at a rounded 50 percent gives 200 * 50 / 100 = 100.
                double newFees = feeRate * MileagePercentage / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                logger.Debug("newFees = " + newFees.ToString() + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);
            }
            else
            {
                double feeRate = 0;
                double newFees = 0;
                string vehicleType = vehicle.getVehicleType();
                if (isWrecker)
                {
                    vehicle.setVehicleType(VehicleTypes.WR);
                    response.set(HandCalcKeys.NEW_WRECKER_KEY,
                        jurisdiction.getJurisdiction()
                        + getFeeType(vehicle)
                        + getVehicleType(vehicle)
                        + 0.ToString()
                        + CarrierTypes.ALL
                        + getCommodityClass(fleet, vehicle)
                        + 0.ToString()
                        + vehicle.getFeeComputationDate()
                        + MaximumGrossWeight.ToString()
                        + vehicle.getMonths().ToString()
                        + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle),
                        0, vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.NEW_WRECKER_FEE_RATE, feeRate.ToString());
                    logger.Debug("WreckerFeeRate = " + feeRate.ToString() + debugKey);
                    response.set(HandCalcKeys.NEW_WRECKER_FEE_COMPUTE, feeRate + "*(" + MileagePercentage + "/" + 100 + ")");
                    newFees = feeRate * MileagePercentage / 100;
                    // The wrecker fee is stored under NEW_WRECKER_FEE and also under
                    // NEW_FEE_BEFORE_ROUND, so later readers of either key see the same amount.
                    response.set(HandCalcKeys.NEW_WRECKER_FEE, newFees.ToString() ?? "");
                    logger.Debug("Wrecker Fees = " + newFees.ToString() + debugKey);
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

                    vehicle.setVehicleType(vehicleType);
                }
                else
                {
                    // Non-bus, non-wrecker vehicles are rated by maximum gross weight and the
                    // fleet's commodity class, under the regular weight-fee keys.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + getFeeType(vehicle)
                        + getVehicleType(vehicle)
                        + 0.ToString()
                        + CarrierTypes.ALL
                        + getCommodityClass(fleet, vehicle)
                        + 0.ToString()
                        + vehicle.getFeeComputationDate()
                        + MaximumGrossWeight.ToString()
                        + vehicle.getMonths().ToString()
                        + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle),
                        0, vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                    logger.Debug("regisFeeRate = " + feeRate.ToString() + debugKey);
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + MileagePercentage + "/" + 100 + ")");
                    newFees = feeRate * MileagePercentage / 100;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                    logger.Debug("newFees = " + newFees.ToString() + debugKey);
                }

                // The base-state block below tests the type against BS, so it must see the
                // original type and not WR.
                vehicle.setVehicleType(vehicleType);

                logger.Debug("VehicleFeeResponse = " + response + debugKey);

                logger.Debug("EXIT" + debugKey);
            }

            // New York surcharges apply only when this jurisdiction is the query's base
            // jurisdiction; for other jurisdictions the method ends after the prorated fee.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
            {
                // NewYork Requirements
                string ST = query.getSupplementType();
                // The fee driver returns one string in which '~' separates a county part from the
                // part that is matched against the code list w.
                FeeDriver fd = ServiceLocator.getInstance().getFeeDriver();
                string strStateCounty = fd.getFleetPhysicalAddrCounty
                    (
                        query.getCarrierAccountNumber(),
                        query.getFleetNumber(),
                        query.getRegYear(),
                        query.getRegMonth()
                    );
                // Split is called twice on the same text. If the text has no '~', index [1]
                // throws, and a null result throws before that.
                string pendingTransfCounty = strStateCounty.Split('~')[0];
                string pendingTransfState = strStateCounty.Split('~')[1];

                double newFees = 0;
                if (isWrecker && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // The rounded fee is re-read from the response as text, so this base-state
                    // block depends on the branch above having stored it. Wreckers other than buses
                    // read NEW_WRECKER_FEE and the rest read NEW_FEE_BEFORE_ROUND. If parsing fails,
                    // TryParse leaves 0.
                    Double.TryParse(response.get(HandCalcKeys.NEW_WRECKER_FEE), out newFees);
                }
                else
                {
                    Double.TryParse(response.get(HandCalcKeys.NEW_FEE_BEFORE_ROUND), out newFees);

                }

                // temp_newFees starts as the full fee and is reduced only by the HBTF share below;
                // clean air is based on it, while EMM uses the full newFees.
                double temp_newFees = newFees;

                // HBTF applies to every non-wrecker non-bus vehicle, and to non-wrecker buses with
                // 15 to 99 seats inclusive; wreckers never get it.
                if (!isWrecker && (!vehicle.getVehicleType().Equals(VehicleTypes.BS) || (vehicle.getSeats() >= 15 && !(vehicle.getSeats() > 99))))
                {
                    double HBTFFeeRate1 = 0;

                    // This lookup uses fee type HB instead of the vehicle's own fee type, with
                    // seats as the size for a bus and maximum gross weight otherwise.
                    HBTFFeeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HB,
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle),
                        0, vehicle.getFeeComputationDate(), VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? vehicle.getSeats() : MaximumGrossWeight, vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.DHBTF_FEE_RATE, HBTFFeeRate1.ToString());
                    logger.Debug("DHBTF Fee Rate = " + HBTFFeeRate1.ToString() + debugKey);
                    response.set(HandCalcKeys.DHBTF_FEE_COMPUTE, HBTFFeeRate1 + "*(" + MileagePercentage + "/" + 100 + ")");
                    double HBTFregAmount1 = HBTFFeeRate1 * MileagePercentage / 100;
                    response.set(HandCalcKeys.DHBTF_REG_FEE, HBTFregAmount1.ToString() ?? "");
                    // For example, a fee of 100 with an HBTF rate of 40 at 50 percent gives an
                    // HBTF amount of 20, which leaves 80 for the clean air base.
                    temp_newFees = newFees - HBTFregAmount1;
                }

                // Audit computations skip the clean air, EMM and MTA surcharges; only the fee and
                // HBTF figures above are recorded.
                if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    double cleanAirFees = 0;
                    double EMM = 0;
                    // The weight test is strictly greater than 8500, so exactly 8500 pays no clean
                    // air fee. A null fuel type throws here.
                    if (vehicle.getFuelType().Equals(FuelTypes.DIESEL)
                        && vehicle.getGrossWeight() > 8500)
                    {
                        // Continuing the example, 80 * 0.026 = 2.08. CLEAN_AIR_FEE is set only
                        // when the fee applies, so it is absent otherwise.
                        cleanAirFees = temp_newFees * 0.026;
                        response.set(HandCalcKeys.CLEAN_AIR_FEE, cleanAirFees.ToString() ?? "");
                    }

                    if (isWrecker)
                    {
                        // Wreckers pay 0.65 percent of the full fee, so 100 gives 0.65, with no
                        // clean air offset.
                        EMM = newFees * .0065;
                    }
                    else
                    {
                        // Other vehicles pay 3.25 percent of the full fee less any clean air fee.
                        // In the example, 3.25 - 2.08 = 1.17, or 3.25 when no clean air applies.
                        EMM = newFees * .0325 - cleanAirFees;
                    }
                    response.set(HandCalcKeys.DHBTF_EMM, (EMM.ToString() ?? ""));

                    // MTA is considered when the response's service type is add-vehicle,
                    // new-registrant, NFL or renewal, or the supplement is add-with-transfer, or a
                    // renewal supplement carries an add or amend vehicle service.
                    if ((StringUtils.equalsIgnoreCaseOr(response.getServiceType(),
                            SupplementServiceTypes.ADD_VEHICLE,
                            SupplementServiceTypes.NEW_REGISTRANT,
                            SupplementServiceTypes.NFL,
                            SupplementServiceTypes.RENEWAL)
                        ||
                        StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
                            SupplementServiceTypes.ADD_WITH_TRANSFER)
                        ) ||
                        (StringUtils.equalsIgnoreCase(query.getSupplementType(),
                            SupplementServiceTypes.RENEWAL)
                        &&
                        StringUtils.equalsIgnoreCaseOr(response.getServiceType(),
                            SupplementServiceTypes.ADD_VEHICLE,
                            SupplementServiceTypes.AMEND_VEHICLE)
                        ))
                    {
                        // Condition to set MTA fee. 
                        if (StringUtils.equalsIgnoreCaseOr(pendingTransfState, w) && !isWrecker)
                        {
                            double MTA = 25;
                            // MTA is a flat 25 whatever the fee. A diesel vehicle gets a second
                            // flat 25 under MTA_DIESEL, so the total is 50.
                            response.set(HandCalcKeys.MTA, MTA);
                            if (vehicle.getFuelType().Equals(FuelTypes.DIESEL))
                            {
                                double MTADiesel = 25;
                                response.set(HandCalcKeys.MTA_DIESEL, MTADiesel);
                            }
                        }
                    }

                }
            }

        }
        #endregion

        #region Fee Computation Requirements for Vehicles registered on Credit Application
        /// <summary>
        /// getCreditFees method is used to find the Fee Computation Requirements for vehicles registered on Credit Application for New Fee Computation(NEW,RENEWAL,ADD,CHANGE)
        /// </summary>
        /// <param name="query"> Query object for to find which function to call</param>
        /// <param name="fleet"> Fleet object for new fee computation</param>
        /// <param name="jurisdiction"> Jurisdiction object to get required jurisdiction based on the query</param>
        /// <param name="weightGroup"> WeightGroup object is used to get the max weight based on each vehicle properties</param>
        /// <param name="vehicle"> Vehicle object is used to get the different properties associated which are selected in front end</param>
        /// <param name="response"> VehicleFeeResponse object used to set the values in VehicleFeeResponse table</param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The credit side mirrors getNewFees, but uses the old travel percentage, the OLD_ and
            // CREDIT_ keys, and a months value from getMonths instead of the vehicle's own.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            bool isWrecker = false;
            // This is the same wrecker test as in getNewFees: a non-empty SpecialUseField matching
            // "W", or IsWrecker.
            if (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W") || vehicle.IsWrecker)
            {
                isWrecker = true;
            }
            int Months = 0;
            // getMonths receives the query and response as well as the vehicle; its result is the
            // months argument for every credit rate lookup below.
            Months = getMonths(vehicle, query, response);
            // When Months is zero or negative, the whole credit computation, base-state surcharges
            // included, is skipped.
            if (Months > 0)
            {
                double purchasePrice = vehicle.getPurchasePrice();
                logger.Debug("purchasePrice = " + purchasePrice.ToString());
                int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, (purchasePrice.ToString() ?? ""));
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString() ?? "");
                int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString() ?? "");
                logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight.ToString() + debugKey);
                double MileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, MileagePercentage.ToString() ?? "");
                // As on the new side, the raw old percentage is stored and the rounded one drives
                // the fee.
                MileagePercentage = roundPercentageTravel(MileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + MileagePercentage.ToString());

                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int seat = vehicle.getSeats();
                    double feeRate = 0;
                    // The seat-fee key has the same shape as on the new side, with the credit
                    // Months in place of vehicle.getMonths().
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                        + getFeeType(vehicle)
                        + getVehicleType(vehicle)
                        + 0.ToString()
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0.ToString()
                        + vehicle.getFeeComputationDate()
                        + seat.ToString()
                        + Months.ToString()
                        + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                        0, vehicle.getFeeComputationDate(), seat, Months,
                        true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                    logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + MileagePercentage + "/" + 100 + ")");
                    double oldFees = feeRate * MileagePercentage / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                    logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
                else
                {
                    double feeRate = 0;
                    double newFees = 0;
                    string vehicleType = vehicle.getVehicleType();
                    if (isWrecker)
                    {
                        vehicle.setVehicleType(VehicleTypes.WR);
                        response.set(HandCalcKeys.OLD_VEHICLE_WRECKER_KEY,
                            jurisdiction.getJurisdiction()
                            + getFeeType(vehicle)
                            + getVehicleType(vehicle)
                            + 0.ToString()
                            + CarrierTypes.ALL
                            + getCommodityClass(fleet, vehicle)
                            + 0.ToString()
                            + vehicle.getFeeComputationDate()
                            + MaximumGrossWeight.ToString()
                            + Months.ToString()
                            + true.ToString());
                        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                            getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle),
                            0, vehicle.getFeeComputationDate(), MaximumGrossWeight, Months,
                            true);
                        response.set(HandCalcKeys.OLD_WRECKER_FEE_RATE, feeRate.ToString());
                        logger.Debug("WreckerFeeRate = " + feeRate.ToString() + debugKey);
                        response.set(HandCalcKeys.OLD_WRECKER_FEE_COMPUTE, feeRate + "*(" + MileagePercentage + "/" + 100 + ")");
                        newFees = feeRate * MileagePercentage / 100;
                        // Unlike getNewFees, the wrecker credit result goes only to
                        // CREDIT_FEE_BEFORE_ROUND, with no separate wrecker fee key.
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                        logger.Debug("Wrecker Fees = " + newFees.ToString() + debugKey);

                        vehicle.setVehicleType(vehicleType);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + getFeeType(vehicle)
                            + getVehicleType(vehicle)
                            + 0.ToString()
                            + CarrierTypes.ALL
                            + getCommodityClass(fleet, vehicle)
                            + 0.ToString()
                            + vehicle.getFeeComputationDate()
                            + MaximumGrossWeight.ToString()
                            + Months.ToString()
                            + true.ToString());
                        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                            getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle),
                            0, vehicle.getFeeComputationDate(), MaximumGrossWeight, Months,
                            true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                        logger.Debug("regisFeeRate = " + feeRate.ToString() + debugKey);
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + MileagePercentage + "/" + 100 + ")");
                        newFees = feeRate * MileagePercentage / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
                        logger.Debug("newFees = " + newFees.ToString() + debugKey);

                    }

                    logger.Debug("VehicleFeeResponse = " + response + debugKey);

                    logger.Debug("EXIT" + debugKey);
                }

                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    // NewYork Requirements

                    double pendingApplicationAmount = 0;
                    Double tempDblAmount = 0;
                    double dblAmount = 0;
                    // The base-state block re-reads the stored rate text, not the prorated fee:
                    // OLD_WRECKER_FEE_RATE for non-bus wreckers and OLD_VEHICLE_WEIGHT_FEE
                    // otherwise. A failed parse leaves 0.
                    if (isWrecker && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                        Double.TryParse(response.get(HandCalcKeys.OLD_WRECKER_FEE_RATE), out tempDblAmount);
                    else
                        Double.TryParse(response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE), out tempDblAmount);

                    // The rate is prorated again with the same rounded percentage, so a rate of
                    // 200 at 50 percent gives 100, the same as CREDIT_FEE_BEFORE_ROUND.
                    dblAmount = tempDblAmount * MileagePercentage / 100;  // Amount in Credit App
                    pendingApplicationAmount = dblAmount;
                    double regPendingAmount = 0;

                    //for new york base reg prog
                    if (!isWrecker && (!vehicle.getVehicleType().Equals(VehicleTypes.BS) || (vehicle.getSeats() >= 15 && !(vehicle.getSeats() > 99))))
                    {
                        double HBTFFeeRate1 = 0;
                        HBTFFeeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HB,
                            getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityClass(fleet, vehicle),
                            0, vehicle.getFeeComputationDate(), VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? vehicle.getSeats() : MaximumGrossWeight, Months,
                            true);
                        response.set(HandCalcKeys.DHBTF_FEE_RATE, HBTFFeeRate1.ToString());
                        logger.Debug("DHBTF Fee Rate = " + HBTFFeeRate1.ToString() + debugKey);
                        response.set(HandCalcKeys.DHBTF_CRD_COMPUTE, HBTFFeeRate1 + "*(" + MileagePercentage + "/" + 100 + ")");
                        regPendingAmount = HBTFFeeRate1 * MileagePercentage / 100;
                        response.set(HandCalcKeys.DHBTF_REG_CRD, regPendingAmount.ToString() ?? "");
                        // The HBTF credit share is taken out of the base credit amount. When the
                        // block is skipped, regPendingAmount stays 0 and the base amount equals
                        // dblAmount.
                        pendingApplicationAmount = dblAmount - regPendingAmount;
                    }
                    double nClintonAddOn = 0;
                    // BASE_CR_COMPUTE holds the credit amount net of HBTF and is written for audit
                    // computations as well.
                    response.set(HandCalcKeys.BASE_CR_COMPUTE, pendingApplicationAmount.ToString() ?? "");

                    string pendingTransfCounty = "";
                    string pendingTransfState = "";
                    FeeDriver fd = ServiceLocator.getInstance().getFeeDriver();
                    string strStateCounty = fd.getFleetPhysicalAddrCounty
                        (
                            query.getCarrierAccountNumber(),
                            query.getFleetNumber(),
                            query.getRegYear(),
                            query.getRegMonth()
                        );
                    // The split has the same shape as on the new side, and the same throws on a
                    // missing '~' or a null string.
                    pendingTransfCounty = strStateCounty.Split('~')[0];
                    pendingTransfState = strStateCounty.Split('~')[1];

                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                    {
                        // This recomputes the net-of-HBTF amount. It equals
                        // pendingApplicationAmount in every case, because regPendingAmount is 0
                        // when HBTF did not apply.
                        double pendingApplicationAmount_withoutcred = dblAmount - regPendingAmount;
                        double cleanAirFees = 0;
                        if (vehicle.getFuelType().Equals(FuelTypes.DIESEL)
                            && vehicle.getGrossWeight() > 8500)
                        {
                            // For example, a credit of 100 with an HBTF share of 20 gives (100 -
                            // 20) * 0.026 = 2.08.
                            cleanAirFees = pendingApplicationAmount_withoutcred * .026;
                        }
                        double EMM = 0;
                        if (isWrecker)
                        {
                            // Wrecker EMM credit is 0.65 percent of the gross credit dblAmount,
                            // not the net amount.
                            EMM = dblAmount * .0065;
                        }
                        else
                        {
                            // Non-wrecker EMM credit is 3.25 percent of the gross credit less
                            // clean air, so 3.25 - 2.08 = 1.17 in the example.
                            EMM = dblAmount * 0.0325 - cleanAirFees;
                        }
                        response.set(HandCalcKeys.DHBTF_EMM_CRD, (EMM.ToString() ?? ""));
                        // CLEAN_AIR_CR_COMPUTE is written even when it is 0, while the new side
                        // sets CLEAN_AIR_FEE only when the fee applies.
                        response.set(HandCalcKeys.CLEAN_AIR_CR_COMPUTE, (cleanAirFees.ToString() ?? ""));

                        // The credit MTA needs the same code-list match and non-wrecker test as
                        // the new side; the supplement test below then narrows it further.
                        if (StringUtils.equalsIgnoreCaseOr(pendingTransfState, w) && !isWrecker)
                        {
                            // A credit transit surcharge applies for add-with-transfer and delete
                            // supplements, or a combined supplement deleting the vehicle. Equals here
                            // is case-sensitive and throws if the supplement or service type is null.
                            if (
                                (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
                            SupplementServiceTypes.ADD_WITH_TRANSFER))
                                ||
                                (
                                    query.getSupplementType().Equals(SupplementServiceTypes.DELETE_VEHICLE) ||
                                    query.getSupplementType().Equals(SupplementServiceTypes.COMBINED) &&
                                    response.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE)
                                )
                            )
                            {
                                // 25 dollar flat charge

                                double MTA_Cred = 25;
                                response.set(HandCalcKeys.MTA_CRD, MTA_Cred);
                                // A diesel vehicle adds a second flat 25 credit under
                                // MTA_DIESEL_CRD, matching the diesel MTA on the new side.
                                if (vehicle.getFuelType().Equals(FuelTypes.DIESEL))
                                {
                                    double MTA_DieselCred = 25;
                                    response.set(HandCalcKeys.MTA_DIESEL_CRD, MTA_DieselCred);
                                }
                            }

                        }
                    }

                }
            }
        }
        #endregion

        /// <summary>
        /// Twelve four-letter codes; both methods compare the second '~' field from
        /// getFleetPhysicalAddrCounty against this list, ignoring case, to decide whether MTA
        /// applies.
        /// </summary>
        protected string[] w = new string[] { "WEST", "SUFF", "ROCK", "PUTN", "ORAN", "NASS", "DUTC", "BRON", "KING", "NEWY", "QUEE", "RICH" };
    }
}
