/*
 * Computes two fee amounts for one vehicle in one jurisdiction, a new fee and a credit fee, and
 * records each intermediate value in the response under hand-calc keys. Both public fee methods
 * follow the same path. They look up maximum gross weight and years in service, fetch a weight
 * fee, and pick a tax-rate row through getFeeType and getTaxFeeVehicleType. They then derive an
 * age fee from a vehicle price, prorate it and apply a minimum, and scale the sum by a travel
 * percentage. Rate lookup, rounding, proration and years in service come from the inherited
 * calculator.
 */
using System;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nv
{
    /// <summary>
    /// Adds the two weight-based selectors and overrides getNewFees and getCreditFees; everything
    /// else comes from NevedaFeeCalculator01012007.
    /// </summary>
    public class NevedaFeeCalculator01012008 : NevedaFeeCalculator01012007
    {
        /// <summary>
        /// Splits weight into three bands: below 10000 gives DR, 10000 through 26000 gives UR, and
        /// 26001 and up gives TR. Each int falls in exactly one band; for example 26000 is UR and
        /// 26001 is TR.
        /// </summary>
        public virtual string getFeeType(int maxGrossWeight)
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
        /// Chooses the vehicle-type part of the tax-rate lookup. A feeType equal to the literal
        /// "DR" gives AA regardless of weight. Otherwise a weight below 10000 gives LIGHT_TRUCK and
        /// anything heavier gives AA. feeType must not be null, because Equals is called on it.
        /// </summary>
        public virtual string getTaxFeeVehicleType(int maximumGrossWeight, string feeType)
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
        /// Shared static logger; all debug output of both fee methods goes through it.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator01012008));

        /// <summary>
        /// Fills the NEW_VEHICLE_* and NEW_FEE_* entries of response and returns nothing. The
        /// computed amount is left in NEW_FEE_BEFORE_ROUND, unrounded.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // This weight, taken from the vehicle's weight group for this jurisdiction, drives the
            // weight-fee row, the fee-type band and the choice of price source below.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

            int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService.ToString());

            // The key string concatenates the same arguments passed to getFeeRate on the next
            // line, so the recorded key describes the row actually looked up. Change the two
            // together.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());
            // The weight fee always uses fee type RF and vehicle type AA, keyed by weight and the
            // vehicle's months, so its proration comes from the rate table and not from
            // getProrationFactor. The raw value is recorded before roundFee.
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + (weightFee).ToString());
            weightFee = roundFee(weightFee);
            logger.Debug("weightFee = " + weightFee.ToString());

            // getFeeType and getTaxFeeVehicleType are called again for the lookup below; for the
            // same weight they give the same row as this key.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight) + getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + 12.ToString() + false.ToString());
            // The tax rate lookup is keyed by years in service, not weight, and always uses 12
            // months, so proration is applied only once, later, by getProrationFactor. The
            // hand-calc key above records the same 12 months.
            double taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight), getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + (taxRate).ToString());
            logger.Debug("taxRate = " + taxRate.ToString());

            // At 26000 and below the purchase price is used. Above that, the factory price is
            // used, replaced by the NV factory price when it equals the CO factory price for the
            // same vehicle type, model year and axles. Only one of the two price keys is set per
            // call.
            double vehiclePrice = 0.0;
            if (maximumGrossWeight < 26001)
            {
                vehiclePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + (vehiclePrice).ToString());
            }
            else
            {
                vehiclePrice = vehicle.getFactoryPrice();
                var feeDriver = ServiceLocator.getInstance().getFeeDriver();
                double factoryPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
                double factoryPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                if (vehiclePrice == factoryPriceCO)
                {
                    vehiclePrice = factoryPriceNV;
                }

                response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, "" + (vehiclePrice).ToString());
            }
            logger.Debug("vehiclePrice = " + vehiclePrice.ToString());

            // The tax rate is applied per thousand of price: a price of 20000 at rate 40 gives
            // 20000 * 40 / 1000 = 800.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice.ToString() + "*" + ((taxRate / 1000.0)).ToString() + ")");
            double ageFee = vehiclePrice * taxRate / 1000.0;
            ageFee = roundToNearestDollar(ageFee);

            // The age fee is rounded twice, before and after proration. If getProrationFactor
            // returns 0.5, 800 becomes 400, while 851 would become 425.5 before the second
            // rounding. AGE_FEE_FORMULA and AGE_FEE are each set twice below, first with a formula
            // string and then with the next stage's value.
            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, "" + (getProrationFactor(vehicle.getMonths())).ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee.ToString() + "*" + getProrationFactor(vehicle.getMonths()).ToString());
            ageFee = ageFee * getProrationFactor(vehicle.getMonths());
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "roundToNearestDollar(" + ageFee.ToString() + ")");
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + (ageFee).ToString());
            logger.Debug("ageFee = " + ageFee.ToString());

            // The minimum of 6 is applied after proration and both roundings. For example, a price
            // of 1000 at rate 4 gives 4, which is raised to 6. AGE_FEE holds the value before this
            // minimum and AGE_FEE_FINAL the value after.
            if (ageFee < 6)
            {
                ageFee = 6;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, "" + (ageFee).ToString());
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + (percentTravel).ToString());

            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

            // percentTravel is a percentage, not a fraction. A weight fee of 300, an age fee of
            // 400 and 50 percent give (300 + 400) * 50 / 100 = 350. The result is not rounded
            // here.
            double newFees = (weightFee + ageFee) * percentTravel / 100;

            logger.Debug("New Fees = (" + weightFee.ToString() + "+" + ageFee.ToString() + ")*" + percentTravel.ToString() + "/100 =" + newFees.ToString());

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + ageFee.ToString() + ")*" + (percentTravel / 100).ToString());
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + (newFees).ToString());

            logger.Debug("newFees = " + newFees.ToString());
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Performs the same steps as getNewFees but writes OLD_VEHICLE_* and CREDIT_FEE_* keys and
        /// uses the old travel percentage. A change to one calculation needs the same change here,
        /// or new and credit fees will be computed differently.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Weight and years in service are computed from the same vehicle and jurisdiction as
            // in getNewFees, so both methods see equal values for one vehicle.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

            int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService.ToString());

            // Uses the same RF/AA weight-fee lookup as the new-fee path, with the same
            // months-based proration inside the rate table.
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + (weightFee).ToString());
            weightFee = roundFee(weightFee);
            logger.Debug("weightFee = " + weightFee.ToString());

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight) + getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + 12.ToString() + false.ToString());
            // The tax-rate lookup is again keyed by years in service with 12 months, so only
            // getProrationFactor prorates the age fee.
            double taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight), getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + (taxRate).ToString());
            logger.Debug("taxRate = " + taxRate.ToString());

            double vehiclePrice = 0.0;
            // Uses the same price rule as getNewFees: purchase price up to 26000, otherwise the
            // factory price, swapped for the NV price when it matches the CO price.
            if (maximumGrossWeight < 26001)
            {
                vehiclePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + (vehiclePrice).ToString());
            }
            else
            {
                vehiclePrice = vehicle.getFactoryPrice();
                var feeDriver = ServiceLocator.getInstance().getFeeDriver();
                double factoryPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
                double factoryPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                if (vehiclePrice == factoryPriceCO)
                {
                    vehiclePrice = factoryPriceNV;
                }

                response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, "" + (vehiclePrice).ToString());
            }
            logger.Debug("vehiclePrice = " + vehiclePrice.ToString());

            response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice.ToString() + "*" + ((taxRate / 1000.0)).ToString() + ")");
            // The age fee per thousand of price, rounded, prorated and rounded again, mirrors the
            // new-fee path step for step.
            double ageFee = vehiclePrice * taxRate / 1000.0;
            ageFee = roundToNearestDollar(ageFee);

            response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, "" + (getProrationFactor(vehicle.getMonths())).ToString());
            response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee.ToString() + "*" + getProrationFactor(vehicle.getMonths()).ToString());
            ageFee = ageFee * getProrationFactor(vehicle.getMonths());
            response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "roundToNearestDollar(" + ageFee.ToString() + ")");
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + (ageFee).ToString());
            logger.Debug("ageFee = " + ageFee.ToString());

            // The same minimum age fee of 6 applies to the credit.
            if (ageFee < 6)
            {
                ageFee = 6;
            }

            response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, "" + (ageFee).ToString());
            // This is the only input that differs from getNewFees: the old travel percentage
            // replaces the new one.
            double percentTravel = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + (percentTravel).ToString());

            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

            // Despite the name newFees, this holds the credit amount, stored unrounded as
            // CREDIT_FEE_BEFORE_ROUND.
            double newFees = (weightFee + ageFee) * percentTravel / 100;

            logger.Debug("New Fees = (" + weightFee.ToString() + "+" + ageFee.ToString() + ")*" + percentTravel.ToString() + "/100 =" + newFees.ToString());

            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + ageFee.ToString() + ")*" + (percentTravel / 100).ToString());
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + (newFees).ToString());

            logger.Debug("oldFees = " + newFees.ToString());
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
    }
}
