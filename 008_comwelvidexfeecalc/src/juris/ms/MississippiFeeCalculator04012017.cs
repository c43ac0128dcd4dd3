/*
 * Computes Mississippi new-vehicle fees and credit fees by overriding methods of
 * MississippiFeeCalculator01012000. getNewFees and getCreditFees both work out a maximum
 * registered weight and a rounded percent of travel. Each then looks up two rates through the
 * inherited getFeeRate: a weight fee (CF) keyed by carrier type, and an age fee (TF) keyed by the
 * years from getyrs. Each rate is scaled by percent travel over 100, and the two results are
 * summed. Every intermediate value, the lookup arguments and the formula text are written into the
 * response under HandCalcKeys entries, so the steps of the calculation are recorded. roundFee
 * rounds a fee to two decimal places.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ms
{
    public class MississippiFeeCalculator04012017 : MississippiFeeCalculator01012000
    {
        /// <summary>
        /// This class keeps its own static logger, so its debug lines are logged under this class
        /// and not under the base calculator.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(MississippiFeeCalculator04012017));

        //@Override
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            //N/A
        }

        /// <summary>
        /// The "new" type measures age against the fleet effective date; any other string, such as
        /// "old", measures it against the vehicle's fee computation date. The comparison is
        /// case-sensitive. Any age of 8 or more collapses to 99, so 5 years gives 5 but 10 gives
        /// 99, and the age-fee lookup sees one bucket for every older vehicle.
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
            // A bus (BS) always gets "H", whatever the fleet's carrier type.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                return "H";
            // For vehicles that are not buses, only a PRIVATE carrier gets "P"; every other
            // carrier type, including an unset one, falls through to "H".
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
            // The vehicle argument is not read, so both fee lookups always use vehicle type AA.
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
            // Deleting a vehicle never produces a credit under this calculator.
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
            return true;
        }

        //@Override
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // This suffix is appended to every log line, so entries from different vehicles and
            // jurisdictions can be told apart.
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
                // For a bus, the weight is estimated at 150 per seat plus unladen weight. For
                // example, 40 seats and 20000 unladen give 40*150+20000 = 26000.
                maximumRegisteredWeight = (vehicle.getSeats() * 150) + vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
            }
            else
            {
                // Vehicles other than buses take their weight from the weight group table for this
                // jurisdiction.
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
            }
            // The unrounded percent of travel is stored in the response first; only the rounded
            // value is used in the arithmetic below.
            double mpg = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mpg + "");
            mpg = roundPercentageTravel(mpg);
            logger.Debug("After rounding Mileage Percentage = " + mpg);
            // getyrs is called with "new", so age here is counted from the fleet effective date.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "new") + "");
            logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new"));

            double feeRate = 0.0;
            double feeRateAge = 0.0;

            // This key string is built from the same arguments passed to getFeeRate on the next
            // line. In C#, the literal 0 appends "0" and true appends "True".
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
            // The weight fee lookup passes 0 for years, so the rate depends on weight, months and
            // carrier type but not on vehicle age.
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0,
                    getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                    vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, " " + feeRate + "*" + mpg + "/" + 100);
            // The rate is prorated by percent travel. For example, a rate of 1200 with a rounded
            // percentage of 50 gives 1200*50/100 = 600.
            feeRate = (feeRate * mpg) / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
            logger.Debug("feeRate = " + feeRate + debugKey);
            // The age fee uses CarrierTypes.ALL instead of getCareerType, so private and other
            // carriers share one age rate.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
            feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                    vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_COMPUTE, " " + feeRateAge + "*" + mpg + "/" + 100);
            feeRateAge = (feeRateAge * mpg) / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRateAge + "");
            logger.Debug("feeRateAge = " + feeRateAge + debugKey);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, " " + feeRate + "+" + feeRateAge);
            // The weight and age parts are added without rounding and stored as the pre-round new
            // fee.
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

            // When months is zero or negative, the block below is skipped. The credit then stays
            // 0.0, and only CREDIT_FEE_BEFORE_ROUND is set.
            double oldFeeRate = 0.0;
            if(vehicle.getMonths() > 0)
            {
                // Unlike new fees, the credit always takes its weight from the weight group table,
                // even for a bus.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                double mpg = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mpg + "");
                mpg = roundPercentageTravel(mpg);
                logger.Debug("After rounding Mileage Percentage = " + mpg);
                // "old" makes getyrs count age up to the vehicle's fee computation date instead of
                // the fleet effective date.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old") + "");
                logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old"));

                double feeRate = 0.0;
                double feeRateAge = 0.0;

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0,
                        getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                        vehicle.getMonths(), true);
                // The same two-rate formula as for new fees applies here, written under the OLD_
                // and CREDIT_ keys and using old percent travel.
                response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, " " + feeRate + "*" + mpg + "/" + 100);
                feeRate = (feeRate * mpg) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugKey);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                        vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_COMPUTE, " " + feeRateAge + "*" + mpg + "/" + 100);
                feeRateAge = (feeRateAge * mpg) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRateAge + "");
                logger.Debug("feeRateAge = " + feeRateAge + debugKey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, " " + feeRate + "+" + feeRateAge);
                oldFeeRate = feeRate + feeRateAge;
            }
            // This line runs whether or not the block ran, so the response always holds a credit
            // value, 0 when no months apply.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFeeRate + "");
            logger.Debug("oldFees = " + oldFeeRate + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        //@Override
        public override double roundFee(double r)
        {
            int scale = 2;
            // The value is converted to decimal before rounding, so midpoints round away from
            // zero. For example, 2.345 becomes 2.35 and -2.345 becomes -2.35.
            decimal dj = Math.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)dj;
        }
    }
}
