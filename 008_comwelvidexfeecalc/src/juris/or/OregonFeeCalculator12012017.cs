/*
 * Replaces both fee methods so that every vehicle, buses included, takes its maximum gross weight
 * from the weight-group table. The seat-based formula and its SEATS, UNLADEN_WEIGHT and
 * MGW_FORMULA response keys are not produced here. Otherwise the flow matches the parent: look up
 * the weight, build the rate key, fetch the rate, then prorate it by the rounded travel
 * percentage. The vehicle type still comes from the inherited override that separates wreckers and
 * mobile-home towers from other vehicles.
 */
namespace com.welvidex.feecalc.juris.or
{
    using Query = com.welvidex.feecalc.busobj.Query;
    using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
    using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
    using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
    using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
    using ILogger = com.welvidex.feecalc.util.ILog;
    using LogFactory = com.welvidex.feecalc.util.LogFactory;
    using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
    using WeightGroup = com.welvidex.feecalc.busobj.WeightGroup;
    using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
    using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
    using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;

    public class OregonFeeCalculator12012017 : OregonFeeCalculator02012017
    {
        /// <summary>
        /// A separate logger, so that debug output names this subclass.
        /// </summary>
        private static readonly ILogger logger = LogFactory.GetLogger(typeof(OregonFeeCalculator12012017));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string strKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + strKey);
            logger.Debug("Query = " + query + strKey);
            logger.Debug("FleetBase = " + fleet + strKey);
            logger.Debug("Jurisdiction = " + jurisdiction + strKey);
            logger.Debug("WeightGroup = " + weightGroup + strKey);
            logger.Debug("VehicleBase = " + vehicle + strKey);

            int maximumGVW = 0;
            int seats = 0;
            int unladenWeight = 0;


            // The weight comes from the group lookup whatever the vehicle type. For example, a bus
            // whose group maps to 26000 gets 26000 however many seats it has.
            maximumGVW = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGVW.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGVW.ToString() + strKey);

            // The key repeats, in order, the arguments passed to getFeeRate on the next line, so
            // any change to one must be made to the other.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle,query) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGVW + vehicle.getMonths() + true);
            // getVehicleType resolves to the inherited override, so the rate row depends on
            // IsWrecker and IsMobileHomeTotor rather than on the vehicle type code.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle,query), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGVW, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
            logger.Debug("feeRate = " + feeRate.ToString() + strKey);

            double itinPercent = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, itinPercent + "");
            // The unrounded percentage has already been recorded, and the rounded value is the one
            // used below.
            itinPercent = roundPercentageTravel(itinPercent);
            logger.Debug("After rounding Mileage Percentage = " + itinPercent.ToString());


            response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate + "*(" + itinPercent + "/" + 100 + ")"));

            // Example: a rate of 1200 and a rounded percentage of 50 give 1200*50/100 = 600,
            // stored before any final rounding.
            double newFees = feeRate * itinPercent / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees.ToString() + strKey);

            logger.Debug("VehicleFeeResponse = " + response + strKey);
            logger.Debug("EXIT" + strKey);
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string strKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + strKey);
            logger.Debug("FleetBase = " + fleet + strKey);
            logger.Debug("Jurisdiction = " + jurisdiction + strKey);
            logger.Debug("WeightGroup = " + weightGroup + strKey);
            logger.Debug("VehicleBase = " + vehicle + strKey);
            double creditFees = 0;

            // When months are zero or negative, the weight and rate lookups are skipped and a
            // credit of 0 is recorded.
            if (vehicle.getMonths() > 0)
            {
                int maximumGVW = 0;
                int seats = 0;
                int unladenWeight = 0;

                // This is the same group lookup as in getNewFees, written under the OLD_ keys so
                // both sides can be compared.
                maximumGVW = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGVW.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGVW.ToString() + strKey);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle,query) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGVW + vehicle.getMonths() + true);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle,query), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGVW, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("Credit Fee Rate = " + feeRate.ToString() + strKey);

                // The credit is prorated by the old registration's travel percentage.
                double itinPercentOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, itinPercentOld + "");
                itinPercentOld = roundPercentageTravel(itinPercentOld);
                logger.Debug("After rounding Mileage Percentage = " + itinPercentOld.ToString());

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate + "*(" + itinPercentOld + "/" + 100 + ")"));

                // Example: a rate of 800 and a rounded old percentage of 40 give 800*40/100 = 320.
                creditFees = feeRate * itinPercentOld / 100;
            }
            // This is written on both paths, so the response always carries a credit value.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");

            logger.Debug("creditFees = " + creditFees.ToString() + strKey);

            logger.Debug("VehicleFeeResponse = " + response + strKey);
            logger.Debug("EXIT" + strKey);
        }

    }
}
