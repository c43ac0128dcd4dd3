/*
 * Extends the Arizona new-fee computation with a public safety fee that is added to the prorated
 * licence fee, and computes credit the same way as the base class. getNewFees first derives
 * weight, years in service and the licence rate as the base does, then prorates that rate by the
 * rounded new percent of travel. Depending on the supplement and service types, it then looks up a
 * separate PF rate, prorates it by the same percentage and adds it. Both components and their
 * formulas are written into the response, and the unrounded total is stored under
 * NEW_FEE_BEFORE_ROUND.
 */
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.az
{
    using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
    using Query = com.welvidex.feecalc.busobj.Query;
    using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
    using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
    using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
    public class ArizonaFeeCalculator01012019 : ArizonaFeeCalculator01012006
    {
        /// <summary>
        /// The logger is keyed to this subclass, so these overrides log under its name while
        /// inherited helpers log under the base name.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ArizonaFeeCalculator01012019));
        /// <summary>
        /// query and response are read for the supplement and service types, so query must not be
        /// null here. publicSafetyFee starts at 0, so the total equals the licence fee alone when
        /// the safety fee is skipped.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query?.ToString() + debugKey);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);
            double publicSafetyFee = 0.00;
            double newFees = 0.00;

            // The maximum gross weight serves both the licence-rate lookup and the
            // public-safety-rate lookup below.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

            int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService.ToString() + debugKey);

            // The recorded key mirrors the getFeeRate arguments below in order, so the two must
            // change together.
            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + yearsInService.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(),
                            maximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");
            logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            // The rounded percentage prorates both the licence fee and the public safety fee,
            // while the raw value is what is recorded.
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

            // The licence fee is stored as a number through the double overload of set, unlike the
            // string values recorded elsewhere.
            response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            // For example, a licence rate of 1000 at 50 percent gives 1000 * 50 / 100 = 500.
            newFees = feeRate * mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, newFees);

            //logic for public Safety Fee
            if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE }))
            {
                // The outer test skips the safety fee for AMEND_VEHICLE and WEIGHT_CHANGE
                // supplements. This test skips it only when both conditions hold: the supplement
                // type is COMBINED and the response's service type is AMEND_VEHICLE or AME. Any
                // other combination still pays the fee, and all comparisons ignore case.
                if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.COMBINED }) ||
                        !StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME }))
                {
                    //YearsInService for Public Safety Fee = 0;
                    int months = vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths();
                    // Months are capped at 12 (15 becomes 12, 7 stays 7) and years in service is
                    // fixed at 0, so the PF rate varies only with date, weight and months. The key
                    // mirrors the getFeeRate arguments below.
                    response.set(HandCalcKeys.NEW_PUBLIC_SAFETY_RATE_KEY, jurisdiction.getJurisdiction() + "PF" + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + months.ToString() + true.ToString());
                    publicSafetyFee = getFeeRate(jurisdiction.getJurisdiction(), "PF", VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
                    response.set(HandCalcKeys.NEW_PUBLIC_SAFETY_RATE, publicSafetyFee.ToString() ?? "");
                    logger.Debug("publicSafetyFee = " + publicSafetyFee.ToString() + debugKey);

                    // The formula is recorded before publicSafetyFee is overwritten with the
                    // prorated amount, so it shows the raw PF rate.
                    response.set(HandCalcKeys.NEW_PUBLIC_SAFETY_FEE_FORMULA, publicSafetyFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                    // For example, a PF rate of 40 at 50 percent gives 40 * 50 / 100 = 20.
                    publicSafetyFee = publicSafetyFee * mileagePercentage / 100;
                    response.set(HandCalcKeys.NEW_PUBLIC_SAFETY_FEE, publicSafetyFee);
                }
            } //logic for public Safety Fee ends

            // The sum text is recorded before the addition: 500 and 20 show as 500 + 20 and the
            // total becomes 520. When the safety fee is skipped, the text reads 500 + 0.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, newFees.ToString() + " + " + publicSafetyFee.ToString());
            newFees = newFees + publicSafetyFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees.ToString());
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
            logger.Debug("EXIT" + debugKey);
        }// end of getNewFees
        /// <summary>
        /// Computes the credit as ArizonaFeeCalculator.getCreditFees does, with no public safety
        /// component. Zero or negative months leave the credit at 0. Otherwise the licence rate is
        /// prorated by the rounded old percent of travel.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);
            double feeRate = 0.00;
            // A vehicle with no remaining months gets no lookup and a credit of 0.
            if (vehicle.getMonths() > 0)
            {
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);
                int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
                logger.Debug("YearsInService :: " + yearsInService.ToString() + debugKey);
                response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + yearsInService.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                double creditFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(),
                                maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.CREDIT_FEE_RATE, creditFeeRate.ToString() ?? "");
                logger.Debug("Credit Fee Rate = " + creditFeeRate.ToString() + debugKey);
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                // For example, a credit rate of 1000 at 45.5 percent gives 455.
                feeRate = creditFeeRate * mileagePercentage / 100;
                logger.Debug("Credit Fee Formula = " + mileagePercentage.ToString());
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, creditFeeRate.ToString() + "*" + (mileagePercentage / 100).ToString());
            }
            // This line runs on both paths, so the response always has a credit figure.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, feeRate.ToString() ?? "");
            logger.Debug("creditFees = " + feeRate.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    } // end of the class ArizonaFeeCalculator01012019
}
