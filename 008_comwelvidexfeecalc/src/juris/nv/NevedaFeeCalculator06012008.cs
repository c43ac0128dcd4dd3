/*
 * Computes Nevada fees for one vehicle by overriding NevedaFeeCalculator01012008. getNewFees
 * writes the new fee into the response and getCreditFees writes the credit fee, each as a weight
 * fee plus an age fee, scaled by a travel percentage. Both methods take the same steps: read the
 * maximum gross weight from the weight group, then years in service, then do two getFeeRate
 * lookups whose fee type and vehicle type come from getFeeType and getTaxFeeVehicleType. Each
 * intermediate value, lookup key and formula is stored in the response under HandCalcKeys so the
 * result can be checked by hand. Neither method rounds the final fee; it is stored as the
 * before-round value.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using System;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.driver;

namespace com.welvidex.feecalc.juris.nv
{
    /**
    * <P>This class calculates new and credit fees for Nevada.</P>
    *
    * <P>Created on     Sep 30 2007</P>
    *
    * @see		        NevedaFeeCalculator06012008
    */
    public class NevedaFeeCalculator06012008 : NevedaFeeCalculator01012008
    {

        /// <summary>
        /// One static logger shared by every instance; it only receives the Debug traces written by
        /// both fee methods.
        /// </summary>
        private readonly static ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator06012008));

        /// <summary>
        /// Maps a maximum gross weight to a fee-type band: below 10000 gives DR, 10000 through
        /// 26000 gives UR, and 26001 or more gives TR. For example, 26000 gives UR and 26001 gives
        /// TR. The 26001 bound matches the purchase-price versus factory-price split used in both
        /// fee methods.
        /// </summary>
        public override string getFeeType(int maxGrossWeight)
        {
            if (maxGrossWeight < 10000)
            {
                return FeeTypes.DR;
            }
            else if (maxGrossWeight > 9999 && maxGrossWeight < 26001)
            {
                return FeeTypes.UR;
            }
            else
            {
                return FeeTypes.TR;
            }
        }
        /// <summary>
        /// Chooses the vehicle type for the tax-rate lookup. A fee type equal to the literal "DR"
        /// gives AA. Otherwise a weight under 10000 gives LIGHT_TRUCK, and anything else gives AA.
        /// A null feeType throws, because Equals is called on it.
        /// </summary>
        public override string getTaxFeeVehicleType(int maximumGrossWeight, string feeType)
        {
            if (feeType.Equals("DR"))
            {
                return VehicleTypes.AA;
            }
            else if (maximumGrossWeight < 10000)
            {
                return VehicleTypes.LIGHT_TRUCK;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }
        /// <summary>
        /// Builds the new-vehicle fee as (rounded weight fee + age fee) * new-travel percent / 100
        /// and records each step under the NEW_ keys. The age fee is price * rate / 1000, rounded
        /// to the nearest dollar, prorated by the vehicle's months, then raised to at least 6.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // The weight depends on both the vehicle's weight group number and the jurisdiction
            // code, so the same group can give different weights in different jurisdictions.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);
            ///YEARSINSERVICE
            int yearsInService = this.getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService);
            // The recorded key joins, with no separators, the same arguments that the lookup below
            // passes to getFeeRate, so it shows exactly which rate row was used.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                + vehicle.getMonths() + false);
            // The weight fee is looked up with the vehicle's own month count, so any proration for
            // months happens inside the rate table. The age fee, by contrast, is prorated
            // explicitly further down.
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
            // The unrounded rate is recorded first and only the rounded value goes into the fee
            // sum.
            weightFee = roundFee(weightFee);
            logger.Debug("weightFee = " + weightFee);
            double taxRate = 0;
            // The recorded key ends with the fixed 12 months that the lookup below passes.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight)
                + getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)) + 0 + CarrierTypes.ALL + CommadityClasses.A
                + 0 + vehicle.getFeeComputationDate() + yearsInService
                + 12 + false);
            // In this lookup, yearsInService fills the slot where the weight-fee lookup passes the
            // gross weight, so the rate depends on vehicle age within the weight band that
            // getFeeType chose.
            taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight),
                getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            yearsInService, 12, false);

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate + "");
            logger.Debug("taxRate = " + taxRate);
            double vehiclePrice = 0.0;
            // Vehicles up to 26000 use the purchase price; heavier ones use the factory price,
            // which is compared with the Nevada figure from the fee driver.
            if (maximumGrossWeight < 26001)
            {
                vehiclePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, vehiclePrice + "");
            }
            else
            {
                vehiclePrice = vehicle.getFactoryPrice();
                // The fee driver comes from the ServiceLocator singleton. Only the Nevada factory
                // price feeds the computation.
                FeeDriver fs = ServiceLocator.getInstance().getFeeDriver();
                double facPriceAsCO = fs.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                double facPriceAsNV = fs.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                // A factory price at or below the Nevada figure is replaced by it, and the earlier
                // tax rate is kept. A higher factory price is kept, but the tax rate is looked up
                // again with fee type "UR" in place of the banded type. For example, with a Nevada
                // figure of 45000, a factory price of 40000 becomes 45000 at the original rate,
                // while 50000 stays 50000 at the UR rate.
                if (vehiclePrice <= facPriceAsNV)
                {
                    vehiclePrice = facPriceAsNV;
                }
                else
                {
                    // This result replaces the taxRate found above, and the NEW_VEHICLE_TAX_RATE
                    // entry is set again with it.
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), "UR", getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    yearsInService, 12, false);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate + "");
                    logger.Debug("taxRate = " + taxRate);
                }
                response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, vehiclePrice + "");
            }
            logger.Debug("vehiclePrice = " + vehiclePrice);

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000) + ")");
            // The rate is applied per 1000 of price. For example, a price of 30000 with a rate of
            // 40 gives 1200 before rounding.
            double ageFee = (vehiclePrice * taxRate / 1000);
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()) + "");
            // The formula and age-fee entries are set a second time, now with the prorated
            // figures, after the unprorated ones written just above.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
            // Proration happens after rounding to the dollar, so the prorated age fee can carry
            // cents. For example, 1200 * 0.5 gives 600.
            ageFee = ageFee * getProrationFactor(vehicle.getMonths());
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
            logger.Debug("ageFee = " + ageFee);
            // The minimum of 6 is applied after proration. For example, a prorated 4.5 becomes 6.
            if (ageFee < 6)
            {
                ageFee = 6;
            }
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, ageFee + "");
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            // For example, a weight fee of 500 and an age fee of 600 at 25 percent travel give
            // (500 + 600) * 25 / 100 = 275. The result is left unrounded.
            double newFees = ((weightFee + ageFee) * (percentTravel) / 100);
            logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")*" + percentTravel + "/100 =" + newFees);
            // This formula string shows the percentage already divided by 100, while the debug
            // line above shows the percentage and the division separately.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")*" + percentTravel / 100);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
        /// <summary>
        /// Computes the credit for the previous registration with the same steps as getNewFees, but
        /// it writes the OLD_ keys and uses the old travel percentage.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            // The credit stays 0 unless the vehicle has months. With zero or negative months, only
            // CREDIT_FEE_BEFORE_ROUND is written, as 0.
            double oldFees = 0;
            if (vehicle.getMonths() > 0)
            {
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

                ///YEARSINSERVICE
                int yearsInService = this.getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
                logger.Debug("YearsInService :: " + yearsInService);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                    + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                    + vehicle.getMonths() + false);
                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");
                weightFee = roundFee(weightFee);
                logger.Debug("weightFee = " + weightFee);
                double taxRate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight)
                    + getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)) + 0 + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate() + yearsInService
                    + 12 + false);
                // As in getNewFees, the lookup uses a fixed 12 months, as the recorded key
                // shows.
                taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight),
                    getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                yearsInService, 12, false);

                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate + "");
                logger.Debug("taxRate = " + taxRate);
                double vehiclePrice = 0.0;
                if (maximumGrossWeight < 26001)
                {
                    vehiclePrice = vehicle.getPurchasePrice();
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, vehiclePrice + "");
                }
                else
                {
                    vehiclePrice = vehicle.getFactoryPrice();
                    FeeDriver fs = ServiceLocator.getInstance().getFeeDriver();
                    double facPriceAsCO = fs.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                    double facPriceAsNV = fs.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                    // Same factory-price floor and UR re-lookup as in getNewFees; the second
                    // lookup replaces the taxRate recorded above.
                    if (vehiclePrice <= facPriceAsNV)
                    {
                        vehiclePrice = facPriceAsNV;
                    }
                    else
                    {
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), "UR", getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        yearsInService, 12, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate + "");
                        logger.Debug("taxRate = " + taxRate);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, vehiclePrice + "");
                }
                logger.Debug("vehiclePrice = " + vehiclePrice);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000) + ")");

                double ageFee = (vehiclePrice * taxRate / 1000);
                ageFee = roundToNearestDollar(ageFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()) + "");
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
                // As in getNewFees, the age fee is rounded to the dollar first, then prorated by
                // the vehicle's months, then raised to at least 6.
                ageFee = ageFee * getProrationFactor(vehicle.getMonths());
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                logger.Debug("ageFee = " + ageFee);
                if (ageFee < 6)
                {
                    ageFee = 6;
                }
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, ageFee + "");
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);
                // The credit sum uses the same weight fee plus age fee form, with
                // getPercentTravelOld instead of the new-travel percentage.
                oldFees = ((weightFee + ageFee) * (percentTravel) / 100);
                logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")*" + percentTravel + "/100 =" + oldFees);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")*" + percentTravel / 100);
            }
            // Written whether or not the months branch ran, so the response always holds a
            // before-round credit value.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
    }
}
