/*
 * Computes two fees for one vehicle in one jurisdiction: a new-vehicle fee in getNewFees and a
 * credit (old-vehicle) fee in getCreditFees. Each fee is a weight fee plus an age fee. Both
 * methods follow the same path: look up the weight, floor the factory price for heavy vehicles,
 * look up a weight-fee rate and a tax rate through getFeeRate, then prorate, round and scale by a
 * travel percentage. Every lookup key, rate, formula string and intermediate amount is written
 * into the VehicleFeeResponse, so the response shows how the hand calculation was done.
 */
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.nv
{
    /// <summary>
    /// Overrides both fee methods of NevedaFeeCalculator10012017. The two bodies differ only in
    /// which travel percentage they read (new or old), which response keys they fill, and the
    /// months &gt; 0 gate that the credit path adds.
    /// </summary>
    public class NevedaFeeCalculator02182021 : NevedaFeeCalculator10012017
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator02182021));

        /// <summary>
        /// Returns nothing; the result is the set of NEW_* entries and NEW_FEE_BEFORE_ROUND written
        /// into response. The final sum is left unrounded here.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            // Appended to each log line so entries from different vehicles and jurisdictions can
            // be told apart.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // The weight comes from the vehicle's weight group number within this jurisdiction. It
            // feeds the weight-fee lookup, the 26001 threshold and the choice of tax fee type.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

            // The axle count used for the price lookup is capped at 3: 5 axles look up as 3, while
            // 2 stays 2.
            int axels = vehicle.getAxels();
            if (axels > 3)
            {
                axels = 3;
            }

            // This reference price is keyed by vehicle type, model year and capped axles. It
            // serves both as a floor for heavy vehicles' prices and as an input to
            // getFeeTypeCompareFactoryPrice.
            double higherPrice = driver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), axels);

            double price = 0.0;
            price = vehicle.getFactoryPrice();

            // The factory price is multiplied by the query's exchange rate only when this config
            // flag is false and the base jurisdiction does not match British Columbia. Otherwise
            // the price is used as stored.
            bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 0;
            if (!calcCanadianFeeInUsDollar && !StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[] { Jurisdictions.BRITISH_COLUMBIA }))
            {
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);
                price *= exchangeRate;
            }

            // Example: price 40000, higherPrice 55000 and weight 30000 give price 55000. At weight
            // 20000 the price stays 40000, and a price of 60000 is never lowered.
            if (price <= higherPrice && weight >= 26001)
            {
                price = higherPrice;
            }
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + weight);
            logger.Debug("MaximumGrossWeight = " + weight);

            // Years in service as of the fee computation date; this becomes the lookup value for
            // the tax rate.
            int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yearsInService);
            logger.Debug("YearsInService :: " + yearsInService);

            // Treated as a 0–100 value, since each use divides it by 100.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            //weight fee
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, "" + (jurisdiction.getJurisdiction()
                + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true));
            // Looks up the registration weight-fee rate by weight and the vehicle's months, with
            // the final flag true. The key string above is built from the same arguments so the
            // response shows this exact lookup.
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA,
                0, CarrierTypes.ALL, CommadityClasses.A,
                0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + weightFee);
            // The formula string is recorded from the unscaled rate, before the mileage share is
            // applied.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "" + (weightFee + "*(" + mileagePercentage + "/" + 100 + ")"));
            // Example: a rate of 1200 with 25 percent travel gives 1200 * 25 / 100 = 300 before
            // roundFee.
            weightFee *= mileagePercentage;
            weightFee /= 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
            weightFee = roundFee(weightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFee);
            logger.Debug("weightFee = " + weightFee);

            //	age fee
            double taxRate = 0;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, "" + (jurisdiction.getJurisdiction()
                + getFeeTypeCompareFactoryPrice(weight, price, higherPrice) + getTaxFeeVehicleType(weight, getFeeTypeCompareFactoryPrice(weight, price, higherPrice)) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                + vehicle.getFeeComputationDate() + yearsInService + 12 + false));
            // The fee type is picked from weight, price and higherPrice, and the vehicle type is
            // then derived from weight and that fee type. The lookup value is yearsInService over
            // a fixed 12, with the final flag false. The key string above repeats these same
            // calls.
            taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeTypeCompareFactoryPrice(weight, price, higherPrice),
                getTaxFeeVehicleType(weight, getFeeTypeCompareFactoryPrice(weight, price, higherPrice)), 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate);
            logger.Debug("taxRate = " + taxRate);
            response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, "" + price);
            logger.Debug("vehiclePrice = " + price);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + price + "*" + (taxRate / 1000) + ")");
            // The rate is per thousand of price. Example: price 50000 and taxRate 30 give 50000 *
            // 30 / 1000 = 1500, which is then rounded to the nearest dollar.
            double ageFee = price * taxRate / 1000;
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, "" + getProrationFactor(vehicle.getMonths()));
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "" + (ageFee + "*" + getProrationFactor(vehicle.getMonths())));            
            // The dollar-rounded age fee is multiplied by the proration factor for the vehicle's
            // months, and only then rounded with roundFee.
            ageFee = roundFee(ageFee * getProrationFactor(vehicle.getMonths()));
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + ageFee);
            logger.Debug("ageFee = " + ageFee);

            // The 16 minimum applies to the prorated amount before the mileage share. The final
            // age fee can therefore fall below 16: a prorated 10 becomes 16, and at 25 percent
            // travel that ends as 4.
            if (ageFee < 16)
            {
                ageFee = 16;
            }
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER, "" + (ageFee + "*(" + mileagePercentage + "/" + 100 + ")"));
            ageFee *= mileagePercentage;
            ageFee /= 100;
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + ageFee);
            ageFee = roundFee(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, "" + ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, "" + ageFee);

            // The weight fee and age fee are each already rounded; their sum is stored without
            // further rounding.
            double newFees = weightFee + ageFee;
            logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")=" + newFees);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Same calculation as getNewFees, but it uses the old travel percentage and fills OLD_*
        /// keys plus CREDIT_FEE_COMPUTE. The credit is computed only when the vehicle has a
        /// positive month count.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double oldFees = 0;

  			// With zero or negative months, no lookup runs and the credit stays 0.
  			if (vehicle.getMonths() > 0)
			{
				int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + weight);
				logger.Debug("MaximumGrossWeight = " + weight);

				FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

				int axels = vehicle.getAxels();
				if (axels > 3)
				{
					axels = 3;
				}
                double highestListPrice = driver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), axels);
                // The same reference price as the new-fee path; it floors heavy vehicles' prices
                // and drives the choice of tax fee type below.
                double higherPrice = driver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), axels);

				double price = 0.0;
				price = vehicle.getFactoryPrice();
				bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 0;
				if (!calcCanadianFeeInUsDollar && !StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[] { Jurisdictions.BRITISH_COLUMBIA }))
				{
					exchangeRate = query.getExchangeRate();
					logger.Debug("exchangeRate = " + exchangeRate);
					price *= exchangeRate;
				}

				if (price <= higherPrice && weight >= 26001)
				{
					price = higherPrice;
				}

				int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yearsInService);
				logger.Debug("YearsInService :: " + yearsInService);

				// The old travel share replaces the new one; it scales both the weight fee and the
				// age fee below.
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

				//weight fee
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, "" + (jurisdiction.getJurisdiction()
					+ FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
					+ vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true));
				double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA,
					0, CarrierTypes.ALL, CommadityClasses.A,
					0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + weightFee);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "" + (weightFee + "*(" + mileagePercentage + "/" + 100 + ")"));
				weightFee *= mileagePercentage;
				weightFee /= 100;
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
				weightFee = roundFee(weightFee);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFee);
				logger.Debug("weightFee = " + weightFee);

				//	age fee
				double taxRate = 0;
                // The tax-rate lookup matches the new-fee path: the fee type comes from weight and
                // the floored price, and yearsInService is used over 12.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, "" + (jurisdiction.getJurisdiction()
                    + getFeeTypeCompareFactoryPrice(weight, price, higherPrice) + getTaxFeeVehicleType(weight, getFeeTypeCompareFactoryPrice(weight, price, higherPrice)) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + yearsInService + 12 + false));
                taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeTypeCompareFactoryPrice(weight, price, higherPrice),
                    getTaxFeeVehicleType(weight, getFeeTypeCompareFactoryPrice(weight, price, higherPrice)), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
                
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);
				logger.Debug("taxRate = " + taxRate);
				response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, "" + price);
				logger.Debug("vehiclePrice = " + price);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + price + "*" + (taxRate / 1000) + ")");
				double ageFee = price * taxRate / 1000;
				ageFee = roundToNearestDollar(ageFee);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);
				response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, "" + getProrationFactor(vehicle.getMonths()));
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "" + (ageFee + "*" + getProrationFactor(vehicle.getMonths())));
                ageFee = roundFee(ageFee * getProrationFactor(vehicle.getMonths()));
		        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);
				logger.Debug("ageFee = " + ageFee);

				// As in the new-fee path, the 16 minimum is applied before scaling by the old
				// travel percentage.
				if (ageFee < 16)
				{
					ageFee = 16;
				}
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER, "" + (ageFee + "*(" + mileagePercentage + "/" + 100 + ")"));
				ageFee *= mileagePercentage;
				ageFee /= 100;
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);
				ageFee = roundFee(ageFee);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, "" + ageFee);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, "" + ageFee);

				// The credit is the sum of the rounded weight fee and the rounded age fee.
				oldFees = weightFee + ageFee;
				logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")=" + oldFees);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")");
			}
			
			// Written on both branches, so a vehicle with no months still gets a
			// CREDIT_FEE_BEFORE_ROUND of 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			logger.Debug("oldFees = " + oldFees);

			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}
	}
}
