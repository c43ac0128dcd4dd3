/*
 * Computes South Carolina registration fees for a vehicle and records each intermediate value on
 * the response, so a hand calculation can be rebuilt from it. calculateBaseJurisFee turns the
 * supplement and service types into a list of admin fee type keys. It also adds a
 * late-registration tier from the day count in setLateVehRegFee, then resolves the keys to amounts
 * through getAdminFees. getNewFees and getCreditFees follow the same path: look up a weight fee
 * with getFeeRate and scale it by the rounded percent of travel. Non-buses use their registered
 * weight group, while buses use a gross weight derived from unladen weight and seats.
 * getCreditFees also recomputes the month count for South Carolina deletions before the lookup.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

using ILog = com.welvidex.feecalc.util.ILog;
using LogFactory = com.welvidex.feecalc.util.LogFactory;


namespace com.welvidex.feecalc.juris.sc
{
    /// <summary>
    /// Overrides parts of SouthCarolinaFeeCalculator01012000, and the override set here replaces
    /// the base class behaviour for these methods.
    /// </summary>
    public class SouthCarolinaFeeCalculator09012015 : SouthCarolinaFeeCalculator01012000
    {
        /// <summary>
        /// logger
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator09012015));

        /// <summary>
        /// Acts only when the request is flagged as base jurisdiction and its base jurisdiction is
        /// South Carolina, compared without regard to case; for any other request it just logs
        /// entry and exit and leaves the response untouched.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");

            if (request.isBaseJurisdiction() && StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {

                String supType = request.getSupplementType();
                String serviceType = request.getVehicleFee().getServiceType();
                logger.Debug("supplementType = " + supType);
                logger.Debug("serviceType = " + serviceType);
                VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
                // Collects admin fee type keys; several can accumulate, for example a
                // late-registration tier plus PlateTransfer for an add-with-transfer.
                List<String> adminFeeTypes = new List<String>();

                // The outer test matches supType for cab card and name change but serviceType for
                // AME, and the inner test then requires serviceType to match too. For example,
                // supType DUPLICATE_CAB_CARD with serviceType DUPLICATE_PLATE enters this branch,
                // adds nothing, and skips the duplicate plate branch below.
                if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supType) || SupplementServiceTypes.NAME_CHANGE.Equals(supType) || SupplementServiceTypes.AME.Equals(serviceType))
                {
                    if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(serviceType) || SupplementServiceTypes.NAME_CHANGE.Equals(serviceType) || SupplementServiceTypes.AME.Equals(serviceType))
                    {
                        // A vehicle whose admin flag is "Y" is not charged the replacement fee.
                        if (vehicle.getAdmFlag() != "Y")
                        {
                            adminFeeTypes.Add(AdminFeeTypesInFees.ReplaceCabcard);
                        }
                    }
                }
                else if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(supType))
                {
                    if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(serviceType))
                    {
                        if (vehicle.getAdmFlag() != "Y")
                        {
                            adminFeeTypes.Add(AdminFeeTypesInFees.ReplacePlate);
                        }
                    }
                }
                else if (SupplementServiceTypes.VEHICLE_REINSTATEMENT.Equals(supType))
                {
                    // Reinstatement has no admin flag check, so it is added whenever both types
                    // are VEHICLE_REINSTATEMENT.
                    if (SupplementServiceTypes.VEHICLE_REINSTATEMENT.Equals(serviceType))
                    {
                        adminFeeTypes.Add(AdminFeeTypesInFees.OutOfServiceVehicleReinstatement);
                    }
                }


                // Add-type supplements are checked for late registration by counting days from the
                // vehicle purchase date to the new fleet's effective date; setLateVehRegFee adds
                // at most one tier.
                if (SupplementServiceTypes.ADD_VEHICLE.Equals(supType) ||
                    SupplementServiceTypes.NEW_REGISTRANT.Equals(supType) ||
                    SupplementServiceTypes.NFL.Equals(supType) ||
                    SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supType) ||
                    SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
                    setLateVehRegFee(adminFeeTypes, vehicle.getPurchaseDate(), request.getFleetFee().getNewFleet().getEffectiveDate());


                // Added independently of the late tier, so an add-with-transfer can carry both
                // fees.
                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supType))
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.PlateTransfer);
                }


                // Only the element count decides here; with no keys getAdminFees is not called and
                // the response's admin fee map is not set.
                if (adminFeeTypes != null && !adminFeeTypes.Equals("") && adminFeeTypes.Count != 0)
                { // There is atleast an Admin Fee that is generated 
                    // Amounts are looked up for South Carolina at the bill receipt date reduced to
                    // year and month, so fee changes within a month have no effect on the result.
                    Dictionary<String, decimal> adminFeeMap = getAdminFees(adminFeeTypes, Jurisdictions.SOUTH_CAROLINA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                    logger.Debug("AdminFeeMap = " + adminFeeMap);
                    response.setAdminFeeMap(adminFeeMap);
                }
                else
                {
                    logger.Info("No Admin Fee calculated for  SuplementType= " + supType + " ServiceType:" + serviceType);
                }

            }
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Converts to decimal before rounding, so the midpoint rule applies to the decimal value
        /// rather than to the binary double. For example, 2.345 becomes 2.35 (banker's rounding
        /// would give 2.34), and -2.345 becomes -2.35.
        /// </summary>
        public override double roundFee(double r)
        {
            int newScale = 2;
            decimal d1 = System.Decimal.Round((decimal)r, newScale, MidpointRounding.AwayFromZero);

            return (double)d1;
        }


        /// <summary>
        /// Rounds up to a whole unit, so 10.01 gives 11 and -10.5 gives -10.
        /// </summary>
        public double roundToCeiling(double r)
        {
            decimal cd = System.Decimal.Ceiling((decimal)r);
            return System.Convert.ToDouble(cd);
        }


        /// <summary>
        /// Stored credit on delete is allowed when the configured base jurisdiction is South
        /// Carolina (case-insensitive) or when the foreign-jurisdiction stored credit setting is
        /// on.
        /// </summary>
        public override Boolean isCreditAllowedOnDelete()
        {

            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.SOUTH_CAROLINA) || Settings.AllowForeignJurStoredCredit)
            {
                //if BaseJur is SC OR StoredCredit = Y (N by default) then StoredCredit is allowed
                return true;
            }
            return false;
        }



        /// <summary>
        /// Unconditionally permits fleet-to-fleet transfer for this calculator.
        /// </summary>
        public override Boolean isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Unconditionally grants base-jurisdiction credit on fleet transfer.
        /// </summary>
        public override Boolean isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }


        /// <summary>
        /// Writes each step of the new-fee computation under the NEW_* hand calculation keys; the
        /// final value is stored unrounded as NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double mileageRateTemp = jurisdiction.getPercentTravelNew();


            // The raw percent is recorded before rounding, but the rounded value is the one used
            // in the fee and in the NEW_FEE_COMPUTE text.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (mileageRateTemp.ToString()));


            mileageRateTemp = roundPercentageTravel(mileageRateTemp);

            logger.Debug("After rounding Mileage Percentage = " + mileageRateTemp);

            // Non-buses are priced with fee type CF and vehicle type AA by maximum registered
            // weight; buses use GF and BS by computed gross weight.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {//not buses

                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, (maximumRegisteredWeight.ToString()));

                logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                // The key text joins the same arguments passed to getFeeRate below; the bool is
                // appended as "True". Keep both in step when changing the lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction()
                    + FeeTypes.CF + VehicleTypes.AA + ("" + 0) + CarrierTypes.ALL + CommadityClasses.A
                    + ("" + 0) + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                    + vehicle.getMonths() + ("" + true)));

                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA,
                        0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, ("" + weightFee));

                logger.Debug("weightFee = " + weightFee + debugKey);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, (weightFee + "*" + mileageRateTemp + "/" + 100));

                // Percent travel is stored as a percentage, so a weight fee of 1200 at 25 percent
                // gives 1200 * 0.25 = 300.
                double newFee = weightFee * (mileageRateTemp / 100); //fix dmvt13722

                //added for  DMVT#13710
                //  2nd half fee
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA)
                    && vehicle.getSecondHalfFlag().Equals("Y"))
                {
                    // The second-half key gets the same unrounded value, and only when the base
                    // jurisdiction is South Carolina and the vehicle's second half flag is exactly
                    // "Y".
                    response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, (newFee + ""));
                }

                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, ("" + newFee));


                logger.Debug("newFees = " + newFee + debugKey);

                logger.Debug("VehicleFeeResponse = " + response + debugKey);

                logger.Debug("EXIT" + debugKey);

            }
            else
            {
                //buses
                int unladenWeight = vehicle.getUnladenWeight();
                // Buses have no weight group lookup; their weight is built from unladen weight and
                // seat count.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, ("" + unladenWeight));

                logger.Debug("unladenWeight = " + unladenWeight);

                int noOfSeat = vehicle.getSeats();

                logger.Debug("noOfSeat = " + noOfSeat);

                // Each seat is counted as 150, so 20000 unladen with 40 seats gives 20000 + 6000 =
                // 26000.
                int grossWeight = unladenWeight + noOfSeat * 150;

                // Records the formula text rather than the sum; the sum appears only in the weight
                // fee key.
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, (unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")"));

                logger.Debug("grossWeight = " + grossWeight);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction()
                    + FeeTypes.GF + VehicleTypes.BS + ("" + 0) + CarrierTypes.ALL + CommadityClasses.A
                    + ("" + 0) + vehicle.getFeeComputationDate() + grossWeight
                    + vehicle.getMonths() + ("" + true)));

                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS,
                        0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), grossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, ("" + weightFee));

                logger.Debug("weightFee = " + weightFee + debugKey);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, ("(" + weightFee + "*" + mileageRateTemp + "/" + 100));

                // Same scaling as the non-bus branch, applied to the bus weight fee.
                double newFee = weightFee * (mileageRateTemp / 100); //fix dmvt13722

                //added for  DMVT#13710
                //  2nd half fee
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA)
                    && vehicle.getSecondHalfFlag().Equals("Y"))
                {
                    response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, (newFee + ""));
                }

                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, ("" + newFee));

                logger.Debug("newFees = " + newFee + debugKey);

                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);

            }


        }


        /// <summary>
        /// Mirrors getNewFees for the credit side, writing OLD_* and CREDIT_* keys; it does nothing
        /// at all when the vehicle has no months.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);



            if (vehicle.getMonths() > 0)
            {
                int months = 0;
                // Starts from the vehicle's own months; this value is replaced only for a South
                // Carolina base with a DEV supplement, or a CMB supplement whose business service
                // is delete vehicle.
                months = vehicle.getMonths();
                DateTime periodStartDate, periodEndDate;
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
                {
                    if (query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE)))
                    {
                        // Working from the first of the expiry month, adding a month and stepping
                        // back a day gives the last day of the expiry month.
                        DateTime yearEndDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
                        yearEndDate = yearEndDate.AddMonths(1);
                        periodEndDate = yearEndDate.AddDays(-1);

                        // Second half begins at the end of the sixth month before expiry, e.g.
                        // expiry June gives end June 30 and start December 31 of the year before.
                        periodStartDate = yearEndDate.AddMonths(-6).AddDays(-1);
                        // Repeats the enclosing supplement test, so only the payment type check
                        // matters here; with no payment type the full remaining period is counted.
                        if ((query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))) && vehicle.getPaymentType() != null)
                        {
                            // A half-payment ("H") vehicle deleted on or before the second-half
                            // start is credited only up to that start. For example, with a June
                            // expiry, a September deletion gives 12 - 9 = 3 months, whereas
                            // without the half payment it would be 12 + (6 - 9) = 9 months to
                            // June.
                            if (vehicle.getPaymentType().Equals("H") && vehicle.getDeletionDate().CompareTo(periodStartDate) <= 0)
                            {
                                // Only year and month enter the difference; the day of the
                                // deletion is ignored.
                                months = (periodStartDate.Year - vehicle.getDeletionDate().Year) * 12 + (periodStartDate.Month - vehicle.getDeletionDate().Month);
                            }
                            else
                            {

                                months = (periodEndDate.Year - vehicle.getDeletionDate().Year) * 12 + (periodEndDate.Month - vehicle.getDeletionDate().Month);
                            }
                        }
                        else
                        {
                            months = (periodEndDate.Year - vehicle.getDeletionDate().Year) * 12 + (periodEndDate.Month - vehicle.getDeletionDate().Month);
                        }
                    }

                }
                // Credit uses the old percent of travel, recorded raw and then rounded the same
                // way as for new fees.
                double mileageRateTemp = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (mileageRateTemp + ""));

                mileageRateTemp = roundPercentageTravel(mileageRateTemp);

                logger.Debug("After rounding Mileage Percentage = " + mileageRateTemp);

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {//not buses

                    int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                                jurisdiction.getJurisdiction());

                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, (maximumRegisteredWeight.ToString()));

                    logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction()
                        + FeeTypes.CF + VehicleTypes.AA + ("" + 0) + CarrierTypes.ALL + CommadityClasses.A
                        + ("" + 0) + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                        + months + ("" + true)));

                    // Passes the recomputed months rather than vehicle.getMonths(), so the credit
                    // rate reflects the remaining period; the key above uses the same months.
                    double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA,
                            0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, ("" + weightFee));

                    logger.Debug("weightFee = " + weightFee + debugKey);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (weightFee + "*" + mileageRateTemp + "/" + 100));

                    // For example, a 900 weight fee at 50 percent gives a credit of 450, left
                    // unrounded.
                    double oldFee = weightFee * (mileageRateTemp / 100);

                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFee + ""));

                    logger.Debug("oldFees = " + oldFee + debugKey);

                    logger.Debug("VehicleFeeResponse = " + response + debugKey);

                    logger.Debug("EXIT" + debugKey);

                }
                else
                {//buses
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, ("" + unladenWeight));

                    logger.Debug("unladenWeight = " + unladenWeight);

                    int noOfSeat = vehicle.getSeats();

                    logger.Debug("noOfSeat = " + noOfSeat);

                    // Same 150-per-seat gross weight as in getNewFees.
                    int grossWeight = unladenWeight + noOfSeat * 150;

                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, (unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")"));

                    logger.Debug("grossWeight = " + grossWeight);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction()
                        + FeeTypes.GF + VehicleTypes.BS + ("" + 0) + CarrierTypes.ALL + CommadityClasses.A
                        + ("" + 0) + vehicle.getFeeComputationDate() + grossWeight
                        + months + ("" + true)));

                    double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS,
                            0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), grossWeight, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, ("" + weightFee));

                    logger.Debug("weightFee = " + weightFee + debugKey);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, ("(" + weightFee + "*" + mileageRateTemp + "/" + 100));

                    double oldFee = weightFee * (mileageRateTemp / 100);

                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFee + ""));

                    logger.Debug("oldFees = " + oldFee + debugKey);

                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);

                }
            }


        }



        /// <summary>
        /// Picks at most one late-vehicle-registration tier from whole days between purchase and
        /// supplement effective date. Examples: 45–60 days, 61–75 days, 76–135 days (135 falls
        /// here) and over 135 days each get a tier. Fewer than 45 days, or a purchase after the
        /// effective date, adds nothing.
        /// </summary>
        public virtual void setLateVehRegFee(List<String> adminFeeTypes, DateTime purchaseDate, DateTime suppEffDate)
        {
            // TimeSpan.Days drops partial days, so 44 days and 23 hours counts as 44 and adds no
            // fee.
            int dates = (suppEffDate - purchaseDate).Days;

            if (dates > 135)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateVehRegOver135);
            }
            else if (dates >= 76)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg76_135);
            }
            else if (dates >= 61)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg61_75);
            }
            else if (dates >= 45)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg45_60);
            }

        }

        /// <summary>
        /// Picks at most one late-renewal tier from the invoice date's day count after the renewal
        /// effective date: 1–14, 15–30, 31–90, over 90; zero or negative counts add nothing.
        /// </summary>
        public virtual void setLateRenRegFee(List<String> adminFeeTypes, DateTime renEffDate, DateTime invDate)
        {
            // The +1 counts both ends, so an invoice on the effective date counts as day 1, and an
            // invoice 30 days later counts as 31 (the 31–90 tier).
            int dates = (invDate - renEffDate).Days + 1;

            if (dates > 90)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateRenRegOver90);
            }
            else if (dates >= 31)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateRenReg31_90);
            }
            else if (dates >= 15)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateRenReg15_30);
            }
            else if (dates >= 1)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateRenReg14);
            }
        }
    }
}
