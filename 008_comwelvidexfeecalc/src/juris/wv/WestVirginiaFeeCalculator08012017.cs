/*
 * Computes per-vehicle fees by overriding steps of WestVirginiaFeeCalculator01012016. getNewFees
 * and getCreditFees each build a weight fee and a purchase-price tax, both prorated by the rounded
 * percent of travel, for the incoming and the outgoing vehicle. calculateBaseJurisFee decides
 * which administrative fees apply and loads their amounts in one lookup. getNewTrailerFee charges
 * a flat trailer fee instead of weight and tax. The two consumeCreditFee methods record a credit
 * against fees already paid, through the fee driver. Results go into the VehicleFeeResponse under
 * HandCalcKeys, including each intermediate value, rather than being returned, so callers read the
 * response after the call.
 */
using com.welvidex.feecalc.busobj;
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.processor;

namespace com.welvidex.feecalc.juris.wv
{
    /// <summary>
    /// Rate lookup (getFeeRate, getAdminFees), rounding (roundFee, roundPercentageTravel), year
    /// counting, debug keys and vehicle type mapping all come from the inherited chain; this class
    /// only decides which of them to call, with which values, and in what order.
    /// </summary>
    public class WestVirginiaFeeCalculator08012017 : WestVirginiaFeeCalculator01012016
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator01012016));

        /// <summary>
        /// Writes the NEW_ hand-calc keys for the incoming vehicle and leaves the combined fee
        /// under NEW_FEE_BEFORE_ROUND; nothing is returned. Non-bus vehicles use their weight
        /// group's weight, buses a weight built from seats and unladen weight. Both paths then
        /// apply the same threshold, weight-fee and tax rules.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key built from the vehicle and jurisdiction is appended to the debug lines so
            // entries for different vehicles can be told apart.
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // The raw percent is stored before rounding so the hand calc shows both. Only the
            // rounded value is used later, as a factor of value/100, so 75 prorates by 0.75.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            // When calc-canadian-fee-in-us-dollar is true the vehicle's purchase price is used as
            // is. When false the CAD price is multiplied by the query's exchange rate, e.g. 40000
            // at 0.75 gives 30000. exchangeRate stays 0 in the first case, where it is not used.
            bool isCalcInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

            double exchangeRate = 0;
            double purchasePrice = vehicle.getPurchasePrice();

            if (!isCalcInUsDollar)
            {
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);
                purchasePrice = vehicle.getPurchasePriceCad();
                purchasePrice *= exchangeRate;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
            logger.Debug("purchasePrice = " + purchasePrice);

            // Adding 1 makes the purchase year count as year 1, so a vehicle bought less than a
            // year before the fleet effective date looks up the year-1 tax rate. The credit side
            // measures up to the fee computation date instead.
            int YearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;

            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, YearsInService.ToString());
            logger.Debug("YearsInService :: " + YearsInService);

            double taxRate = 0;

            // Weight of the vehicle's weight group for this jurisdiction. It is the fee lookup
            // value for non-bus vehicles and is compared with the old vehicle's weight below.
            int vehicleWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // Becomes true only for an amend vehicle supplement, either directly or as the service
            // type inside a combined supplement, when the old weight group weight differs from the
            // current one. When true, the tax part below is skipped and only the weight fee is
            // charged.
            bool isPlateAfterWayin = false;
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE)
                    || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                            && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // In this flow the response must already carry the old vehicle and old weight
                // group, since both are dereferenced here.
                int oldVehicleWeight = response.getOldWeightGroup().getWeight(
                    response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldVehicleWeight != vehicleWeight)
                {
                    isPlateAfterWayin = true;
                }
            }

            string supplementType = query.getSupplementType();
            double weightFee = 0;

            // for bus skip this.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Non-bus path: the weight group weight is both recorded as maximum gross weight
                // and passed to the rate lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, vehicleWeight.ToString());
                logger.Debug("MaximumRegisteredWeight = " + vehicleWeight + key);

                // Strictly above 10000 draws a weight fee. At 10000 or less weightFee stays 0 and
                // only the tax can apply.
                if (vehicleWeight > 10000)
                {
                    // The key text concatenates the same arguments that getFeeRate receives on the
                    // next line, so the hand calc shows which rate row was used. Keep the two in
                    // step when changing either.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleWeight
                            + vehicle.getMonths() + true);
                    // getFeeType(false) gives the fee type used for the weight fee and
                    // getFeeType(true) the one used for the tax rate. The lookup value here is the
                    // weight, followed by the vehicle's months and true.
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    // The fee is prorated and rounded together: a 900 rate at 75 percent becomes
                    // roundFee(675).
                    weightFee = roundFee(weightFee * (mileagePercentage / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());
                    logger.Debug("weightFee = " + weightFee + key);
                }

                // Stays 0 when the tax is skipped, so the total then equals the weight fee alone.
                double taxFees = 0;

                // skip if the plate flow is triggered or supplement is wayin.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE }) && !isPlateAfterWayin)
                {
                    // The tax lookup passes years in service where the weight fee passes weight,
                    // so the rate depends on vehicle age.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService
                                + vehicle.getMonths() + true);
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxRate.ToString());
                    // The rate is per 100000 of purchase price: 2000 becomes 0.02, and 0.02 ×
                    // 50000 gives 1000. That product is rounded, then prorated and rounded again,
                    // so 1000 at 75 percent ends as roundFee(750). Rounding happens twice on this
                    // part.
                    taxRate = taxRate / 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                    logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                    taxFees = roundFee(taxRate * purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees.ToString());
                    taxFees = roundFee(taxFees * (mileagePercentage / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees.ToString());
                    logger.Debug("taxFees = " + taxFees);
                }

                // The formula text is built from parts that are already prorated. It is only
                // written to the response; the total on the next lines is computed separately.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + mileagePercentage + "/" + 100 + ")");

                // Each part was prorated on its own, so the total is a plain sum. It is rounded
                // once more when stored.
                double newFees = weightFee + taxFees;

                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, roundFee(newFees).ToString());
                logger.Debug("newFees = " + newFees + key);
                logger.Debug("VehicleFeeResponse = " + response + key);
                logger.Debug("EXIT" + key);
            }
            else
            {
                // Bus path: gross weight is taken as 150 per seat plus one more 150, plus unladen
                // weight. For example, 40 seats and 5000 unladen give 41 × 150 + 5000 = 11150.
                int noOfSeats = vehicle.getSeats();
                logger.Debug("noOfSeats = " + noOfSeats);
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                logger.Debug("unladenWeight = " + unladenWeight);
                int weight = ((noOfSeats + 1) * 150) + unladenWeight;

                // The stored text mirrors the arithmetic above so the hand calc can show how the
                // bus weight was formed.
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                logger.Debug("weight = " + weight);
                // Same 10000 threshold and proration as the non-bus path, but the lookup value is
                // the computed bus weight. In the 11150 example a weight fee is charged.
                if (weight > 10000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);

                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    weightFee = roundFee(weightFee * (mileagePercentage / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());

                    logger.Debug("weightFee = " + weightFee + key);
                }

                // The tax rule here is the same as in the non-bus branch, including the weight
                // change and isPlateAfterWayin skips.
                double taxFees = 0;

                // skip if the plate flow is triggered or supplement is wayin.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE}) && !isPlateAfterWayin)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService
                                + vehicle.getMonths() + true);
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxRate.ToString());
                    taxRate = taxRate / 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                    logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                    taxFees = roundFee(taxRate * purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees.ToString());
                    taxFees = roundFee(taxFees * (mileagePercentage / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees.ToString());
                    logger.Debug("taxFees = " + taxFees);
                }

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + mileagePercentage + "/" + 100 + ")");

                double newFees = weightFee + taxFees;

                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, roundFee(newFees).ToString());
                logger.Debug("newFees = " + newFees + key);
                logger.Debug("VehicleFeeResponse = " + response + key);
                logger.Debug("EXIT" + key);
            }
        }

        /// <summary>
        /// Computes the outgoing vehicle's fee in the same way, under OLD_ and CREDIT_ keys. It
        /// runs only when the vehicle has more than zero months; otherwise nothing is written to
        /// the response.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            if (vehicle.getMonths() > 0)
            {
                // Uses the old percent of travel and writes under the OLD_ key; rounding is the
                // same as on the new side.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

                // Same currency rule as getNewFees, applied to this vehicle's price.
                bool isCalcInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

                double exchangeRate = 0;
                double purchasePrice = vehicle.getPurchasePrice();

                if (!isCalcInUsDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    purchasePrice = vehicle.getPurchasePriceCad();
                    purchasePrice *= exchangeRate;
                }

                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
                logger.Debug("purchasePrice = " + purchasePrice);

                // Years are counted up to the vehicle's own fee computation date rather than the
                // fleet effective date, so the new and old sides can land on different year rows.
                int YearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;

                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, YearsInService.ToString());
                logger.Debug("YearsInService :: " + YearsInService);

                double taxRate = 0;
                string supplementType = query.getSupplementType();

                bool isPlateAfterWayin = false;

                double weightFee = 0;

                // Weight used below for the non-bus lookup of the passed vehicle.
                int vehicleWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                // Unlike getNewFees, this compares the response's new and old vehicles rather than
                // the vehicle passed in, so both must be on the response in amend flows.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE)
                        || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                                && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int newVehicleWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldVehicleWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldVehicleWeight != newVehicleWeight)
                    {
                        isPlateAfterWayin = true;
                    }
                }

                // These branches mirror getNewFees but write OLD_ and CREDIT_ keys. Bus detection
                // is by exact VehicleTypes.BS equality.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, vehicleWeight.ToString());
                    logger.Debug("MaximumRegisteredWeight = " + vehicleWeight + key);

                    if (vehicleWeight > 10000)
                    {
                        // As on the new side, this key text must match the getFeeRate arguments on
                        // the following line.
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleWeight
                                + vehicle.getMonths() + true);
                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                        weightFee = roundFee(weightFee * (mileagePercentage / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());
                        logger.Debug("weightFee = " + weightFee + key);
                    }

                    double taxFees = 0;

                    // skip if the plate flow is triggered or supplement is wayin.
                    if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE}) && !isPlateAfterWayin)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService
                                    + vehicle.getMonths() + true);
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxRate.ToString());
                        taxRate = taxRate / 100000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                        logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                        taxFees = roundFee(taxRate * purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees.ToString());
                        taxFees = roundFee(taxFees * (mileagePercentage / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees.ToString());
                        logger.Debug("taxFees = " + taxFees);
                    }

                    // The outgoing vehicle's result is stored under CREDIT_FEE_BEFORE_ROUND, after
                    // one more rounding of the sum.
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + mileagePercentage + "/" + 100 + ")");

                    double oldFees = weightFee + taxFees;

                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, roundFee(oldFees).ToString());
                    logger.Debug("newFees = " + oldFees + key);
                    logger.Debug("VehicleFeeResponse = " + response + key);
                    logger.Debug("EXIT" + key);
                }
                else
                {
                    // Same seat-based bus weight estimate as on the new side, stored under the
                    // OLD_ keys.
                    int noOfSeats = vehicle.getSeats();
                    logger.Debug("noOfSeats = " + noOfSeats);
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight);
                    int weight = ((noOfSeats + 1) * 150) + unladenWeight;

                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                    logger.Debug("weight = " + weight);

                    // Weight fee only strictly above 10000, prorated by the old percent of travel.
                    if (weight > 10000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight
                                + vehicle.getMonths() + true);

                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                        weightFee = roundFee(weightFee * (mileagePercentage / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());

                        logger.Debug("weightFee = " + weightFee + key);
                    }

                    double taxFees = 0;

                    // skip if the plate flow is triggered or supplement is wayin.
                    if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE }) && !isPlateAfterWayin)
                    {
                        // The tax lookup is again keyed by years in service; the rate is divided
                        // by 100000 and then applied to the purchase price.
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService
                                    + vehicle.getMonths() + true);
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxRate.ToString());
                        taxRate = taxRate / 100000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                        logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                        taxFees = roundFee(taxRate * purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees.ToString());
                        taxRate = roundFee(taxFees * (mileagePercentage / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxRate.ToString());
                        logger.Debug("taxFees = " + taxFees);
                    }

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + mileagePercentage + "/" + 100 + ")");

                    double oldFees = weightFee + taxRate;

                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, roundFee(oldFees).ToString());
                    logger.Debug("oldFees = " + oldFees + key);
                    logger.Debug("VehicleFeeResponse = " + response + key);
                    logger.Debug("EXIT" + key);
                }
            }
        }

        /// <summary>
        /// Builds a list of admin fee types from the supplement type, service type, vehicle flags
        /// and error correction settings. It then fetches all their amounts in one call and puts
        /// the map on the response. The checks run in order and later ones read the list:
        /// StickerFee is not added once PlateFee is present, and CabCard is not added once either
        /// is. Most types are also withheld for an error correction whose EOD level is Distance.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            VehicleBase vehicleBase = request.getVehicleFee().getOldVehicleBase();
            FleetBase fleet = request.getFleetFee().getNewFleet();
            List<string> adminFeeTypes = new List<string>();
            Query query = request.getQuery();
            bool TearFlag = request.getQuery().TearFlag;
            // && binds tighter than ||. The test reads: supplement in the list, or (combined and
            // service type add vehicle), or (error correction and service type add vehicle).
            // LitterFee is then added unless the service type is delete vehicle or this is a
            // Distance error correction.
            if (StringUtils.equalsIgnoreCaseOr(supplementType
                    , new string[] { SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL }) ||
                    StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE) ||
                    (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                      StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.LitterFee);
                }
            }

            // InsuranceFee accepts a wider list that adds add with transfer, fleet transfer and
            // duplicate plate. It is withheld for vehicles that trailerOrNot reports as trailers.
            if (StringUtils.equalsIgnoreCaseOr(supplementType
              , new string[] { SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER, SupplementServiceTypes.DUPLICATE_PLATE }) ||
              StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE) ||
              (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                      StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    if (!VehicleFeeProcessor.trailerOrNot(vehicle, query))
                    {
                        adminFeeTypes.Add(AdminFeeTypesInFees.InsuranceFee);
                    }
                }
            }

            // PlateFee needs the new plate flag to equal "Y" exactly (case-sensitive), together
            // with an amend-type, carrier type change or duplicate plate supplement, or a combined
            // supplement whose service is amend.
            if (vehicle.NewPlateF == "Y" && (StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME,
                SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_PLATE}) ||
                StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)))
            {
                if (!(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                      StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.PlateFee);
                }
            }

            // StickerFee applies to duplicate sticker supplements with a new plate or new sticker
            // flag. It is skipped when PlateFee is already in the list or the sticker fee override
            // is "Y".
            if ((vehicle.NewPlateF == "Y" || vehicle.NewStickerFlag == "Y") && StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.DUPLICATE_STICKER }))
            {
                if (!adminFeeTypes.Contains(AdminFeeTypesInFees.PlateFee) && vehicle.OverrideStickerFee != "Y")
                {
                    if (!(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                          StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                    {
                        adminFeeTypes.Add(AdminFeeTypesInFees.StickerFee);
                    }
                }
            }

            // CabCard covers many change supplements. An error correction whose EOD level, read
            // from the response's query, is Mileage or Fleet also qualifies. It is still skipped
            // for delete vehicle service, when PlateFee or StickerFee was added, and for a
            // Distance error correction.
            if (StringUtils.equalsIgnoreCaseOr(supplementType
                    , new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE
                    , SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR
                    , SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER}) ||
                StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) ||
                (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(response.getQuery().getEodLevel(), "Mileage", "Fleet")))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
                {
                    if (!adminFeeTypes.Contains(AdminFeeTypesInFees.PlateFee)
                    && !adminFeeTypes.Contains(AdminFeeTypesInFees.StickerFee)
                    && !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                      StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                    {
                        adminFeeTypes.Add(AdminFeeTypesInFees.CabCard);
                    }
                }
            }

            // TAFees applies when either the vehicle's tear indicator is "Y" or the query's tear
            // flag is set. It is withheld for delete vehicle service, a TA fee override of "Y", or
            // a Distance error correction.
            if (vehicle.TearInd == "Y" || request.getQuery().TearFlag)
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && vehicle.OverrideTAFee != "Y" &&
                    !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                      StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.TAFees);
                }
            }

            // The lookup runs only for a non-empty list; with no types the response's admin fee
            // map is left unchanged. Amounts are fetched for Jurisdictions.PELLAVEL at the bill
            // receipt date's year and month.
            if (adminFeeTypes != null && !adminFeeTypes.Equals("") && adminFeeTypes.Count != 0)
            {
                Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypes, Jurisdictions.PELLAVEL, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + adminFeeMap);
                response.setAdminFeeMap(adminFeeMap);
            }
        }

        /// <summary>
        /// Trailers get one flat admin fee instead of weight and tax. The same string is stored as
        /// the rate, as the fee before rounding and as the registration fee after rounding, so all
        /// three always match.
        /// </summary>
        public override void getNewTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY getNewTrailerFee");

            // ToShortDateString follows the current culture, so the stored date text depends on
            // where the process runs.
            response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());

            string trailerFlatFee = getTrailerFee(vehicle, query);

            response.set(HandCalcKeys.NEW_TRAILER_FEE_RATE, trailerFlatFee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, trailerFlatFee);
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, trailerFlatFee);

            logger.Debug("EXIT getNewTrailerFee");
        }

        /// <summary>
        /// Only a TL vehicle type sets the fee type to TailerFlatFee. The amount comes from
        /// getAdminFees for PELLAVEL at the bill receipt month. The dictionary indexer throws
        /// KeyNotFoundException if the returned map has no entry for the requested type.
        /// </summary>
        private string getTrailerFee(VehicleBase vehicle, Query query )
        {
            List<string> adminFeeTypes = new List<string>();
            string feeType = string.Empty;

            if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.TL))
            {
                feeType = AdminFeeTypesInFees.TailerFlatFee;
            }

            adminFeeTypes.Add(feeType);

            Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypes, 
                    Jurisdictions.PELLAVEL, 
                    DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
                    
            string trailerFee = adminFeeMap[feeType].ToString();

            return trailerFee;
        }
        
        /// <summary>
        /// Records a credit for vehicles whose county weight is above 10000; lighter vehicles leave
        /// without any driver call. A fee of type VF is looked up for the months until the county
        /// plate expires, and the credit is the smaller of that fee and the total already paid.
        /// Both values are written back through the fee driver.
        /// </summary>
        public override void consumeCreditFee(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            Jurisdiction jurisdiction = request.getJurisdiction();
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();

            if (vehicle.getCountyWeight() > 10000)     
            {
                decimal fee = (decimal)0.0;
                decimal credits = (decimal)0.0;

                VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

                // The fee driver from the service locator supplies the expiry date and the paid
                // total, and also receives the update. Each of these calls is keyed by carrier
                // account, fleet, registration year and month, supplement number and vehicle id.
                driver.FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

                DateTime countyPlateExpDate = feeDriver.getCountyPlateExpDate(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()));
                DateTime feeComputationDate = Convert.ToDateTime(vehicle.getFeeComputationDateAsDate());

                // A county plate that expires before the fee computation date gives no credit, and
                // the method returns early.
                if (countyPlateExpDate < feeComputationDate)
                {
                    return;
                }

                // Whole calendar months, counted inclusively and ignoring days. Fee month 8 with
                // expiry month 3 of the next year gives 1 × 12 + (3 − 8) + 1 = 8; the same month
                // gives 1. The count is then capped at 12.
                int months = (countyPlateExpDate.Year - feeComputationDate.Year) * 12 + (countyPlateExpDate.Month - feeComputationDate.Month) + 1;

                if (months > 12)
                {
                    months = 12;
                }

                if (months > 0)
                {
                    // The lookup value is the county weight rather than the weight group weight,
                    // with the computed months in place of the vehicle's own months.
                    fee = (decimal)getFeeRate(jurisdiction.getJurisdiction(), "VF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getCountyWeight(), months, true);
                }

                decimal previouslyPaidFee = feeDriver.getTotalVehFees(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
                    request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()));

                // Only a positive fee updates the supplement. The credit is min(paid, fee): a fee
                // of 200 with 150 paid gives 150, and with 300 paid gives 200. The credit and the
                // fee are both passed to the update.
                if (fee > (decimal)0.00)
                {
                    credits = (previouslyPaidFee >= fee) ? fee : previouslyPaidFee;
                    feeDriver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
                        request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), credits, fee);
                }
            }

            logger.Debug("EXIT");
        }

        /// <summary>
        /// Same flow and arithmetic as consumeCreditFee. The expiry, paid total and update use the
        /// ForErrorCorrection driver calls, each keyed in addition by the query's cor uid.
        /// </summary>
        public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            Jurisdiction jurisdiction = request.getJurisdiction();
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();

            if (vehicle.getCountyWeight() > 10000)
            {
                decimal fee = (decimal)0.0;
                decimal credits = (decimal)0.0;

                VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

                driver.FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

                DateTime countyPlateExpDate = feeDriver.getCountyPlateExpDateForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(),
                    request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());
                DateTime feeComputationDate = Convert.ToDateTime(vehicle.getFeeComputationDateAsDate());

                // As in the regular path, an expiry before the fee computation date ends the
                // method with nothing recorded.
                if (countyPlateExpDate < feeComputationDate)
                {
                    return;
                }

                // Same inclusive month count, capped at 12 on the next lines.
                int months = (countyPlateExpDate.Year - feeComputationDate.Year) * 12 + (countyPlateExpDate.Month - feeComputationDate.Month) + 1;

                if (months > 12)
                {
                    months = 12;
                }

                if (months > 0)
                {
                    fee = (decimal)getFeeRate(jurisdiction.getJurisdiction(), "VF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getCountyWeight(), months, true);
                }

                decimal previouslyPaidFee = feeDriver.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
                    request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());

                if (fee > (decimal)0.00)
                {
                    // Credit is the smaller of the previously paid total and the looked-up fee,
                    // recorded against the correction identified by the cor uid.
                    credits = (previouslyPaidFee >= fee) ? fee : previouslyPaidFee;
                    feeDriver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
                        request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid(), credits, fee);
                }
            }

            logger.Debug("EXIT");
        }

        /// <summary>
        /// Returns true when the configured base jurisdiction equals WEST_VIRGINIA, ignoring case,
        /// or when stored credit is allowed for foreign jurisdictions; otherwise returns false.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.WEST_VIRGINIA) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }

            return false;
        }
    }
}
