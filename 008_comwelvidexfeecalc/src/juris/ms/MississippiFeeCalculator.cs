/*
 * Holds the Mississippi fee rules that the dated Mississippi calculators inherit. Each fee path
 * finds a maximum registered weight, rounds the mileage percentage, looks up a weight fee (CF) and
 * an age fee (TF) through getFeeRate, and prorates their sum by that percentage. getNewFees prices
 * the incoming registration from the new percent travel and the fleet's effective date.
 * getCreditFees prices the credit from the old percent travel and the vehicle's fee computation
 * date. getyrs, getCareerType and getVehicleType supply lookup arguments, and every intermediate
 * value and its lookup key is written into the response under HandCalcKeys entries alongside the
 * debug log.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.ms
{
    public abstract class MississippiFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Static logger tied to this type, so log lines from the methods defined here carry this
        /// class name even when a subclass instance runs them.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(MississippiFeeCalculator));
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Returns the years in service from getYearsInService, turned into bracket 99 once it
        /// reaches 8; type "new" measures up to the fleet's effective date, any other value up to
        /// the vehicle's fee computation date. The result is the age argument of the TF lookup,
        /// e.g. 7 years gives 7, while 8 or 10 years give 99.
        /// </summary>
        public int getyrs(VehicleBase vehicle, FleetBase fleet, String type)
        {

            int yrs = 0;
            if (type.Equals("new")) {
                yrs = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            } else {
                yrs = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
            if (yrs >= 8) {

                return 99;
            }
            return yrs;
        }
        /// <summary>
        /// Carrier code for the CF lookup: the BS vehicle type yields "H" whatever the carrier, a
        /// PRIVATE carrier yields "P", and every other case yields "H".
        /// </summary>
        public String getCareerType(FleetBase fleet, VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) return "H";
            else if (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType())) {
                return "P";
            } else {
                return "H";
            }
        }
        /// <summary>
        /// Returns VehicleTypes.AA for every vehicle without reading the argument, so all lookups
        /// here use the same vehicle type code.
        /// </summary>
        public String getVehicleType(VehicleBase vehicle)
        {

            return VehicleTypes.AA;
        }

        /// <summary>
        /// True when the configured base jurisdiction equals Missouri ignoring case, or when stored
        /// credit from a foreign jurisdiction is enabled; false otherwise.
        /// </summary>
        public override Boolean isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MISSOURI) ||
                    Settings.AllowForeignJurStoredCredit) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fleet-to-fleet transfers and credit on those transfers are both enabled unconditionally.
        /// </summary>
        public override Boolean isFleetToFleetTransferAllowed()
        {
            return true;
        }

        public override Boolean isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }
        /// <summary>
        /// Computes the new-registration fee before rounding and stores it as NEW_FEE_BEFORE_ROUND;
        /// nothing is returned, so callers read every result from the response.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugInfo);
            logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugInfo);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString())
                    + debugInfo);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugInfo);
            logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugInfo);


            int maximumRegisteredWeight = 0;

            // BS vehicles get their weight from seats at 150 each plus unladen weight, e.g. 40
            // seats and 12,000 unladen give 18,000; other types read it from the weight group
            // table for this jurisdiction.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                maximumRegisteredWeight = vehicle.getSeats() * 150 + vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugInfo);
            } else {
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugInfo);
            }
            // The raw percentage is stored in the response before rounding, while the value
            // returned by roundPercentageTravel is the one used in the fee formula.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "new").ToString());
            logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new").ToString());
            double feeRate = 0;
            double feeRateAge = 0;


            // The key is the concatenation of the same arguments passed to getFeeRate below, with
            // "0" standing in for the int 0 arguments and the bool appended as "True", so the hand
            // calculation shows which rate row was read; keep the key and the call in step when
            // changing arguments.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + "0" +
                    getCareerType(fleet, vehicle) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
                    maximumRegisteredWeight + vehicle.getMonths() + true);
            // The CF lookup passes 0 in the age slot, so the weight fee does not vary with years
            // in service.
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0,
            getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
            logger.Debug("feeRate = " + feeRate.ToString() + debugInfo);


            // The TF lookup uses CarrierTypes.ALL instead of the carrier code and puts the
            // years-in-service bracket in the age slot.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL +
                    CommadityClasses.A + getyrs(vehicle, fleet, "new").ToString() + vehicle.getFeeComputationDate() +
                    maximumRegisteredWeight + vehicle.getMonths() + true);
            feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(),
                    maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRateAge.ToString());
            logger.Debug("feeRateAge = " + feeRateAge + debugInfo);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + feeRateAge + ")*(" + percentTravel + "/" + 100 + ")");

            // The two rates are summed before prorating, e.g. weight fee 500 and age fee 100 at 25
            // percent travel give 600 * 25 / 100 = 150.
            double newFees = (feeRate + feeRateAge) * percentTravel / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees + debugInfo);


            logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString())
                    + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }

        /// <summary>
        /// Computes the credit before rounding for the existing registration; when months is zero
        /// or less no lookup runs and the credit written to CREDIT_FEE_BEFORE_ROUND stays 0.
        /// </summary>
        public override void getCreditFees(Query query,
                                     FleetBase fleet,
                                     Jurisdiction jurisdiction,
                                     WeightGroupBase weightGroup,
                                     VehicleBase vehicle,
                                     VehicleFeeResponse response)
        {
            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugInfo);
            logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugInfo);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString())
                    + debugInfo);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugInfo);
            logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugInfo);




            double oldFees = 0;
            if (vehicle.getMonths() > 0) {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugInfo);
                // The credit uses the old percent travel and measures years in service up to the
                // fee computation date.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old").ToString());
                logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old").ToString());
                double feeRate = 0;
                double feeRateAge = 0;


                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + "0" +
                        getCareerType(fleet, vehicle) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight + vehicle.getMonths() + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0,
                getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + debugInfo);


                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) +
                        "0" + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight + vehicle.getMonths() + true);
                feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRateAge.ToString());
                logger.Debug("feeRateAge = " + feeRateAge.ToString() + debugInfo);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + feeRateAge + ")*(" + percentTravel + "/" + 100 + ")");
                    // Same formula as the new fee: the summed CF and TF rates prorated by the
                    // rounded old percentage.
                    oldFees = (feeRate + feeRateAge) * percentTravel / 100;
                   
                
            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("oldFees = " + oldFees + debugInfo);
            logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString())
                    + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }


        /// <summary>
        /// Rounds to two places with halves away from zero, working in decimal so a value such as
        /// 2.675 rounds from its decimal form to 2.68 rather than from the binary double just below
        /// the midpoint; -2.675 gives -2.68.
        /// </summary>
        public override double roundFee(double r)
        {
            int dp = 2;
            decimal rounded = decimal.Round((decimal)r, dp, MidpointRounding.AwayFromZero);
            return (double)rounded;
        }




    }
}
