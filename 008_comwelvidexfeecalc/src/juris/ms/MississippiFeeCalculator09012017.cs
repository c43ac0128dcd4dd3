/*
 * Computes Mississippi new-vehicle fees and credit fees as a subclass of
 * MississippiFeeCalculator04012017. The new-fee path, getyrs, getCareerType, getVehicleType and
 * roundFee repeat that class's logic. It changes two things: whether deleting a vehicle earns a
 * credit, and how many months the credit is computed over. In both fee paths, a weight fee (CF)
 * and an age fee (TF) come from the inherited getFeeRate and are each scaled by rounded percent
 * travel over 100. The two are summed, and every step, argument and formula string is written to
 * the response under HandCalcKeys entries.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ms
{
    public class MississippiFeeCalculator09012017 : MississippiFeeCalculator04012017
    {
        /// <summary>
        /// A separate static logger tags this class's debug output with its own type.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(MississippiFeeCalculator09012017));

        //@Override
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            //N/A
        }

        /// <summary>
        /// Age is measured from the fleet effective date only when type is exactly "new"; otherwise
        /// the fee computation date is used. The result is capped into one bucket: any age of 8 or
        /// more returns 99. For example, 7 stays 7 and 12 becomes 99.
        /// </summary>
        public int getyrs(VehicleBase vehicle, FleetBase fleet, string type)
        {
            int yrs = 0;
            // for NEW fees use FLEET EFFECTIVE DATE;
            // for any others/existing use feeComputationDate...
            if (type.Equals("new"))
            {
                yrs = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            }
            else
            {
                yrs = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }

            if (yrs >= 8)
            {
                return 99;
            }
            return yrs;
        }

        public String getCareerType(FleetBase fleet, VehicleBase vehicle)
        {
            // Buses are treated as "H" before the carrier type is checked.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                return "H";
            // Among vehicles that are not buses, only PRIVATE carriers map to "P"; all others map
            // to "H".
            if (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
            {
                return "P";
            }
            else
            {
                return "H";
            }
        }

        public string getVehicleType(VehicleBase vehicle)
        {
            // The vehicle type is always AA, whatever vehicle is passed.
            return VehicleTypes.AA;
        }

        /*
*
* (non-Javadoc)
*
* @see
* com.welvidex.feecalc.juris.JurisdictionFeeCalculatorBase#isCreditAllowedOnDelete
* ()
*/

        //@Override
        public override Boolean isCreditAllowedOnDelete()
        {

            // A credit on delete is allowed when the configured base jurisdiction equals
            // MISSISSIPPI, ignoring case, or when the AllowForeignJurStoredCredit setting is on.
            // Otherwise no credit is allowed.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MISSISSIPPI)
                || Settings.AllowForeignJurStoredCredit)
                return true;
            else
                return false;
        }

        /*
*
* (non-Javadoc)
*
* @see
* com.welvidex.feecalc.juris.JurisdictionFeeCalculatorBase#isFleetToFleetTransferAllowed
* ()
*/

        //@Override
        public override Boolean isFleetToFleetTransferAllowed()
        {
            // Moving a vehicle from one fleet to another is permitted.
            return true;
        }

        /*
         *
         * (non-Javadoc)
         *
         * @see
         * com.welvidex.feecalc.juris.JurisdictionFeeCalculatorBase#isBaseJurisAllowsCreditOnFleetTransfer
         * ()
         */
        //@Override

        public override Boolean isBaseJurisAllowsCreditOnFleetTransfer()
        {
            // The base jurisdiction grants a credit when a vehicle is transferred between fleets.
            return true;
        }

        //@Override
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Each log line below carries this vehicle-and-jurisdiction suffix.
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);


            int maximumRegisteredWeight = 0;
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // The weight of a bus is 150 per seat plus unladen weight. For example, 50 seats
                // and 18000 unladen give 25500.
                maximumRegisteredWeight = (vehicle.getSeats() * 150) + vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
            }
            else
            {
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
            }
            // The raw percentage is recorded, then rounded by the inherited roundPercentageTravel
            // before being used.
            double mpg = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mpg + "");
            mpg = roundPercentageTravel(mpg);
            logger.Debug("After rounding Mileage Percentage = " + mpg);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "new") + "");
            logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new"));

            double feeRate = 0.0;
            double feeRateAge = 0.0;

            // The recorded key lists the getFeeRate arguments in call order, with years fixed at 0
            // for the weight fee. The boolean appends as "True".
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0,
                    getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                    vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, " " + feeRate + "*" + mpg + "/" + 100);
            // For example, a weight rate of 900 with 40 percent travel becomes 900*40/100 = 360.
            feeRate = (feeRate * mpg) / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
            logger.Debug("feeRate = " + feeRate + debugKey);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
            // The age rate uses CarrierTypes.ALL and the years bucket from getyrs with "new", so
            // it ignores whether the carrier is private.
            feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                    vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_COMPUTE, " " + feeRateAge + "*" + mpg + "/" + 100);
            feeRateAge = (feeRateAge * mpg) / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRateAge + "");
            logger.Debug("feeRateAge = " + feeRateAge + debugKey);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, " " + feeRate + "+" + feeRateAge);
            // The sum is stored unrounded under NEW_FEE_BEFORE_ROUND.
            double newFees = feeRate + feeRateAge;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        //@Override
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

            // The credit stays 0.0 unless the months check below passes.
            double oldFeeRate = 0.0;
            int monthsForCreditComputation;
            // For an ADD_WITH_TRANSFER supplement, the credit covers one month fewer than the
            // vehicle's months. For example, 12 months gives 11, and 1 month gives 0, which yields
            // no credit. Other supplement types use the full month count.
            if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()))
            {
                monthsForCreditComputation = vehicle.getMonths() - 1;
            }
            else
            {
                monthsForCreditComputation = vehicle.getMonths();
            }
            // Zero or negative months skip the whole computation, leaving every OLD_ key unset.
            if (monthsForCreditComputation > 0)
            {
                // The credit weight always comes from the weight group table; the seat-based bus
                // formula is not applied here.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                double mpg = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mpg + "");
                mpg = roundPercentageTravel(mpg);
                logger.Debug("After rounding Mileage Percentage = " + mpg);
                // "old" makes the years bucket count to the fee computation date.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old") + "");
                logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old"));

                double feeRate = 0.0;
                double feeRateAge = 0.0;

                // The adjusted month count, not vehicle.getMonths(), goes into both the recorded
                // key and the lookup, so the two stay consistent.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight +
                        monthsForCreditComputation + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0,
                        getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                        monthsForCreditComputation, true);
                response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, " " + feeRate + "*" + mpg + "/" + 100);
                // The weight credit is prorated by the rounded old percent travel.
                feeRate = (feeRate * mpg) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugKey);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight +
                        monthsForCreditComputation + true);
                // The age rate is looked up with the adjusted months as well, keeping both parts
                // of the credit on the same period.
                feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                        monthsForCreditComputation, true);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_COMPUTE, " " + feeRateAge + "*" + mpg + "/" + 100);
                feeRateAge = (feeRateAge * mpg) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRateAge + "");
                logger.Debug("feeRateAge = " + feeRateAge + debugKey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, " " + feeRate + "+" + feeRateAge);
                // The credit is the unrounded sum of the prorated weight and age parts.
                oldFeeRate = feeRate + feeRateAge;
            }
            // This is set on every path, so a skipped credit is recorded as 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFeeRate + "");
            logger.Debug("oldFees = " + oldFeeRate + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        //@Override
        public override double roundFee(double r)
        {
            int scale = 2;
            // Rounding on decimal to two places with AwayFromZero turns a midpoint such as 1.005
            // into 1.01.
            decimal dj = Math.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)dj;
        }
    }
}
