/*
 * Supplies the Arizona rules that the dated calculator subclasses share: fee-type codes chosen by
 * fuel type, a years-in-service value chosen by model year, two-decimal rounding, credit and
 * transfer permissions, and the new-fee and credit-fee computations. getNewFees and getCreditFees
 * follow the same path. Each reads the maximum gross weight for the vehicle's weight group,
 * derives years in service and fee type, looks the rate up through getFeeRate, and then prorates
 * it by the jurisdiction's rounded percent of travel. Each step writes its intermediate value into
 * the response under a HandCalcKeys entry, so the response carries a traceable hand calculation
 * beside the unrounded fee.
 */
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
namespace com.welvidex.feecalc.juris.az
{
    using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
    using Query = com.welvidex.feecalc.busobj.Query;
    using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
    using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
    using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
    /// <summary>
    /// The class is abstract, so only a dated subclass is instantiated, and those subclasses
    /// inherit these rules unless they override a method.
    /// </summary>
    public abstract class ArizonaFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// The logger is keyed to this base type, so calls into these methods from a subclass log
        /// under the base name.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ArizonaFeeCalculator));
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }
        /// <summary>
        /// Rounds to two places with banker's rounding by going through decimal, so an exact
        /// midpoint goes to the even cent: 2.345 becomes 2.34 and 2.355 becomes 2.36. The cast to
        /// decimal throws OverflowException for NaN or for values outside decimal's range.
        /// </summary>
        public override double roundFee(double r)
        {
            int scale = 2;
            decimal rounded = decimal.Round((decimal)r, scale, MidpointRounding.ToEven);
            return (double)rounded;
        }
        /// <summary>
        /// The result depends only on model year: 14 for a model year before 1979 and 8 for 1979 or
        /// later. It becomes the years-in-service part of the rate lookup.
        /// </summary>
        public int getYearsInService(VehicleBase vehicle, DateTime effectiveDate)
        {
            if (FuelTypes.DIESEL.Equals(vehicle.getFuelType()))
            {
                if (vehicle.getModelYear() < 1979)
                {
                    return 14;
                }
                else
                {
                    return 8;
                }
            }
            else
            {
                if (vehicle.getModelYear() < 1979)
                {
                    return 14;
                }
                else
                {
                    return 8;
                }
            }
        }
        /// <summary>
        /// A diesel vehicle gets fee type GF and any other fuel type gets CF, whatever the model
        /// year. The returned code is the fee-type part of the rate lookup in getNewFees and
        /// getCreditFees.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
        {
            logger.Debug("FuelType :: " + vehicle.getFuelType());
            logger.Debug("ModelYear :: " + vehicle.getModelYear().ToString());
            if (FuelTypes.DIESEL.Equals(vehicle.getFuelType()))
            {
                if (vehicle.getModelYear() < 1979)
                {
                    return FeeTypes.GF;
                }
                else
                {
                    return FeeTypes.GF;
                }
            }
            else
            {
                if (vehicle.getModelYear() < 1979)
                {
                    return FeeTypes.CF;
                }
                else
                {
                    return FeeTypes.CF;
                }
            }
        }
        /// <summary>
        /// Maps non-diesel to AF and diesel to DF. Any other fuel type returns null, so a caller
        /// must handle null.
        /// </summary>
        public string getReducedFeeType(VehicleBase vehicle)
        {
            logger.Debug("FuelType :: " + vehicle.getFuelType());
            logger.Debug("ModelYear :: " + vehicle.getModelYear().ToString());
            if (vehicle.getFuelType() == FuelTypes.NON_DIESEL)
            { // Non-Diesel
                if (vehicle.getModelYear() < 1979)
                {
                    return FeeTypes.AF;
                }
                else
                {
                    return FeeTypes.AF;
                }
            }
            else if (FuelTypes.DIESEL.Equals(vehicle.getFuelType()))
            {
                if (vehicle.getModelYear() < 1979)
                {
                    return FeeTypes.DF;
                }
                else
                {
                    return FeeTypes.DF;
                }
            }
            else return null;
        }
        /// <summary>
        /// Credit on delete is allowed when the configured base jurisdiction matches Arizona
        /// ignoring case, or when the setting for stored credit from a foreign jurisdiction is on.
        /// Otherwise the method returns false.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.ARIZONA) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }
        /// <summary>
        /// Computes the unrounded new-vehicle fee and stores it as NEW_FEE_BEFORE_ROUND. Nothing
        /// here rounds it. weightGroup, vehicle, jurisdiction and response are dereferenced without
        /// checks, so they must not be null, while query and fleet are only logged.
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
            // The maximum gross weight is read from the weight-group table for this vehicle's
            // group number in this jurisdiction. It is recorded and is also used as a rate-lookup
            // dimension.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);
            int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService.ToString() + debugKey);
            // The recorded rate key is the plain concatenation of the same arguments passed to
            // getFeeRate below, in the same order, so the key shown matches the lookup performed.
            // A change to either call must be made to the other as well.
            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + yearsInService.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
            // Vehicle type AA, 0, carrier type ALL, commodity class A and the final true are
            // fixed. Only fee type, years in service, computation date, weight and months vary
            // between vehicles.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(),
                            maximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");
            logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before roundPercentageTravel replaces it, so the
            // response shows the unrounded input while the fee uses the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
            // Prorates the rate by percent of travel: a rate of 1000 at 45.5 percent gives 1000 *
            // 45.5 / 100 = 455.
            double newFees = feeRate * mileagePercentage / 100;
            // The formula text mirrors the arithmetic above, with the rounded percentage, for
            // example 1000*(45.5/100).
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees.ToString());
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
        /// <summary>
        /// Computes the unrounded credit for the vehicle being replaced, using the old percent of
        /// travel in place of the new one. When months are zero or negative, no lookup happens and
        /// only a credit of 0 is recorded.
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
            if (vehicle.getMonths() > 0)
            {
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);
                int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
                logger.Debug("YearsInService :: " + yearsInService.ToString() + debugKey);
                // The key is built from the same arguments, in the same order, as the getFeeRate
                // call below, and is stored under the credit key rather than the new-fee key.
                response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + yearsInService.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                double creditFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(),
                                maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.CREDIT_FEE_RATE, creditFeeRate.ToString() ?? "");
                logger.Debug("Credit Fee Rate = " + creditFeeRate.ToString() + debugKey);
                // Credit uses the old vehicle's percent of travel, recorded raw before rounding.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                feeRate = creditFeeRate * mileagePercentage / 100;
                logger.Debug("Credit Fee Formula = " + mileagePercentage.ToString());
                // This text shows the percentage already divided by 100, so a rate of 1000 at 45.5
                // percent appears as 1000*0.455.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, creditFeeRate.ToString() + "*" + (mileagePercentage / 100).ToString());
            }
            // This value is set on both paths, so the response always has a credit figure, which
            // is 0 when months are not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, feeRate.ToString() ?? "");
            logger.Debug("creditFees = " + feeRate.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
