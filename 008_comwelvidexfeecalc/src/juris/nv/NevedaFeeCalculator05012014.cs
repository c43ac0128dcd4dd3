/*
 * Computes a vehicle's new-registration fee and its credit fee for this jurisdiction, and sets the
 * weight bands that choose the fee type and the tax vehicle type. getNewFees and getCreditFees run
 * the same steps: look up maximum gross weight, compute years in service, look up a weight fee and
 * a tax rate, turn a vehicle price and that rate into an age fee, prorate it by months, raise it
 * to at least 6, then scale the sum by a travel percentage. getFeeType and getTaxFeeVehicleType
 * feed the tax-rate lookup in both paths. Each step's value and the key text of each rate lookup
 * are written into the response, so the response is a full hand-calculation record. Neither method
 * returns a value; the unrounded total is stored in the response.
 */
using System;
using System.Data.SqlClient;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nv
{
    /// <summary>
    /// Inherits from NevedaFeeCalculator06012008 and overrides its weight banding and both fee
    /// computations. getFeeRate, roundFee, roundToNearestDollar, getYearsInService,
    /// getProrationFactor and debugKey are not defined here, so they come from the base hierarchy.
    /// </summary>
    public class NevedaFeeCalculator05012014 : NevedaFeeCalculator06012008
    {

        private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator05012014));

        /// <summary>
        /// Three weight bands: below 10000 gives DR, 10000 through 26000 gives UR, and above 26000
        /// gives TR. For example, 9999 gives DR, 26000 gives UR and 26001 gives TR. The 26001 bound
        /// is the same one both fee methods use to choose between purchase price and factory price.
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
        /// A DR fee type always gives AA. Otherwise a weight under 10000 gives LIGHT_TRUCK, and any
        /// other weight gives AA. Because getFeeType returns DR for every weight under 10000,
        /// callers here that pass getFeeType's result never reach LIGHT_TRUCK. A null feeType
        /// throws NullReferenceException at the Equals call.
        /// </summary>
        public override string getTaxFeeVehicleType(int maximumGrossWeight, string feeType)
        {
            if (feeType.Equals("DR"))
            {
                return VehicleTypes.AA;
            }
            else if (maximumGrossWeight < 10000)
            {
                //-- light truck --
                return VehicleTypes.LIGHT_TRUCK;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        /// <summary>
        /// Writes every intermediate figure under a NEW_ key. The final figure, (rounded weight fee
        /// + floored age fee) * percent travel new / 100, goes to NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);


            //--- Begin Debug ---
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            //--- End Debug ---

            //(1) Get the Maximum Gross Weight for the vehicle.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // Each response entry holds text, so numbers are converted with ToString or by
            // concatenating an empty string.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

            //(2) Compute the Years In Service[Equipment Age]
            int ages = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, ages.ToString());
            logger.Debug("YearsInService :: " + ages.ToString());


            //--------Begin Part 3:Compute Weight Fee--------------
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());
            // The weight-fee lookup fixes RF and AA and passes gross weight and months. The
            // tax-rate lookup instead passes age and 12.
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);

            // The raw looked-up value is stored before roundFee. Only the rounded value goes into
            // the total and the compute formula.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");

            weightFee = roundFee(weightFee);
            logger.Debug("weightFee = " + weightFee);
            //--------End Part 3--------------


            //--------Begin Part 4:Compute Fuel Tax-------------
            double taxRate = 0;
            // getFeeType is called several times with the same weight, and it gives the same
            // result each time. For example, weight 30000 builds the key with TR and AA.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(maximumGrossWeight) + this.getTaxFeeVehicleType(maximumGrossWeight, this.getFeeType(maximumGrossWeight)) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + ages.ToString() + 12.ToString() + false.ToString());
            // The tax rate lookup always passes 12 months, as the stored key text records.
            // Proration by months is applied later to the age fee instead.
            taxRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(maximumGrossWeight), this.getTaxFeeVehicleType(maximumGrossWeight, this.getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), ages, 12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate + "");
            logger.Debug("taxRate = " + taxRate);

            // Weights up to 26000 are priced from the purchase price, and heavier weights from the
            // factory price.
            double vehiclePrice = 0;
            double ageFee;
            if (maximumGrossWeight < 26001)
            {
                //--Bus or Truck--
                vehiclePrice = vehicle.getPurchasePrice();
                // When the config flag is false, the purchase price is replaced by the CAD
                // purchase price times the query's exchange rate. For example, 40000 at a rate of
                // 0.8 gives 32000. When the flag is true, the plain purchase price is kept and no
                // exchange rate is read.
                bool useCadValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                if (!useCadValue)
                {
                    exchangeRate = query.getExchangeRate();

                    logger.Debug("exchangeRate = " + exchangeRate);
                    //CONVERT IN US $
                    vehiclePrice = vehicle.getPurchasePriceCad();
                    vehiclePrice *= exchangeRate;
                }
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, vehiclePrice + "");
            }
            else
            {
                //--Truck Tractor--
                vehiclePrice = vehicle.getFactoryPrice();
                // In this branch the factory price itself is multiplied by the exchange rate; no
                // CAD getter is used.
                bool useCadValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                if (!useCadValue)
                {
                    exchangeRate = query.getExchangeRate();

                    logger.Debug("exchangeRate = " + exchangeRate);
                    //CONVERT IN US $
                    vehiclePrice *= exchangeRate;
                }

                // The fee driver looks up table factory prices by vehicle type, model year and
                // axle count.
                FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

                double facPriceCO = driver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
                double facPriceNV = driver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                // If the converted factory price exceeds the NV table price, the tax rate is
                // looked up again with fee type UR. This replaces both the earlier rate and its
                // response entry, but TAX_RATE_KEY is not rewritten. Otherwise the table price
                // becomes the vehicle price, so the price used is never below facPriceNV.
                if (vehiclePrice > facPriceNV)
                {
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), "UR", this.getTaxFeeVehicleType(maximumGrossWeight, this.getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), ages, 12, false);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate + "");
                    logger.Debug("taxRate = " + taxRate);
                }
                else
                {
                    vehiclePrice = facPriceNV;
                }
                response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, vehiclePrice + "");
            }
            logger.Debug("vehiclePrice = " + vehiclePrice);
            // The tax rate applies per thousand of price. For example, price 50000 at rate 12
            // gives 50000 * 12 / 1000 = 600, which is then rounded to the nearest dollar. The
            // formula entry written here is overwritten by the proration formula below.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000) + ")");
            ageFee = vehiclePrice * taxRate / 1000;
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");

            // Rounding happens before proration, so the prorated age fee can carry cents. The
            // proration factor is computed again for each of these three uses with the same
            // months.
            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()) + "");
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
            ageFee = ageFee * getProrationFactor(vehicle.getMonths());
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
            logger.Debug("ageFee = " + ageFee);
            //Enhancements - Added Code for Min Age Fee,when Age Fee<6
            if (ageFee < 6)
            {
                ageFee = 6.00;
            }

            // AGE_FEE holds the prorated value before the floor of 6. AGE_FEE_FINAL holds the
            // value that goes into the total.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, ageFee + "");
            //--------End Part 4--------------

            //--------Begin Part 5:Credit Original Purchase - Mileage % Before/After Issuance--------------
            double mileagePercent = jurisdiction.getPercentTravelNew();

            // The travel figure is a percentage, not a fraction: 60 means 60 percent, which is why
            // the total is divided by 100.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercent + "");
            logger.Debug("After rounding Mileage Percentage = " + mileagePercent);

            //------- Now Calculate Compute Fees----

            double newFees = (weightFee + ageFee) * mileagePercent / 100;
            // Example: weight fee 300, age fee 600 and percent 60 give (300 + 600) * 60 / 100 =
            // 540. The NEW_FEE_COMPUTE text stores the percent already divided by 100, for example
            // 0.6.
            logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")*" + mileagePercent + "/100 =" + newFees);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")*" + mileagePercent / 100);
            // This method does not round the total.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

            //-------End Credit Original Purchase - Mileage % Before/After Issuance---------
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Repeats the new-fee steps for the credit side, reading percent travel old and writing
        /// OLD_ and CREDIT_ keys. When months is zero or negative, every step is skipped and
        /// CREDIT_FEE_BEFORE_ROUND is set to 0.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);


            //--- Begin Debug ---
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            //--- End Debug ---

            //-------Begin Part 6:Compute Credit Fees------
            double oldFees = 0;

            // This guard keeps the weight-fee lookup and getProrationFactor from being called with
            // zero or negative months.
            if (vehicle.getMonths() > 0)
            {
                //-------Begin Part 6.1:Compute a month's portion of original cost of license -----
                //(1) Get the Maximum Gross Weight for the vehicle.
                //Note.Use the customer input 'Maximum Gross Weight'
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

                //(2) Compute the Years In Service[Age]
                int ages = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, ages.ToString());
                logger.Debug("YearsInService :: " + ages.ToString());

                //--------Begin Part 3:Compute Weight Fee--------------
                //isrenewal = false for weightfee so last parameter is hard coded to false.NOTE: when this becomes
                //necessary to be changed,make this into a method parameter.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());
                // The lookup arguments match the new-fee path exactly. The two paths differ only
                // in the keys they write and the percent source, so a change to rates or steps
                // must be made in both methods.
                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");

                weightFee = roundFee(weightFee);
                logger.Debug("weightFee = " + weightFee);
                //--------End Part 3--------------


                //--------Begin Part 4:Compute Fuel Tax-------------
                double taxRate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(maximumGrossWeight) + this.getTaxFeeVehicleType(maximumGrossWeight, this.getFeeType(maximumGrossWeight)) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + ages.ToString() + 12.ToString() + false.ToString());
                taxRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(maximumGrossWeight), this.getTaxFeeVehicleType(maximumGrossWeight, this.getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), ages, 12, false);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate + "");
                logger.Debug("taxRate = " + taxRate);

                double vehiclePrice = 0;
                double ageFee;

                // Uses the same 26001 bound and the same currency handling as getNewFees, but
                // writes OLD_ price keys.
                if (maximumGrossWeight < 26001)
                {
                    //--Bus or Truck--
                    vehiclePrice = vehicle.getPurchasePrice();

                    bool useCadValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                    double exchangeRate = 0;
                    if (!useCadValue)
                    {
                        exchangeRate = query.getExchangeRate();

                        logger.Debug("exchangeRate = " + exchangeRate);
                        //CONVERT IN US $
                        vehiclePrice = vehicle.getPurchasePriceCad();
                        vehiclePrice *= exchangeRate;
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, vehiclePrice + "");
                }
                else
                {
                    //--Truck Tractor--
                    vehiclePrice = vehicle.getFactoryPrice();
                    bool useCadValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                    double exchangeRate = 0;
                    if (!useCadValue)
                    {
                        exchangeRate = query.getExchangeRate();

                        logger.Debug("exchangeRate = " + exchangeRate);
                        //CONVERT IN US $
                        vehiclePrice *= exchangeRate;
                    }

                    FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

                    double facPriceCO = driver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                    double facPriceNV = driver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());

                    // As in the new-fee path, a converted factory price above the NV table price
                    // switches the tax rate to a UR lookup and replaces OLD_VEHICLE_TAX_RATE.
                    // Otherwise the table price is used.
                    if (vehiclePrice > facPriceNV)
                    {
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), "UR", this.getTaxFeeVehicleType(maximumGrossWeight, this.getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), ages, 12, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate + "");
                        logger.Debug("taxRate = " + taxRate);
                    }
                    else
                    {
                        vehiclePrice = facPriceNV;
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, vehiclePrice + "");
                }

                logger.Debug("vehiclePrice = " + vehiclePrice);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000) + ")");
                // The rate is per thousand of price, rounded to the nearest dollar before
                // proration. For example, 20000 at rate 9 gives 180.
                ageFee = vehiclePrice * taxRate / 1000;
                ageFee = roundToNearestDollar(ageFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()) + "");
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
                ageFee = ageFee * getProrationFactor(vehicle.getMonths());
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                logger.Debug("ageFee = " + ageFee);
                //Enhancements - Added Code for Min Age Fee,when Age Fee<6
                if (ageFee < 6)
                {
                    ageFee = 6.00;
                }

                // The floor of 6 applies after proration, so even a very short term contributes at
                // least 6 before the travel percentage.
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, ageFee + "");
                //--------End Part 4--------------


                //--------Begin Part 5:Credit Original Purchase - Mileage % Before/After Issuance--------------
                double mileagePercent = jurisdiction.getPercentTravelOld();

                // Uses the old travel percentage. Together with the OLD_ keys, this is the only
                // input that differs from getNewFees.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercent + "");
                logger.Debug("After rounding Mileage Percentage = " + mileagePercent);

                //------- Now Calculate Compute Fees----

                oldFees = (weightFee + ageFee) * mileagePercent / 100;
                logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")*" + mileagePercent + "/100 =" + oldFees);
                // The stored compute text holds the percent divided by 100, matching
                // NEW_FEE_COMPUTE in the new-fee path.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")*" + mileagePercent / 100);
            }

            // Written whether or not months is positive, so the key is always present, with 0 when
            // the computation was skipped.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            //------End Credit Original Purchase- Mileage % Before/After Issuance---------

            logger.Debug("oldFees = " + oldFees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
    }
}
