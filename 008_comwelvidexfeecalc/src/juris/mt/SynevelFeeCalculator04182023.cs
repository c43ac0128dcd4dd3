/*
 * Computes, for one vehicle, the prorated new fees and the credit for its old registration, and
 * writes every intermediate rate, lookup key, formula and rounded amount into the
 * VehicleFeeResponse as strings. Both methods first settle a maximum registered weight. It comes
 * from the vehicle's TonRating when the jurisdiction matches the query's base jurisdiction, and
 * from the weight group otherwise. They then fetch registration, age and weight rates through
 * getFeeRate, with years buckets from getyrs, multiply each rate by the rounded percent of travel
 * over 100 and pass it through roundFee before summing. getCreditFees reads the new electric and
 * hybrid rates back out of the response, so those entries must already be stored there for an
 * electric or hybrid credit to appear.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using static com.welvidex.feecalc.constants.HandCalcKeys;
using static com.welvidex.feecalc.constants.SupplementServiceTypes;
using static com.welvidex.feecalc.util.StringUtils;

namespace com.welvidex.feecalc.juris.mt
{
    /// <summary>
    /// Synevel fees from 2023-04-18 on. New fees are built from registration, age and weight rates
    /// prorated by percent of travel. Credits also include electric or hybrid rates and depend on
    /// months remaining and the supplement type.
    /// </summary>
    public class SynevelFeeCalculator04182023 : SynevelFeeCalculator01012018
    {
        /// <summary>
        /// Shared by both methods for entry, input, intermediate and exit debug lines, each
        /// suffixed with the key that debugKey builds from the vehicle and jurisdiction.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SynevelFeeCalculator04182023));

        /// <summary>
        /// Fills the NEW_* entries of the response and stores the sum of the prorated weight, age
        /// and registration fees under NEW_FEE_BEFORE_ROUND; nothing is returned. Fee months come
        /// from vehicle.getMonths(), and years in service run from the model year to the fleet
        /// effective date. The age fee stays 0 when the weight falls between 1000 and 2000
        /// inclusive.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            int maximumRegisteredWeight = 0;

            //MDT update to mirror MVD - If origin (base) juris is equal to MT and TonRating on vehicle is 
            //not blank or null, and TonRating is not "TNRO", maximumRegisteredWeight set to corresponding TonRating 
            //from SPCRATE
            if (equalsIgnoreCase(jurisdiction.getJurisdiction(), query.getBaseJurisdiction()) &&
                vehicle.TonRating != null && !isEmpty(vehicle.TonRating) && !equalsIgnoreCase(vehicle.TonRating, "TNRO"))
            {
                // Any TonRating other than TNR12 or TNR34 maps to 2000, so this branch always
                // yields 1000, 1500 or 2000. All three values fall inside the light band tested
                // further down, so a vehicle weighed this way never gets an age fee.
                if (equalsIgnoreCase(vehicle.TonRating, "TNR12"))
                {
                    maximumRegisteredWeight = 1000;
                }
                else if (equalsIgnoreCase(vehicle.TonRating, "TNR34"))
                {
                    maximumRegisteredWeight = 1500;
                }
                else
                {
                    maximumRegisteredWeight = 2000;
                }
            }
            else
            {
                // Taken when the jurisdiction differs from the base jurisdiction, or when
                // TonRating is null, empty or TNRO (all compared ignoring case); the weight group
                // number is resolved for this jurisdiction.
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            }

            // This whole-number weight is the one that every later rate lookup and band test uses.
            response.set(NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The unrounded percent goes to the response, but the fee formulas below use only the
            // value returned by roundPercentageTravel.
            response.set(NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            // Years in service are computed here for the response, again for the log and a third
            // time for the surcharge test; all three calls use the same model year and fleet
            // effective date, so they agree.
            response.set(NEW_VEHICLE_YEARS_IN_SERVICE, getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()) + "");
            logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()));

            double weightFee = 0;
            double ageFee = 0;
            double registrationFee = 0;
            double yearsInService = 0;
            double factoryPrice = 0;

            factoryPrice = vehicle.getFactoryPrice();

            // The key is the getFeeRate argument list below concatenated in the same order, so it
            // shows which rate row was requested; a change to either call must be mirrored in the
            // other to keep them matching.
            response.set(NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                        + getFeeType(true, false) + getVehicleType(vehicle)
                        + 0 + getCareerType(fleet) + CommadityClasses.A
                        + getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new")
                        + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
            // The registration lookup passes 0 in the weight position, the reg years bucket from
            // getyrs with the new type, and the vehicle's own month count.
            registrationFee = this.getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(true, false),
                        getVehicleType(vehicle), 0, getCareerType(fleet),
                        CommadityClasses.A,
                        getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new"),
                        vehicle.getFeeComputationDate(),
                        0, vehicle.getMonths(), true);
            yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            // Adds 825 to the rate before proration only when all three tests hold: weight at most
            // 2000, at most 10 years in service and factory price above 150000. Example: rate 50,
            // weight 1500, 8 years and price 160000 give 875; at 11 years it stays 50.
            if (!(maximumRegisteredWeight > 2000))
            {
                if (yearsInService <= 10)
                {
                    if (factoryPrice > 150000)
                    {
                        registrationFee = registrationFee + 825;
                    }
                }
            }
            // Recorded value is the rate including any surcharge, before proration.
            response.set(NEW_VEHICLE_REGISTRATION_FEE, registrationFee + "");
            logger.Debug("registrationFee feeRate = " + registrationFee + debugKey);
            response.set(NEW_VEHICLE_REGISTRATION_COMPUTE, registrationFee + "*(" + mileagePercentage + "/" + 100 + ")");
            // Proration example: rate 875 at 40 percent gives 875*40/100 = 350, and roundFee then
            // produces the stored amount.
            registrationFee = registrationFee * mileagePercentage / 100;
            registrationFee = roundFee(registrationFee);
            bool litesetflag = false;

            // True for weights from 1000 to 2000 inclusive, and those vehicles are charged no age
            // fee. Weights under 1000 are not flagged, so they do get an age fee even though they
            // are still reported as light below.
            litesetflag = maximumRegisteredWeight >= 1000 && !(maximumRegisteredWeight > 2000);
            // The prorated registration fee goes under the light key for weights up to 2000 and
            // under the regular after-round key above 2000, never under both.
            if (!(maximumRegisteredWeight > 2000))
            {
                response.set(NEW_VEHICLE_LIGHT_FEE_M, registrationFee + "");
            }
            else
            {
                response.set(NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFee + "");
            }

            // The age fee is looked up only for weights under 1000 or above 2000; otherwise ageFee
            // stays 0 and adds nothing to the total.
            if (!litesetflag)
            {
                response.set(NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(false, true)
                            + getVehicleType(vehicle) + 0
                            + getCareerType(fleet) + CommadityClasses.A
                            + getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new")
                            + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                // Unlike the registration lookup, this one passes the maximum registered weight in
                // the weight position and asks getyrs for the age bucket.
                ageFee = this.getFeeRate(
                            jurisdiction.getJurisdiction(),
                            getFeeType(false, true), getVehicleType(vehicle),
                            0, getCareerType(fleet), CommadityClasses.A,
                            getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new"),
                            vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(NEW_VEHICLE_AGE_FEE, ageFee + "");
                logger.Debug("ageFee feeRate = " + ageFee + debugKey);
                response.set(NEW_VEHICLE_AGE_COMPUTE, ageFee + "*(" + mileagePercentage + "/" + 100 + ")");
                ageFee = ageFee * mileagePercentage / 100;
                ageFee = roundFee(ageFee);
                response.set(NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");
            }
            // The weight fee is computed for every vehicle, with 0 in the years position, the
            // maximum registered weight and the vehicle months.
            response.set(NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                        + getFeeType(false, false)
                        + getVehicleType(vehicle) + 0 + getCareerType(fleet)
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                        + vehicle.getMonths() + true);
            weightFee = this.getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(false, false), getVehicleType(vehicle), 0,
                        getCareerType(fleet), CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
            logger.Debug("weightFee fee rate = " + weightFee + debugKey);
            response.set(NEW_VEHICLE_WEIGHT_FEE_COMPUTE, weightFee + "*(" + mileagePercentage + "/" + 100 + ")");
            // Same proration as the other parts: rate times rounded percent over 100, then
            // roundFee.
            weightFee = weightFee * mileagePercentage / 100;
            weightFee = roundFee(weightFee);
            response.set(NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");
            // Each part was rounded on its own before this sum, and the total itself is stored
            // unrounded.
            double newFees = weightFee + ageFee + registrationFee;
            response.set(NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Fills the OLD_* entries and stores the credit under CREDIT_FEE_BEFORE_ROUND as the sum
        /// of prorated weight, age, registration, electric and hybrid amounts. Months come from the
        /// fleet expiry when the service type is a delete, and from the vehicle otherwise. When
        /// there is no positive month count, the credit is 0 and none of the other old entries are
        /// written. The old percent of travel is used instead of the new one.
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
            // Stays 0 when monthsRemaining is not positive, and is still written at the end.
            double oldFees = 0;
            int monthsRemaining = 0;
            //FEEBASIS-6511 Change 2 - get months remaining for deletes as well
            if (equalsIgnoreCaseOr(response.getServiceType(), DELETE_VEHICLE))
            {
                // Counts whole months from the fee computation date to the fleet expiry by turning
                // both into year*12+month. Example: expiry in month 6 and computation in month 2
                // of the same year give 4; computing in the expiry month gives 0 and therefore no
                // credit.
                monthsRemaining = fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth() - (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);
            }
            else
            {
                // Any other service type uses the vehicle's stored month count directly.
                monthsRemaining = vehicle.getMonths();
            }
            // Zero or negative months, such as a computation date past the expiry, skip the whole
            // calculation.
            if (monthsRemaining > 0)
            {
                int maximumRegisteredWeight = 0;
                // The supplement type decides below which credit parts apply. It is compared with
                // case-sensitive Equals, unlike the case-insensitive helpers used elsewhere in
                // this method.
                string supplementType = query.getSupplementType();

                //MDT update to mirror MVD - If origin (base) juris is equal to MT and TonRating on vehicle is 
                //not blank or null, and TonRating is not "TNRO", maximumRegisteredWeight set to corresponding TonRating 
                //from SPCRATE
                if (equalsIgnoreCase(jurisdiction.getJurisdiction(), query.getBaseJurisdiction()) &&
                    vehicle.TonRating != null && !isEmpty(vehicle.TonRating) && !equalsIgnoreCase(vehicle.TonRating, "TNRO"))
                {
                    // Same TonRating mapping as in getNewFees, so the new and old calculations
                    // reach the same weight from the same inputs.
                    if (equalsIgnoreCase(vehicle.TonRating, "TNR12"))
                    {
                        maximumRegisteredWeight = 1000;
                    }
                    else if (equalsIgnoreCase(vehicle.TonRating, "TNR34"))
                    {
                        maximumRegisteredWeight = 1500;
                    }
                    else
                    {
                        maximumRegisteredWeight = 2000;
                    }
                }
                else
                {
                    maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }

                response.set(OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                // The old percent of travel is recorded raw and then rounded, and the rounded
                // value prorates every credit part.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                // Years in service reported here run to the vehicle's fee computation date, while
                // getNewFees measures them to the fleet effective date.
                response.set(OLD_VEHICLE_YEARS_IN_SERVICE, getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()) + "");
                logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()));

                // Every part starts at 0, so any part that a branch skips drops out of the final
                // sum.
                double electricFee = 0;
                double electricHybridFee = 0;
                double weightFee = 0;
                double ageFee = 0;
                double registrationFee = 0;
                double yearsInService = 0;
                double factoryPrice = 0;

                double electricFeeRate = 0;
                double electricHybridFeeRate = 0;

                factoryPrice = vehicle.getFactoryPrice();
                //subtracting combined transfer fee is handled by delete before combined so no other transfers require this logic
                bool combinedDeleteUsingPlateTransferBizService = (equalsIgnoreCaseOr(query.getSupplementType(), COMBINED) && equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER));
                // Registration, age and electric or hybrid credits are skipped for
                // ADD_WITH_TRANSFER, for DELETE_VEHICLE and for a combined supplement run through
                // the plate transfer business service; in those cases only the weight fee is
                // credited.
                if (!ADD_WITH_TRANSFER.Equals(supplementType) && !DELETE_VEHICLE.Equals(supplementType)
                        && !combinedDeleteUsingPlateTransferBizService)
                {
                    // The key mirrors the getFeeRate call below, with the credit years bucket and
                    // monthsRemaining in the months position.
                    response.set(OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                                + getFeeType(true, false)
                                + getVehicleType(vehicle) + 0 + getCareerType(fleet)
                                + CommadityClasses.A
                                + getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit")
                                + vehicle.getFeeComputationDate() + 0 + monthsRemaining + true);
                    //Changed maximumRegisteredWeight to monthsRemaining per FEEBASIS-6511 Change 3
                    registrationFee = this.getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(true, false), getVehicleType(vehicle), 0,
                                getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet,
                                        "reg", maximumRegisteredWeight, "credit"),
                                vehicle.getFeeComputationDate(), 0, monthsRemaining, true);
                    // The surcharge test measures years in service to the fleet effective date and
                    // adds the same 825 as getNewFees when weight is at most 2000, years are at
                    // most 10 and factory price is above 150000.
                    yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                    if (!(maximumRegisteredWeight > 2000))
                    {
                        if (yearsInService <= 10)
                        {
                            if (factoryPrice > 150000)
                            {
                                registrationFee = registrationFee + 825;
                            }
                        }
                    }
                    response.set(OLD_VEHICLE_REGISTRATION_FEE, registrationFee + "");
                    logger.Debug("registrationFee feeRate = " + registrationFee + debugKey);
                    response.set(OLD_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "*(" + mileagePercentage + "/" + 100 + ")");
                    // Prorated with the old percent and rounded, the same way as the new
                    // registration fee.
                    registrationFee = registrationFee * mileagePercentage / 100;
                    registrationFee = roundFee(registrationFee);
                    bool litesetflag = false;

                    // Same light band as in getNewFees: weights from 1000 to 2000 inclusive get no
                    // age credit.
                    litesetflag = maximumRegisteredWeight >= 1000 && !(maximumRegisteredWeight > 2000);
                    // The light credit key is used up to 2000 and the regular after-round key
                    // above it.
                    if (!(maximumRegisteredWeight > 2000))
                    {
                        response.set(VEHICLE_LIGHT_CREDIT_M, registrationFee + "");
                    }
                    else
                    {
                        response.set(OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFee + "");
                    }

                    if (!litesetflag)
                    {
                        response.set(OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction()
                                    + getFeeType(false, true) + getVehicleType(vehicle) + 0
                                    + getCareerType(fleet) + CommadityClasses.A
                                    + getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit")
                                    + vehicle.getFeeComputationDate() + maximumRegisteredWeight + monthsRemaining + true);
                        //Changed maximumRegisteredWeight to monthsRemaining per FEEBASIS-6511 Change 3
                        ageFee = this.getFeeRate(jurisdiction.getJurisdiction(),
                                    getFeeType(false, true), getVehicleType(vehicle), 0,
                                    getCareerType(fleet), CommadityClasses.A,
                                    getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit"),
                                    vehicle.getFeeComputationDate(), maximumRegisteredWeight, monthsRemaining, true);
                        response.set(OLD_VEHICLE_AGE_FEE, ageFee + "");
                        logger.Debug("ageFee feerate = " + ageFee + debugKey);
                        response.set(OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + "*(" + mileagePercentage + "/" + 100 + ")");
                        ageFee = ageFee * mileagePercentage / 100;
                        ageFee = roundFee(ageFee);
                        response.set(OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");
                    }

                    // FLEET_TRANSFER skips the electric and hybrid credits, leaving both amounts
                    // at 0 and the old electric and hybrid rate entries unset.
                    if (!FLEET_TRANSFER.Equals(supplementType))
                    {
                        double newElectricFeeRate = 0;
                        double newHybridFeeRate = 0;
                        double newFeeRate = 0;

                        // These rates are read back from the response, so they must be stored
                        // there before this method runs; an absent or empty string leaves the rate
                        // at 0.
                        string sNewElectricFeeRate = response.get(NEW_ELECTRIC_FEE_RATE);
                        string sNewHybridFeeRate = response.get(NEW_HYBRID_FEE_RATE);
                        //Set up our controlling rates for the E/H calc
                        if (isNotEmpty(sNewElectricFeeRate))
                        {
                            newElectricFeeRate = Convert.ToDouble(sNewElectricFeeRate);
                            newFeeRate = newElectricFeeRate;
                        }
                        if (isNotEmpty(sNewHybridFeeRate))
                        {
                            // When both rates are present the hybrid rate becomes the controlling
                            // rate, because it is assigned last.
                            newHybridFeeRate = Convert.ToDouble(sNewHybridFeeRate);
                            newFeeRate = newHybridFeeRate;
                        }
                        // Without a positive controlling rate the whole electric and hybrid block
                        // is skipped, including the zeroing of the old rates for regular vehicles.
                        if (newFeeRate > 0)
                        {
                            if (equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                            {
                                // The electric lookup uses fee type EF and the unladen weight
                                // instead of the registered weight, with months capped at 12: 18
                                // remaining months become 12, while 7 stay 7.
                                response.set(OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                                            + FeeTypes.EF
                                            + getVehicleType(vehicle) + 0 + getCareerType(fleet)
                                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                                            + (monthsRemaining > 12 ? 12 : monthsRemaining) + true);
                                //Changed maximumRegisteredWeight to monthsRemaining per FEEBASIS-6511 Change 3
                                electricFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, getVehicleType(vehicle),
                                0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), monthsRemaining > 12 ? 12 : monthsRemaining, true);

                                //FEEBASIS-3468 Limit the magnitude of the E/H reduction 
                                //to roughly the same as what the full fee* rates would
                                //amount to provided that the E/H rate was lower 
                                if (electricFeeRate > newFeeRate)
                                {
                                    // Caps the old electric rate at the controlling new rate: a
                                    // looked-up 150 against a new rate of 100 becomes 100, and a
                                    // looked-up 80 stays 80.
                                    electricFeeRate = newFeeRate;
                                }

                                response.set(OLD_ELECTRIC_FEE_RATE, electricFeeRate + "");
                                //Set the other rate to 0 since it won't be used here
                                response.set(OLD_HYBRID_FEE_RATE, 0 + "");

                                logger.Debug("electricFee = " + electricFeeRate + debugKey);
                                response.set(OLD_ELECTRIC_FEE_COMPUTE, electricFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                                // The capped rate is prorated and rounded like the other parts,
                                // and the result is added to the credit.
                                electricFee = electricFeeRate * mileagePercentage / 100;
                                electricFee = roundFee(electricFee);
                                response.set(OLD_ELECTRIC_FEE_AFTER_ROUND, electricFee + "");

                            }
                            if (equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                            {
                                // The hybrid path mirrors the electric one, using fee type HF,
                                // unladen weight and months capped at 12, and covers both hybrid
                                // fuel types.
                                response.set(OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                                            + FeeTypes.HF
                                            + getVehicleType(vehicle) + 0 + getCareerType(fleet)
                                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                                            + (monthsRemaining > 12 ? 12 : monthsRemaining) + true);

                                //Changed maximumRegisteredWeight to monthsRemaining per FEEBASIS-6511 Change 3
                                electricHybridFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, getVehicleType(vehicle),
                                0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), monthsRemaining > 12 ? 12 : monthsRemaining, true);

                                //FEEBASIS-3468 Limit the magnitude of the E/H reduction 
                                //to roughly the same as what the full fee* rates would
                                //amount to provided that the E/H rate was lower 
                                if (electricHybridFeeRate > newFeeRate)
                                {
                                    // Same cap as for electric: the old hybrid rate never exceeds
                                    // the controlling new rate.
                                    electricHybridFeeRate = newFeeRate;
                                }

                                response.set(OLD_HYBRID_FEE_RATE, electricHybridFeeRate + "");
                                //Set the other rate to 0 since it won't be used here
                                response.set(OLD_ELECTRIC_FEE_RATE, 0 + "");

                                logger.Debug("electricHybridFee = " + electricHybridFeeRate + debugKey);
                                response.set(OLD_HYBRID_FEE_COMPUTE, electricHybridFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                                // Prorated and rounded, then added to the credit as
                                // electricHybridFee.
                                electricHybridFee = electricHybridFeeRate * mileagePercentage / 100;
                                electricHybridFee = roundFee(electricHybridFee);
                                response.set(OLD_HYBRID_FEE_AFTER_ROUND, electricHybridFee + "");
                            }
                            //Regular vehicle case
                            //Setting 0 on e and h rates simplifies subsequent calcs
                            if (!equalsIgnoreCaseOr(vehicle.getFuelType(),
                                    FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.HYBRID_ELECTRIC_GASOLINE,
                                    FuelTypes.ELECTRIC))
                            {
                                // For any other fuel type both old rate entries are set to 0
                                // rather than left unset.
                                response.set(OLD_HYBRID_FEE_RATE, 0 + "");
                                response.set(OLD_ELECTRIC_FEE_RATE, 0 + "");
                            }
                        }
                    }
                }
                //Changed maximumRegisteredWeight to monthsRemaining per FEEBASIS-6511 Change 3
                response.set(OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getFeeType(false, false) + getVehicleType(vehicle) + 0
                            + getCareerType(fleet) + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                            + monthsRemaining + true);
                // The weight credit is computed for every supplement type once months are
                // positive. It uses the registered weight and the uncapped monthsRemaining, so 18
                // months stay 18 here.
                weightFee = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, false),
                            getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, monthsRemaining, true);
                response.set(OLD_VEHICLE_WEIGHT_FEE, weightFee + "");
                logger.Debug("weightFee = " + weightFee + debugKey);
                response.set(OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + mileagePercentage + "/" + 100 + ")");
                weightFee = weightFee * mileagePercentage / 100;
                weightFee = roundFee(weightFee);
                response.set(OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");
                // The formula string lists the five rounded parts in the order they are summed,
                // and skipped parts appear as 0.
                response.set(CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + "+" + registrationFee + "+" + electricFee + "+" + electricHybridFee + ")");
                oldFees = weightFee + ageFee + registrationFee + electricFee + electricHybridFee;
            }
            // Written even when no credit was computed, in which case it is 0.
            response.set(CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
