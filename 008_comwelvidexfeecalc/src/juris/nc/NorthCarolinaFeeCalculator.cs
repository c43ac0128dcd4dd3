/*
 * Computes North Carolina fees and credits for a vehicle as a percentage of a rate-table fee, and
 * records each intermediate figure in the response under hand-calculation keys. getNewFees and
 * getCreditFees follow the same path: they round the jurisdiction's travel percentage, pick a
 * weight (unladen weight for BS vehicles, the weight-group maximum for others), look up a rate
 * with getFeeRate and scale it by the percentage. getFeeType and getVehicleType supply the type
 * codes for that lookup and for its displayed key. roundLogic and creditRoundLogic turn the raw
 * amounts into final ones: terms over 11 months stay exact, shorter terms round to whole units,
 * and any positive amount of 0.99 or less is lifted to 1. Subclasses can override single steps.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.nc
{
    public abstract class NorthCarolinaFeeCalculator : VehicleFeeCalculator
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NorthCarolinaFeeCalculator));

        /// <summary>
        /// Left empty, so no base-jurisdiction fee is added at this level unless a subclass
        /// overrides it.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        public override double roundFee(double r)
        {
            int decimalPlaces = 0;
            // Rounds to a whole number with halves going away from zero, so 12.5 becomes 13 and
            // -12.5 becomes -13; a NaN or out-of-range double makes the decimal cast throw
            // OverflowException.
            decimal d = Decimal.Round((decimal)r, decimalPlaces, MidpointRounding.AwayFromZero);
            return (double)d;
        }

        public override double roundLogic(VehicleBase newVehicle, VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
        {
            double newFees = 0;
            // Terms longer than 11 months keep the unrounded amount; shorter terms are rounded by
            // the new vehicle's own calculator, whose roundFee may be a subclass override rather
            // than the one in this class.
            if (newVehicle.getMonths() > 11)
            {
                newFees = response.getNewFees();
            }
            else
            {
                newFees = newCalculator.roundFee(response.getNewFees());
            }

            // Applies after either branch: 0.40 on a 12-month term becomes 1, but 0.40 on a
            // 6-month term first rounds to 0 and stays 0 because zero is excluded; 0.995 on a
            // 12-month term is above the limit and is kept.
            if (newFees > 0 && newFees <= 0.99)
                newFees = 1;

            return newFees;

        }

        public override double creditRoundLogic(VehicleBase newVehicle, double creditFees)
        {
            double creditAmount = 0;
            // Same threshold and floor as roundLogic, but rounding uses this object's roundFee
            // instead of a passed-in calculator.
            if (newVehicle.getMonths() > 11)
            {
                creditAmount = creditFees;
            }
            else
            {
                creditAmount = roundFee(creditFees);
            }
            if (creditAmount > 0 && creditAmount <= 0.99)
                creditAmount = 1;

            return creditAmount;

        }


        public string getFeeType(VehicleBase vehicle)
        {
            // Only the BS vehicle type maps to BF; every other type maps to CF, and the result
            // feeds both the rate lookup and the displayed key.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.BF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }

        public string getVehicleType(VehicleBase vehicle)
        {
            // Every non-BS type collapses to AA, so rates are looked up under at most two vehicle
            // types.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        public override bool isCreditAllowedOnDelete()
        {
            // Credit on delete is allowed when the configured base jurisdiction matches North
            // Carolina, ignoring case, or when the setting allows stored credit from other
            // jurisdictions.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NORTH_CAROLINA) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unconditional: fleet-to-fleet transfers, and credit on them, are allowed in every case.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
         WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            double percetageTravel = jurisdiction.getPercentTravelNew();
            // The raw percentage is stored before roundPercentageTravel so that the hand
            // calculation shows both values; only the rounded one is used in the fee.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percetageTravel.ToString() ?? "");
            percetageTravel = roundPercentageTravel(percetageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percetageTravel.ToString());

            double feeRate = 0;
            double newFees;
            // BS vehicles are rated by unladen weight; all others use the maximum gross weight of
            // their weight group in this jurisdiction.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicle.getUnladenWeight().ToString() ?? "");
                logger.Debug("unladen weight - " + vehicle.getUnladenWeight().ToString());
                // The key string joins the same arguments, in the same order, that are passed to
                // getFeeRate just below, so the two must change together; the trailing bool
                // renders as True.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                    + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                  CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + key);
            }
            else
            {
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + key);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + 
                    CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, 
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + key);
            }

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percetageTravel + "/" + 100 + ")");
            // The fee is the rate times the percentage over 100, so a rate of 500 at 40 percent
            // gives 200; it is not rounded here and leaves the method only as the
            // NEW_FEE_BEFORE_ROUND string.
            newFees = feeRate * percetageTravel / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees.ToString() + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
         WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            double feeRate = 0, oldFees = 0;
            int monthsToCalculatefee = vehicle.getMonths();
            // A vehicle deletion credits one month less than the term, so 12 months becomes 11;
            // the service type is matched ignoring case.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                monthsToCalculatefee = vehicle.getMonths() - 1;
            }

            // With no months left, as for a one-month term being deleted, no rate is looked up and
            // the credit stays 0, though CREDIT_FEE_BEFORE_ROUND is still written.
            if (monthsToCalculatefee > 0)
            {
                double percetageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percetageTravel.ToString() ?? "");
                percetageTravel = roundPercentageTravel(percetageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percetageTravel.ToString());
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicle.getUnladenWeight().ToString() ?? "");
                    logger.Debug("unladen weight - " + vehicle.getUnladenWeight().ToString());
                    // Both the credit key and the lookup use the adjusted month count, not the
                    // vehicle's own term.
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + 
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + monthsToCalculatefee + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                     CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), monthsToCalculatefee, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, feeRate.ToString());
                    logger.Debug("feeRate = " + feeRate.ToString() + key);
                }
                else
                {
                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + key);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + 
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + monthsToCalculatefee + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, 
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, monthsToCalculatefee, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                    logger.Debug("feeRate = " + feeRate.ToString() + key);
                }

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percetageTravel + "/" + 100 + ")");
                // Same formula as the new fee, applied to the old travel percentage, and likewise
                // left unrounded.
                oldFees = feeRate * percetageTravel / 100;
            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees.ToString() + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }
    }
}
