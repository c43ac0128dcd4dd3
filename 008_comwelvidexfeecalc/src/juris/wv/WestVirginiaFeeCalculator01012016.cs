/*
 * Works out a vehicle's new-registration fee and the credit for its old registration, writing each
 * intermediate value into the VehicleFeeResponse under HandCalcKeys and to the debug log. Both
 * methods take the same steps: store and round the travel percentage, settle the purchase price
 * (optionally converted with the query's exchange rate), count years in service, then add a weight
 * fee and a purchase-price tax and scale the sum by the travel percentage. Vehicles of type
 * VehicleTypes.BS get a weight built from seats and unladen weight, while other vehicles use the
 * weight group's registered weight. The result is left unrounded in the response under a
 * before-round key.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;

namespace com.welvidex.feecalc.juris.wv
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee steps of the 05012014 calculator it extends.
    /// debugKey, getFeeRate, getFeeType, getVehicleType, roundFee, roundPercentageTravel and
    /// getYearsSincePurchage are inherited.
    /// </summary>
    public class WestVirginiaFeeCalculator01012016 : WestVirginiaFeeCalculator05012014
    {
        /// <summary>
        /// Static logger shared by all instances. Each message below ends with debugKey so that
        /// lines for one vehicle and jurisdiction can be grouped.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator01012016));

        /// <summary>
        /// New fee calculation from 2016 January
        /// </summary>
        public override void getNewFees(Query query, busobj.FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, busobj.VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key is built once per call and appended to every log line of this method.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            WestVirginiaFeeCalculator01012016.logger.Debug("ENTRY" + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("Query = " + query?.ToString() + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);

            // The raw travel percentage is stored before rounding. The record therefore keeps the
            // input here and, through NEW_FEE_COMPUTE, the rounded value actually used.
            double mileagepercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagepercentage.ToString() ?? "");
            mileagepercentage = roundPercentageTravel(mileagepercentage);
            WestVirginiaFeeCalculator01012016.logger.Debug("After rounding Mileage Percentage = " + mileagepercentage);

            // When this setting is false, the price is the Cad field multiplied by the query's
            // exchange rate. When it is true, getPurchasePrice is used unchanged, and exchangeRate
            // stays 0 and is never read.
            bool reverseCalcExchangeRate = com.welvidex.feecalc.util.ConfigManager.getBooleanValue(com.welvidex.feecalc.util.ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 0;
            double purchasePrice = vehicle.getPurchasePrice();

            if (!reverseCalcExchangeRate)
            {
                exchangeRate = query.getExchangeRate();
                WestVirginiaFeeCalculator01012016.logger.Debug("exchangeRate = " + exchangeRate);
                purchasePrice = vehicle.getPurchasePriceCad();
                // Example: a Cad price of 40000 with an exchange rate of 0.75 gives a
                // purchasePrice of 30000, which every tax computation below uses.
                purchasePrice = purchasePrice * exchangeRate;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
            WestVirginiaFeeCalculator01012016.logger.Debug("purchasePrice = " + purchasePrice);

            // One is added to the count from getYearsSincePurchage, so a result of 0 becomes a
            // yearsInService of 1. The count runs to the fleet's effective date, and the value
            // fills the weight slot of the tax-rate lookup below.
            int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
            WestVirginiaFeeCalculator01012016.logger.Debug("YearsInService :: " + yearsInService);
            double rate = 0;

            // This is the registered weight for the vehicle's weight group in this jurisdiction.
            // It is compared with the old vehicle's weight, and for non-BS vehicles it is the
            // weight used in the weight-fee lookup.
            int newRegWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            bool diffOldNewRegWeight = false;

            // The supplement counts as an amendment when it is AMEND_VEHICLE, or when it is
            // COMBINED and the response service type is AMEND_VEHICLE. In that case the response
            // must carry the old weight group and the old vehicle, because both are dereferenced
            // without a null check.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                int oldWeightGroup = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                // A changed weight sets diffOldNewRegWeight, which later suppresses the
                // purchase-price tax, so that only the weight fee enters the sum.
                if (oldWeightGroup != newRegWeight)
                {
                    diffOldNewRegWeight = true;
                }
            }

            string supplementType = query.getSupplementType();

            // Stays 0 when no weight fee is looked up, so the final sum then holds only the tax
            // part.
            double cwtRate = 0;
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, newRegWeight.ToString());

                WestVirginiaFeeCalculator01012016.logger.Debug("MaximumRegisteredWeight = " + newRegWeight + debugKey);

                // Weights of 10000 or less skip the lookup and leave cwtRate at 0. For example,
                // 10000 gives no weight fee and 10001 does.
                if (newRegWeight > 10000)
                {
                    // The stored key joins the same arguments passed to getFeeRate on the next
                    // line, in the same order. The trailing flag is rendered by bool.ToString as
                    // "True".
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + newRegWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    // getFeeType(false) selects the weight-fee rate. The ninth argument is the
                    // registered weight here, whereas the tax lookup passes yearsInService in that
                    // slot.
                    cwtRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), newRegWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, cwtRate.ToString());
                    WestVirginiaFeeCalculator01012016.logger.Debug("weightFee = " + cwtRate + debugKey);
                }

                double taxFees = 0;

                // Tax is skipped for a WEIGHT_CHANGE supplement, or for an amendment whose
                // registered weight changed. taxFees then stays 0.
                if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) || diffOldNewRegWeight))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    // getFeeType(true) selects the tax rate, looked up by yearsInService instead
                    // of weight, so the rate depends on years in service rather than on weight.
                    rate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, rate.ToString() ?? "");
                    // The looked-up rate is divided by 100000 before it is multiplied by the
                    // price. For example, a rate of 1500 becomes 0.015, and with a price of 30000
                    // it gives 450 before roundFee.
                    rate = rate / 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, rate.ToString() + "/100000*" + purchasePrice);
                    WestVirginiaFeeCalculator01012016.logger.Debug("taxRate = " + rate + "*" + purchasePrice);
                    // Only the tax part passes through roundFee. The weight fee and the combined
                    // fee are not rounded in this method.
                    taxFees = roundFee(rate * purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                    WestVirginiaFeeCalculator01012016.logger.Debug("taxFees = " + taxFees);
                }

                // NEW_FEE_COMPUTE records the formula with the rounded percentage, matching the
                // value computed on the next line.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + cwtRate + "+" + taxFees + ")*(" + mileagepercentage + "/" + 100 + ")");
                // The sum of weight fee and tax is scaled by the travel percentage, e.g. (500 +
                // 450) * (40 / 100) = 380. The result is only stored as NEW_FEE_BEFORE_ROUND, and
                // no rounding happens here.
                double newFees = (cwtRate + taxFees) * (mileagepercentage / 100);
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                WestVirginiaFeeCalculator01012016.logger.Debug("newFees = " + newFees + debugKey);

                WestVirginiaFeeCalculator01012016.logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);

                WestVirginiaFeeCalculator01012016.logger.Debug("EXIT" + debugKey);
            }
            else
            {
                // In the BS branch, seats and unladen weight replace the weight group's registered
                // weight for the weight fee.
                int noOfSeats = vehicle.getSeats();
                WestVirginiaFeeCalculator01012016.logger.Debug("noOfSeats = " + noOfSeats);

                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");
                WestVirginiaFeeCalculator01012016.logger.Debug("unladenWeight = " + unladenWeight);

                // Each seat, plus one more, adds 150 to the unladen weight. For example, 40 seats
                // and 20000 unladen give 41 * 150 + 20000 = 26150, and the formula string on the
                // next line lists the same terms.
                int weight = (noOfSeats + 1) * 150 + unladenWeight;
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                WestVirginiaFeeCalculator01012016.logger.Debug("weight = " + weight);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + vehicle.getMonths().ToString() + true.ToString());

                // Unlike the non-BS branch, there is no 10000 threshold here, so a weight fee is
                // always looked up for this vehicle type.
                cwtRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, cwtRate.ToString());

                WestVirginiaFeeCalculator01012016.logger.Debug("weightFee = " + cwtRate + debugKey);

                double taxFees = 0;
                // The tax rule and scaling are the same as in the non-BS branch. They are still
                // governed by the registered-weight comparison made above, even though the weight
                // fee here uses the computed weight.
                if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) || diffOldNewRegWeight))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());

                    rate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, rate.ToString() ?? "");

                    rate = rate / 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, rate.ToString() + "/100000*" + purchasePrice);
                    WestVirginiaFeeCalculator01012016.logger.Debug("taxRate = " + rate + "*" + purchasePrice);

                    taxFees = roundFee(rate * purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");

                    WestVirginiaFeeCalculator01012016.logger.Debug("taxFees = " + taxFees);
                }
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + cwtRate + "+" + taxFees + ")*(" + mileagepercentage + "/" + 100 + ")");
                // Combined as in the non-BS branch and written under the same NEW_FEE keys.
                double newFees = (cwtRate + taxFees) * (mileagepercentage / 100);

                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                WestVirginiaFeeCalculator01012016.logger.Debug("newFees = " + newFees + debugKey);

                WestVirginiaFeeCalculator01012016.logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
                WestVirginiaFeeCalculator01012016.logger.Debug("EXIT" + debugKey);
            }
        }

        /// <summary>
        /// Credit fee calculation from 2016 January
        /// </summary>
        public override void getCreditFees(Query query, busobj.FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, busobj.VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Mirrors getNewFees for the vehicle being credited, writing OLD_VEHICLE and CREDIT
            // keys instead of the NEW ones.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            WestVirginiaFeeCalculator01012016.logger.Debug("ENTRY" + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("Query = " + query?.ToString() + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
            WestVirginiaFeeCalculator01012016.logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);

            // With zero or negative months, nothing is computed and no credit key is set by this
            // method.
            if (vehicle.getMonths() > 0)
            {
                // Uses the old travel percentage, stored raw and then rounded exactly as in
                // getNewFees.
                double mileagepercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagepercentage.ToString() ?? "");
                mileagepercentage = roundPercentageTravel(mileagepercentage);
                WestVirginiaFeeCalculator01012016.logger.Debug("After rounding Mileage Percentage = " + mileagepercentage);

                // The price is chosen as in getNewFees: the Cad price times the query's exchange
                // rate, unless the setting is true.
                bool reverseCalcExchangeRate = com.welvidex.feecalc.util.ConfigManager.getBooleanValue(com.welvidex.feecalc.util.ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                double purchasePrice = vehicle.getPurchasePrice();

                if (!reverseCalcExchangeRate)
                {
                    exchangeRate = query.getExchangeRate();
                    WestVirginiaFeeCalculator01012016.logger.Debug("exchangeRate = " + exchangeRate);
                    purchasePrice = vehicle.getPurchasePriceCad();
                    purchasePrice = purchasePrice * exchangeRate;
                }
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
                WestVirginiaFeeCalculator01012016.logger.Debug("purchasePrice = " + purchasePrice);

                // Years are counted to the vehicle's fee computation date, rather than to the
                // fleet's effective date used for new fees, and one is added as before.
                int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
                WestVirginiaFeeCalculator01012016.logger.Debug("YearsInService :: " + yearsInService);
                double rate = 0;
                string supplementType = query.getSupplementType();
                bool diffOldNewRegWeight = false;
                double cwtRate = 0;

                // regWeight is the credited vehicle's own registered weight. It is used for the
                // non-BS weight fee.
                int regWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                // For an amendment, both sides are read from the response: its weight group with
                // its new vehicle, against its old weight group with its old vehicle. All four
                // must therefore be set on the response.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int newWeightGroup = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldWeightGroup = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    // Different weights suppress the credited tax in the same way they suppress
                    // the new tax, which keeps charge and credit consistent.
                    if (oldWeightGroup != newWeightGroup)
                    {
                        diffOldNewRegWeight = true;
                    }
                }

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, regWeight.ToString());
                    WestVirginiaFeeCalculator01012016.logger.Debug("MaximumRegisteredWeight = " + regWeight + debugKey);

                    // Same threshold as for new fees: a weight of 10000 or less leaves the
                    // credited weight fee at 0.
                    if (regWeight > 10000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + regWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                        // Same lookup shape as the new weight fee, but keyed by the credited
                        // vehicle's registered weight and stored under OLD_VEHICLE_WEIGHT_FEE.
                        cwtRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), regWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, cwtRate.ToString());
                        WestVirginiaFeeCalculator01012016.logger.Debug("weightFee = " + cwtRate + debugKey);
                    }

                    double taxFees = 0;
                    // Tax is credited only under the same conditions that charge it in getNewFees.
                    if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) || diffOldNewRegWeight))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());

                        rate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, rate.ToString() ?? "");

                        // Same scaling as for new fees: e.g. 1500 / 100000 * 30000 = 450 before
                        // roundFee.
                        rate = rate / 100000;

                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, rate.ToString() + "/100000*" + purchasePrice);
                        WestVirginiaFeeCalculator01012016.logger.Debug("taxRate = " + rate + "*" + purchasePrice);

                        taxFees = roundFee(rate * purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");

                        WestVirginiaFeeCalculator01012016.logger.Debug("taxFees = " + taxFees);
                    }
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + cwtRate + "+" + taxFees + ")*(" + mileagepercentage + "/" + 100 + ")");
                    // Although the variable is named newFees, this is the credit amount: (weight
                    // fee + tax) times percentage / 100. It is stored unrounded as
                    // CREDIT_FEE_BEFORE_ROUND.
                    double newFees = (cwtRate + taxFees) * (mileagepercentage / 100);

                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                    WestVirginiaFeeCalculator01012016.logger.Debug("newFees = " + newFees + debugKey);

                    WestVirginiaFeeCalculator01012016.logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);

                    WestVirginiaFeeCalculator01012016.logger.Debug("EXIT" + debugKey);
                }
                else
                {
                    // BS branch for the credit, computing the weight from seats and unladen weight
                    // as getNewFees does.
                    int noOfSeats = vehicle.getSeats();
                    WestVirginiaFeeCalculator01012016.logger.Debug("noOfSeats = " + noOfSeats);

                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");
                    WestVirginiaFeeCalculator01012016.logger.Debug("unladenWeight = " + unladenWeight);

                    // For example, 30 seats and 15000 unladen give 31 * 150 + 15000 = 19650.
                    int weight = (noOfSeats + 1) * 150 + unladenWeight;

                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);

                    WestVirginiaFeeCalculator01012016.logger.Debug("weight = " + weight);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + vehicle.getMonths().ToString() + true.ToString());

                    // Always looked up for this vehicle type, with no weight threshold.
                    cwtRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, cwtRate.ToString());
                    WestVirginiaFeeCalculator01012016.logger.Debug("weightFee = " + cwtRate + debugKey);

                    double taxFees = 0;
                    // Same tax condition as above, so the credit never includes a tax that the
                    // matching new fee would skip.
                    if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) || diffOldNewRegWeight))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());

                        rate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, rate.ToString() ?? "");

                        rate = rate / 100000;

                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, rate.ToString() + "/100000*" + purchasePrice);
                        WestVirginiaFeeCalculator01012016.logger.Debug("taxRate = " + rate + "*" + purchasePrice);
                        taxFees = roundFee(rate * purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                        WestVirginiaFeeCalculator01012016.logger.Debug("taxFees = " + taxFees);
                    }
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + cwtRate + "+" + taxFees + ")*(" + mileagepercentage + "/" + 100 + ")");
                    // Same credit combination as the non-BS branch. For example, (600 + 0) * (50 /
                    // 100) = 300 when the tax is skipped.
                    double newFees = (cwtRate + taxFees) * (mileagepercentage / 100);

                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                    WestVirginiaFeeCalculator01012016.logger.Debug("oldFees = " + newFees + debugKey);

                    WestVirginiaFeeCalculator01012016.logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);

                    WestVirginiaFeeCalculator01012016.logger.Debug("EXIT" + debugKey);
                }
            }
        }
    }
}
