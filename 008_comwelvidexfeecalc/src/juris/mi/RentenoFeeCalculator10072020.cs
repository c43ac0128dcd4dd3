/*
 * Computes a vehicle's new and credited registration fees and writes intermediate values, lookup
 * keys and formula strings into the VehicleFeeResponse as hand-calculation entries; the methods
 * return nothing. Both getNewFees and getCreditFees first choose a weight basis. Buses and
 * mobile-home towing vehicles use unladen weight rounded to a hundred and scaled per
 * hundredweight, while all other vehicles use the maximum gross weight of their weight group as
 * the lookup weight. getVehicleType and getCommodityType supply the type and commodity class for
 * each getFeeRate lookup, next to the inherited getFeeType, roundFee and roundPercentageTravel.
 * Each method then rounds the fee, applies the jurisdiction's rounded travel percentage and stores
 * the prorated amount.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.mi
{

    using StringUtils = com.welvidex.feecalc.util.StringUtils;
    using ILog = com.welvidex.feecalc.util.ILog;
    using LogFactory = com.welvidex.feecalc.util.LogFactory;

    /// <summary>
    /// Renteno fee rules that take over from the 01012000 calculator. Buses and mobile-home towing
    /// vehicles are priced per hundredweight of unladen weight. Trucks and wreckers are priced by
    /// the gross weight of their weight group.
    /// </summary>
    public class RentenoFeeCalculator10072020 : RentenoFeeCalculator01012000
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RentenoFeeCalculator10072020));

        /// <summary>
        /// Maps a vehicle to the vehicle-type code used in fee lookups, tested in a fixed order. A
        /// bus stays BS even if it is also flagged as a wrecker or mobile-home towing vehicle, and
        /// a wrecker wins over the mobile-home flag. Every other vehicle is looked up as AA. The
        /// bus test calls case-sensitive Equals on the vehicle's own type, so that type must be
        /// non-null.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                return VehicleTypes.BS;
            }
            else if (vehicle.IsWrecker)
            {
                return VehicleTypes.WR;
            }
            else if (vehicle.IsMobileHomeTotor)
            {
                return VehicleTypes.MT;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        /// <summary>
        /// Chooses the commodity class for fee lookups. Buses (compared ignoring case), wreckers
        /// and mobile-home towing vehicles get A whatever the fleet's class. Only other vehicles
        /// take H, and only from a fleet whose class equals H. Every remaining case falls back to
        /// A. The fleet's class is read only when the first test fails.
        /// </summary>
        public string getCommodityType(FleetBase fleet, VehicleBase vehicle)
        {
            if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.BS) || vehicle.IsWrecker || vehicle.IsMobileHomeTotor)
            {
                return CommadityClasses.A;
            }
            else if (fleet.getCommadityClass().Equals(CommadityClasses.H))
            {
                return CommadityClasses.H;
            }
            else
            {
                return CommadityClasses.A;
            }
        }

        /// <summary>
        /// Computes the new fee obligation. It builds an annual or half-year fee from the weight
        /// basis, adds any service fee, rounds with roundFee and prorates by the jurisdiction's new
        /// travel percentage, writing results only into response under NEW_ keys. Each getFeeRate
        /// call is paired with a response entry whose key string joins the same arguments, so the
        /// recorded key mirrors the lookup actually made.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built from the vehicle and jurisdiction and appended to every log line of this call,
            // so one vehicle's entries can be matched.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);


            double feeRate = 0;
            string supplementType = query.getSupplementType();
            string serviceType = query.getFeeCalcBusinessService();
            bool isNewRegServiceFeeApplicable = false;
            // Stays 0 unless a service fee applies below; when set, it is added to the weight fee
            // in full.
            double weightFeeServiceFee = 0;
            double mileageFeeServiceFee = 0;

            // A service fee applies in four cases, joined by OR since && binds tighter than ||.
            // They are an add-vehicle, new-registrant or NFL supplement with any service; a
            // renewal supplement with an add or amend vehicle service; an error-correction
            // computation with an add-vehicle service; and a combined supplement with an
            // add-vehicle service. All these comparisons ignore case.
            isNewRegServiceFeeApplicable = StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL) || StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, ServiceTypes.ADD_VEHICLE, ServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, ServiceTypes.ADD_VEHICLE) || StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, ServiceTypes.ADD_VEHICLE);

            double newFees;
            double feeRateBeforeRoundMileagePercentage;
            // Buses and mobile-home towing vehicles are priced from unladen weight, and every
            // other vehicle, wreckers included, takes the gross-weight branch. A bus that is also
            // flagged as a wrecker still comes here.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) || vehicle.IsMobileHomeTotor)
            {
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                logger.Debug("unladen weight = " + unladenWeight);

                if (isNewRegServiceFeeApplicable)
                {
                    // Over six months, only the RF service fee is charged, looked up with months
                    // capped at 12. Six months or fewer also charge an SF fee, and both lookups
                    // use the raw month count.
                    if (vehicle.getMonths() > 6)
                    {
                        response.set(HandCalcKeys.NEW_SERVICE_FEE_KEY_8, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + unladenWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);
                        weightFeeServiceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_SERVICE_FEE_8, weightFeeServiceFee + "");
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_SERVICE_FEE_KEY_8, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                        weightFeeServiceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_SERVICE_FEE_8, weightFeeServiceFee + "");
                        response.set(HandCalcKeys.NEW_SERVICE_FEE_KEY_10, jurisdiction.getJurisdiction() + FeeTypes.SF + VehicleTypes.AA + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                        mileageFeeServiceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, VehicleTypes.AA, 0, CarrierTypes.ALL, getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_SERVICE_FEE_10, mileageFeeServiceFee + "");
                        // The two parts stay separate in NEW_SERVICE_FEE_8 and NEW_SERVICE_FEE_10,
                        // while the formula below adds their sum as one figure.
                        weightFeeServiceFee += mileageFeeServiceFee;
                    }
                }

                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + (getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + unladenWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                // The looked-up value is treated as a rate per hundred units of weight, since it
                // is multiplied by the hundredweight count below. Months are capped at 12, so
                // longer terms use the twelve-month rate.
                double feeRateBeforeAdjustments = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, feeRateBeforeAdjustments + "");

                // Dividing by a decimal avoids integer truncation, and the quotient is rounded
                // half away from zero and scaled back by 100. The minus one makes an exact fifty
                // round down: 5050 gives 50.49, so 5000, while 5051 gives 50.50, so 5100, and 5000
                // and 5001 both give 5000. An unladen weight of 0 gives -0.01, which rounds to 0.
                double weightFactorAfterRoundingToNearest100 = (((int) System.Math.Round((unladenWeight - 1)/new decimal(100.0), 0, System.MidpointRounding.AwayFromZero))*100);
                logger.Debug("weightFactorAfterRoundingToNearest100 = " + weightFactorAfterRoundingToNearest100);

                // Six months or fewer charge half the hundredweight fee, but the service fee is
                // added in full either way. Example: factor 5100 and rate 2.0 give 51 * 2.0 = 102,
                // halved to 51, plus the service fee.
                if (vehicle.getMonths() <= 6)
                {
                    // The _KEY entry holds the formula as text with the same numbers, and the
                    // plain entry holds its computed value without the service fee.
                    response.set(HandCalcKeys.NEW_REG_FEE_WITHOUT_SERVICE_FEE_KEY, "(((" + weightFactorAfterRoundingToNearest100 + "/" + 100 + ") *" + feeRateBeforeAdjustments + ") /" + 2 + ")");
                    response.set(HandCalcKeys.NEW_REG_FEE_WITHOUT_SERVICE_FEE, ((weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments/2.0) + "");
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, ((weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments/2.0) + " + " + weightFeeServiceFee);
                    feeRate = ((weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments/2.0) + weightFeeServiceFee;
                }
                else
                {
                    response.set(HandCalcKeys.NEW_REG_FEE_WITHOUT_SERVICE_FEE_KEY, "((" + weightFactorAfterRoundingToNearest100 + "/" + 100 + ") *" + feeRateBeforeAdjustments + ")");
                    response.set(HandCalcKeys.NEW_REG_FEE_WITHOUT_SERVICE_FEE, (weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments + "");
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, (weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments + " + " + weightFeeServiceFee);
                    feeRate = ((weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments) + weightFeeServiceFee;
                }
            }
            else
            {

                //'BEGIN UCR/Truckers Only below

                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // The group's maximum gross weight, not the vehicle's own weight, is the lookup
                // weight for every vehicle in this branch.
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                // In this branch, only a wrecker registered for six months or fewer gets a service
                // fee: one SF lookup by gross weight and raw months. Ordinary trucks and longer
                // wrecker terms keep a service fee of 0.
                if (isNewRegServiceFeeApplicable)
                {
                    if (vehicle.IsWrecker)
                    {
                        if (vehicle.getMonths() <= 6)
                        {
                            response.set(HandCalcKeys.NEW_SERVICE_FEE_KEY_10, jurisdiction.getJurisdiction() + FeeTypes.SF + VehicleTypes.AA + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                            weightFeeServiceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, VehicleTypes.AA, 0, CarrierTypes.ALL, getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                            response.set(HandCalcKeys.NEW_SERVICE_FEE_10, weightFeeServiceFee + "");
                        }
                    }

                }

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + (getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + (vehicle.IsWrecker || vehicle.IsMobileHomeTotor ? vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths() : vehicle.getMonths()) + true));
                // For these vehicles the looked-up value is the fee itself, with no hundredweight
                // scaling. Months are capped at 12 only for wreckers, because mobile-home towing
                // vehicles already took the first branch. Ordinary trucks pass their raw month
                // count, so the rate table must cover it.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.IsWrecker || vehicle.IsMobileHomeTotor ? vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths() : vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");

                // The service fee is added only for a wrecker at six months or fewer, the one case
                // in which it was looked up. NEW_REG_FEE_WITHOUT_SERVICE_FEE receives the rate
                // before any service fee on every path.
                if (vehicle.IsWrecker)
                {
                    if (vehicle.getMonths() <= 6)
                    {
                        response.set(HandCalcKeys.NEW_REG_FEE_WITHOUT_SERVICE_FEE, feeRate + "");
                        response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "+" + weightFeeServiceFee);
                        feeRate += weightFeeServiceFee;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_REG_FEE_WITHOUT_SERVICE_FEE, feeRate + "");
                    }
                }
                else
                {
                    response.set(HandCalcKeys.NEW_REG_FEE_WITHOUT_SERVICE_FEE, feeRate + "");
                }
            }
            //Rounding off fee to the next higher dollar amount for Credit and New fee obligations.
            feeRate = roundFee(feeRate);
            // Recorded after rounding but before the travel percentage is applied.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
            logger.Debug("feeRate = " + feeRate + debugKey);

            //Calculate Mileage percentage for New fee
            double newMileage = jurisdiction.getPercentTravelNew();
            // The raw percentage is stored before roundPercentageTravel changes it.
            // NEW_FEE_COMPUTE then shows the rounded figure actually used.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + newMileage);

            //Round off Mileage percentage for New fee
            newMileage = roundPercentageTravel(newMileage);
            logger.Debug("After rounding Mileage Percentage = " + newMileage);

            //Calculate proportional Fee for New Service Obligation = Fee Rate * Mileage Percentage
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + newMileage + "/" + 100 + ")");
            // The percentage is out of 100, hence the division: a rounded fee of 120 at 37.5 gives
            // 45. This product is not rounded again here, as the NEW_FEE_BEFORE_ROUND key records.
            feeRateBeforeRoundMileagePercentage = feeRate*newMileage/100;

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + feeRateBeforeRoundMileagePercentage);

            newFees = feeRateBeforeRoundMileagePercentage;
            logger.Debug("newFees = " + newFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Computes the credited fee for the old obligation using the same weight bases, fee
        /// lookups, half-year halving, rounding and proration as getNewFees. It writes OLD_ keys
        /// and uses the jurisdiction's old travel percentage. When the vehicle has zero or fewer
        /// months, everything inside the guard is skipped and the credit stays 0.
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

            double feeRate = 0;
            double creditedFees = 0;
            string supplementType = query.getSupplementType();
            string serviceType = query.getFeeCalcBusinessService();
            double weightFeeServiceFee = 0;
            double mileageFeeServiceFee = 0;
            //'If vehicle is active trip, resulting refundMonths may be greater than 0
            if (vehicle.getMonths() > 0)
            {
                // Same split as for new fees: buses, including one flagged as a wrecker, and
                // mobile-home towing vehicles use the unladen-weight branch.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) || vehicle.IsMobileHomeTotor)
                {
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladen weight = " + unladenWeight);

                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + (getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + unladenWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                    // As for new fees, months are capped at 12 for the lookup, and the result is a
                    // per-hundredweight rate.
                    double feeRateBeforeAdjustments = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, feeRateBeforeAdjustments + "");

                    // Same rounding as for new fees: 5050 becomes 5000 and 5051 becomes 5100.
                    double weightFactorAfterRoundingToNearest100 = (((int) System.Math.Round((unladenWeight - 1)/new decimal(100.0), 0, System.MidpointRounding.AwayFromZero))*100);
                    logger.Debug("weightFactorAfterRoundingToNearest100 = " + weightFactorAfterRoundingToNearest100);
                    // Six months or fewer credit half the hundredweight fee, so 51 hundredweight
                    // at 2.0 gives 51 instead of 102.
                    if (vehicle.getMonths() <= 6)
                    {
                        response.set(HandCalcKeys.OLD_REG_FEE_WITHOUT_SERVICE_FEE_KEY, "(((" + weightFactorAfterRoundingToNearest100 + "/" + 100 + ") *" + feeRateBeforeAdjustments + ") /" + 2 + ")");
                        response.set(HandCalcKeys.OLD_REG_FEE_WITHOUT_SERVICE_FEE, (weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments/2.0);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, ((weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments/2.0) + " + " + weightFeeServiceFee);
                        feeRate = ((weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments/2.0) + weightFeeServiceFee;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_REG_FEE_WITHOUT_SERVICE_FEE_KEY, "((" + weightFactorAfterRoundingToNearest100 + "/" + 100 + ") *" + feeRateBeforeAdjustments + ")");
                        response.set(HandCalcKeys.OLD_REG_FEE_WITHOUT_SERVICE_FEE, (weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, (weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments + " + " + weightFeeServiceFee);
                        feeRate = ((weightFactorAfterRoundingToNearest100/100.0)*feeRateBeforeAdjustments) + weightFeeServiceFee;
                    }
                }
                else
                {
                    //'BEGIN UCR/Truckers Only below

                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    // The weight group's maximum gross weight serves directly as the lookup
                    // weight.
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);


                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + (getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + (vehicle.IsWrecker || vehicle.IsMobileHomeTotor ? vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths() : vehicle.getMonths()) + true));
                    // The looked-up rate is used directly as the fee. Only wreckers get months
                    // capped at 12, since mobile-home towing vehicles took the first branch.
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.IsWrecker || vehicle.IsMobileHomeTotor ? vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths() : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");

                    // Each path stores the rate before any service fee under
                    // OLD_REG_FEE_WITHOUT_SERVICE_FEE.
                    if (vehicle.IsWrecker)
                    {
                        if (vehicle.getMonths() <= 6)
                        {
                            response.set(HandCalcKeys.OLD_REG_FEE_WITHOUT_SERVICE_FEE, feeRate);
                            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "+" + weightFeeServiceFee);
                            feeRate += weightFeeServiceFee;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_REG_FEE_WITHOUT_SERVICE_FEE, feeRate + "");
                        }
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_REG_FEE_WITHOUT_SERVICE_FEE, feeRate);
                    }
                }
                //Rounding off fee to the next higher dollar amount for Credit and New fee obligations.
                feeRate = roundFee(feeRate);
                // Recorded after rounding and before the old travel percentage is applied.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugKey);

                //Calculate Mileage percentage for Credited fee
                double oldMileage = jurisdiction.getPercentTravelOld();
                // The raw old percentage is kept before rounding; CREDIT_FEE_COMPUTE then shows
                // the rounded figure used.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + oldMileage);

                //Round off Mileage percentage for Credited fee
                oldMileage = roundPercentageTravel(oldMileage);
                logger.Debug("After rounding Mileage Percentage = " + oldMileage);

                //Calculate proportional Fee for Credited Service Obligation = Fee Rate * Mileage Percentage
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + oldMileage + "/" + 100 + ")");
                // Both inputs are already rounded, so a fee of 80 at 25 percent gives a credit of
                // 20, left unrounded here.
                creditedFees = feeRate*oldMileage/100;
            }

            // Written on both paths, so a vehicle with no months still gets a 0 credit entry,
            // while the OLD_ detail keys are set only when months are positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditedFees);
            logger.Debug("oldFees = " + creditedFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
