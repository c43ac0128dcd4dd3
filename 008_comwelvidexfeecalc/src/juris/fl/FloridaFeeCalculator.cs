/*
 * Computes Florida vehicle fees and applies stored county credit to a fleet vehicle. getNewFees
 * and getCreditFees follow one pattern. They read the weight group's maximum weight and the travel
 * percentage, look up rates through the inherited getFeeRate with a type pair chosen by getFeeType
 * and getVehicleType, then prorate by the percentage. Each intermediate value and formula text is
 * written into the response under HandCalcKeys entries. Vehicles of type BS add an unladen-weight
 * fee to a registration fee, while all other types use a single weight-based rate. The two consume
 * methods read per-county available credit and per-county base fees from the fee driver, cap each
 * county's use at the smaller of the two, and write the result back through the driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.fl
{
    /// <summary>
    /// Holds all Florida behaviour and cannot be instantiated itself; dated subclasses such as
    /// FloridaFeeCalculator01012000 inherit it without overriding anything.
    /// </summary>
    public abstract class FloridaFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// One logger is shared by every instance and subclass, and it is used only for debug
        /// tracing.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(FloridaFeeCalculator));

        /// <summary>
        /// Leaves the request and response unchanged, so this class adds no base jurisdiction fee
        /// here.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds to two decimal places with midpoints going away from zero. The rounding is done
        /// in decimal so that the binary form of the double does not move the midpoint; for
        /// example, 10.125 becomes 10.13 and -10.125 becomes -10.13. Casting NaN, infinity or a
        /// double outside the decimal range throws OverflowException.
        /// </summary>
        public override double roundFee(double r)
        {
            int scale = 2;
            decimal bd = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)bd;
        }

        /// <summary>
        /// Picks the fee type passed to getFeeRate. Any vehicle type other than BS gets CF whatever
        /// the flag says, while BS gets RF for the registration lookup and UR for the weight
        /// lookup. The method throws if vehicle is null.
        /// </summary>
        public string getFeeType(VehicleBase vehicle, bool isRegestration)
        {
            if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                return FeeTypes.CF;
            }
            if (isRegestration)
            {
                return FeeTypes.RF;
            }
            else
            {
                return FeeTypes.UR;
            }
        }

        /// <summary>
        /// Collapses every vehicle type to one of two rate-table types: BS stays BS, and anything
        /// else, including a null type, maps to AA.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        /// <summary>
        /// Credit on deletion is allowed when the configured base jurisdiction equals Florida
        /// ignoring case, or when the foreign-jurisdiction stored-credit setting is on; otherwise
        /// it is refused.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.FLORIDA) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Florida never permits a fleet-to-fleet transfer from this calculator.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return false;
        }

        /// <summary>
        /// No base-jurisdiction credit is granted on a fleet transfer either.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        /// <summary>
        /// Writes the new-vehicle fee breakdown into response and returns nothing, so callers read
        /// the results by key. The maximum registered weight comes from the weight group for the
        /// vehicle's group number in this jurisdiction. The raw travel percentage is stored before
        /// roundPercentageTravel changes it, so the response holds the unrounded input while the
        /// computation uses the rounded one.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugText);

            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            // Non-BS vehicles use one rate, looked up by maximum weight and months and then
            // prorated by travel. Example: a rate of 300 at 45.5 percent gives 300*45.5/100 =
            // 136.5, which is stored both before and after rounding.
            if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                // The key string joins the same arguments, in the same order, that the next
                // getFeeRate call receives, so the response records which lookup produced the
                // rate.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                logger.Debug("feeRate = " + feeRate + debugText);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                double newFees = (feeRate * mileagePercentage) / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                double roundNewFee = roundFee(newFees);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + roundNewFee);

                logger.Debug("newFees = " + newFees + debugText);
                logger.Debug("VehicleFeeResponse = " + response + debugText);
                logger.Debug("EXIT" + debugText);
                return;
            }
            else
            {
                // BS vehicles combine two parts: a registration fee, looked up with the
                // registration fee type and false as the last argument, and a fee driven by
                // unladen weight.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + false);
                double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), false);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + registrationFee);
                // This rounded value prorates the registration fee alone; the unladen-weight part
                // is not part of it.
                double roundNewFee = roundFee((registrationFee * mileagePercentage) / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + roundNewFee);

                logger.Debug("registrationFee = " + registrationFee + debugText);
                int unleadenWeight = vehicle.getUnladenWeight();
                double unleadenWeightFee = 0;
                double unleadenWeightFeeRate = 0;
                // The unladen-weight lookup passes the unladen weight where the maximum weight
                // normally goes, together with the non-registration fee type and true as the last
                // argument.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unleadenWeight + vehicle.getMonths() + true);
                unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unleadenWeight, vehicle.getMonths(), true);
                // The table value is divided by 1000, and the fee then multiplies that rate by the
                // unladen weight over 100. Example: a table value of 20 gives a rate of 0.02, and
                // an unladen weight of 5000 then gives 0.02*5000/100 = 1.
                unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + unleadenWeightFeeRate);
                logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugText);
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                unleadenWeightFee = unleadenWeightFeeRate * unleadenWeight / 100;

                logger.Debug("unleadenWeightFee = " + unleadenWeightFee);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + registrationFee + "+" + unleadenWeightFee + ")*(" + mileagePercentage + "/" + 100 + ")");
                // The total before rounding is the sum of the registration and unladen fees scaled
                // by travel. With a registration fee of 100, an unladen fee of 1 and 50 percent,
                // this gives (100+1)*50/100 = 50.5.
                double newFees = ((registrationFee + unleadenWeightFee) * mileagePercentage) / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                logger.Debug("newFees = " + newFees + debugText);

                logger.Debug("VehicleFeeResponse = " + response + debugText);
                logger.Debug("EXIT" + debugText);
                return;
            }
        }

        /// <summary>
        /// Mirrors getNewFees for the credit on the old vehicle. It uses the old travel percentage
        /// and the OLD and CREDIT hand-calc keys, and it passes creditMonths to every lookup in
        /// place of the vehicle's months.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            int creditMonths = vehicle.getMonths();

            // On a vehicle deletion one month is withheld from the credit, so a vehicle with 12
            // months is credited for 11.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                creditMonths = vehicle.getMonths() - 1;
            }

            // When no months remain, for example a deletion of a vehicle with a single month, no
            // rate is looked up and nothing is written to response.
            if (creditMonths > 0)
            {

                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugText);

                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                // Uses the same two branches as getNewFees: a single weight rate for non-BS
                // vehicles, and a registration fee plus an unladen-weight fee for BS.
                if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + creditMonths + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, creditMonths, true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + feeRate);
                    logger.Debug("feeRate = " + feeRate + debugText);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                    double creditFeeBeforeRound = (feeRate * mileagePercentage) / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFeeBeforeRound);
                    double roundCreditFee = roundFee(creditFeeBeforeRound);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + roundCreditFee);

                    logger.Debug("newFees = " + creditFeeBeforeRound + debugText);
                    logger.Debug("VehicleFeeResponse = " + response + debugText);
                    logger.Debug("EXIT" + debugText);
                    return;
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + creditMonths + false);
                    double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, creditMonths, false);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + registrationFee);
                    // As in getNewFees, this rounded credit covers the registration fee only.
                    double roundCreditFee = roundFee((registrationFee * mileagePercentage) / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + roundCreditFee);
                    logger.Debug("registrationFee = " + registrationFee + debugText);
                    int unleadenWeight = vehicle.getUnladenWeight();
                    double unleadenWeightFee = 0;
                    double unleadenWeightFeeRate = 0;
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unleadenWeight + creditMonths + true);
                    // The rate is divided by 1000 and applied per unladen weight over 100, exactly
                    // as for the new vehicle, but with creditMonths.
                    unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unleadenWeight, creditMonths, true);
                    unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + unleadenWeightFeeRate);
                    logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugText);
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                    logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                    unleadenWeightFee = unleadenWeightFeeRate * unleadenWeight / 100;
                    logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + registrationFee + "+" + unleadenWeightFee + ")*(" + mileagePercentage + "/" + 100 + ")");
                    double creditFeeBeforeRound = ((registrationFee + unleadenWeightFee) * mileagePercentage) / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFeeBeforeRound);
                    logger.Debug("creditFees = " + creditFeeBeforeRound + debugText);

                    logger.Debug("VehicleFeeResponse = " + response + debugText);
                    logger.Debug("EXIT" + debugText);
                    return;
                }
            }
        }

        /// <summary>
        /// Works out how much stored county credit the vehicle's base fees use up and records that
        /// amount through the fee driver. Both maps are keyed by county and fetched for the same
        /// carrier, fleet, registration year and month, supplement and vehicle id, all taken from
        /// the request's query. The supplement type and service type are only logged.
        /// </summary>
        public override void consumeCreditFee(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceTypeFromDriver = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceTypeFromDriver);
            Dictionary<string, decimal> countyConsumedCredit = new Dictionary<string, decimal>();
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

            Dictionary<string, decimal> countyCreditAvailableDistributed = feeDriver.getCountyCreditVehSupDistributed(request.getQuery().getCarrierAccountNumber(),
                    request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(),
                    request.getQuery().getRegMonth(),
                    request.getQuery().getSupplementNumber(),
                    Convert.ToInt32(vehicle.getVehicleId()));

            Dictionary<string, decimal> vehicleFeesDistributed = feeDriver.getBaseVehFeeDistributed(request.getQuery().getCarrierAccountNumber(),
                    request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(),
                    request.getQuery().getRegMonth(),
                    request.getQuery().getSupplementNumber(),
                    Convert.ToInt32(vehicle.getVehicleId()));

            // Only counties that have an available-credit entry are visited. A county present only
            // in the fee map is ignored, and a county missing from the fee map counts as a fee of
            // zero. The keys come from a dictionary, so Add never meets a duplicate.
            foreach (string county in countyCreditAvailableDistributed.Keys)
            {
                decimal consumedCredit = default(decimal);
                decimal creditAvailable = countyCreditAvailableDistributed[county];
                decimal creditFee = vehicleFeesDistributed.ContainsKey(county) ? vehicleFeesDistributed[county] : decimal.Zero;
                // Each county consumes the smaller of its available credit and its fee, and
                // consumes nothing when its credit is zero or negative. Example: credit 50 with
                // fee 30 consumes 30, credit 20 with fee 30 consumes 20, and credit 0 consumes 0.
                if (countyCreditAvailableDistributed[county] > decimal.Zero)
                {
                    consumedCredit = creditFee >= creditAvailable ? creditAvailable : creditFee;
                }

                countyConsumedCredit.Add(county, consumedCredit);

            }

            // The driver is called only when at least one county consumed a positive amount;
            // otherwise nothing is written.
            if (countyConsumedCredit.Any(a => a.Value > decimal.Zero))
            {
                // The summed total is written first, with zero as the last amount, and the
                // per-county breakdown follows. Both writes come from the same
                // countyConsumedCredit map, so they agree.
                decimal totalCreditFeeConsumed = countyConsumedCredit.Values.Sum();
                feeDriver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(),
                       request.getQuery().getFleetNumber(),
                       request.getQuery().getRegYear(),
                       request.getQuery().getRegMonth(),
                       request.getQuery().getSupplementNumber(),
                       Convert.ToInt32(vehicle.getVehicleId()),
                       totalCreditFeeConsumed,
                       decimal.Zero);

                feeDriver.updateVehSuppForExternalCreditDistributed(request.getQuery().getCarrierAccountNumber(),
                       request.getQuery().getFleetNumber(),
                       request.getQuery().getRegYear(),
                       request.getQuery().getRegMonth(),
                       request.getQuery().getSupplementNumber(),
                       Convert.ToInt32(vehicle.getVehicleId()),
                       countyConsumedCredit);
            }
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Performs the same credit consumption as consumeCreditFee, but every driver read and
        /// write uses the error-correction variant and also carries the query's correction uid,
        /// which ties the amounts to that correction.
        /// </summary>
        public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceTypeFromDriver = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceTypeFromDriver);
            Dictionary<string, decimal> countyConsumedCredit = new Dictionary<string, decimal>();
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

            Dictionary<string, decimal> countyCreditAvailableDistributed = feeDriver.getCountyCreditVehSupForErrorCorrectionDistributed(request.getQuery().getCarrierAccountNumber(),
                    request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(),
                    request.getQuery().getRegMonth(),
                    request.getQuery().getSupplementNumber(),
                    Convert.ToInt32(vehicle.getVehicleId()),
                    request.getQuery().getCorUid());

            Dictionary<string, decimal> vehicleFeesDistributed = feeDriver.getBaseVehFeeErrorCorrectionDistributed(request.getQuery().getCarrierAccountNumber(),
                    request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(),
                    request.getQuery().getRegMonth(),
                    request.getQuery().getSupplementNumber(),
                    Convert.ToInt32(vehicle.getVehicleId()),
                    request.getQuery().getCorUid());

            // The per-county rule is identical: each county takes the smaller of its available
            // credit and its fee, takes zero when its credit is not positive, and counties absent
            // from the credit map are skipped.
            foreach (string county in countyCreditAvailableDistributed.Keys)
            {
                decimal consumedCredit = default(decimal);
                decimal creditAvailable = countyCreditAvailableDistributed[county];
                decimal creditFee = vehicleFeesDistributed.ContainsKey(county) ? vehicleFeesDistributed[county] : decimal.Zero;
                if (countyCreditAvailableDistributed[county] > decimal.Zero)
                {
                    consumedCredit = creditFee >= creditAvailable ? creditAvailable : creditFee;
                }

                countyConsumedCredit.Add(county, consumedCredit);

            }

            // No driver update is made unless some county consumed a positive amount.
            if (countyConsumedCredit.Any(a => a.Value > decimal.Zero))
            {
                decimal totalCreditFeeConsumed = countyConsumedCredit.Values.Sum();
                feeDriver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
                        request.getQuery().getFleetNumber(),
                        request.getQuery().getRegYear(),
                        request.getQuery().getRegMonth(),
                        request.getQuery().getSupplementNumber(),
                        Convert.ToInt32(vehicle.getVehicleId()),
                        request.getQuery().getCorUid(),
                        totalCreditFeeConsumed,
                        decimal.Zero);

                feeDriver.updateVehSuppForExternalCreditForErrorCorrectionDistributed(request.getQuery().getCarrierAccountNumber(),
                        request.getQuery().getFleetNumber(),
                        request.getQuery().getRegYear(),
                        request.getQuery().getRegMonth(),
                        request.getQuery().getSupplementNumber(),
                        Convert.ToInt32(vehicle.getVehicleId()),
                        request.getQuery().getCorUid(),
                        countyConsumedCredit);
            }
            logger.Debug("EXIT");
        }
    }
}
