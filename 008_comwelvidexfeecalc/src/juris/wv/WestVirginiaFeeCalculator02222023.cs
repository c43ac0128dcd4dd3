/*
 * Computes a vehicle's fee components for one jurisdiction's hand calculation by overriding three
 * steps of the inherited calculator. calculateBaseJurisFee decides which administrative fees
 * apply, based on the supplement type, service type, fee computation type, EOD level and
 * new-vehicle flags. It then fetches their amounts through getAdminFees and stores the map on the
 * response. getNewFees prices the new vehicle and getCreditFees the old vehicle, each adding a
 * weight fee looked up by gross weight to a tax derived from a rate per 100000 of purchase price,
 * with each part prorated by the rounded travel percentage. Each intermediate value is written to
 * the response under HandCalcKeys so the calculation can be shown step by step.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.processor;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.wv
{
    /// <summary>
    /// Inherits the base calculator's behaviour and overrides only the three methods below; helpers
    /// called without a receiver, such as getFeeRate, getAdminFees, roundFee,
    /// roundPercentageTravel, getYearsSincePurchage, getFeeType, getVehicleType and debugKey, come
    /// from the base class.
    /// </summary>
    public class WestVirginiaFeeCalculator02222023 : WestVirginiaFeeCalculator03012020
    {
        /// <summary>
        /// Static logger keyed to this type, so debug output from these overrides can be told apart
        /// from the base calculator's.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator02222023));

        /// <summary>
        /// Builds the list of administrative fee types that apply to the request and sets the
        /// response's admin fee map from their amounts; no base apportioned fee is computed here.
        /// Most blocks check the supplement type first, then exclude DELETE_VEHICLE service and
        /// error-correction requests whose EOD level is Distance. Plate, sticker and cab card are
        /// exclusive in that priority, so the blocks must keep this order. The vehicle fee, fleet
        /// fee, query and new vehicle are dereferenced without null checks.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");

            // The supplement type drives most fee rules; the service type matters when the
            // supplement is COMBINED, when the fee computation is an error correction, and for
            // excluding DELETE_VEHICLE.
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();

            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            //need new vehicle fields
            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            //need old vehicle fields
            VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
            //new fleet info        
            FleetBase newFleet = request.getFleetFee().getNewFleet();

            // Collects fee type names in the order the blocks below add them; the sticker and cab
            // card blocks read it to enforce precedence, so it must be filled top to bottom.
            var addiFees = new List<string>();
            Query query = request.getQuery();

            bool tearFlag = request.getQuery().TearFlag;

            //there is no base apportioned fee for wv hand calc
            /*Lit fee*/
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                                                          SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL) ||
                                                      (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                                                          StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)) ||
                                                      (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                                                          StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
            {
                // Gate repeated in every block: not a vehicle deletion, and either not an error
                // correction or an error correction whose EOD level is anything other than
                // Distance, case ignored. For example, an error correction adding a vehicle at EOD
                // level Mileage still gets the litter fee, while the same request at Distance does
                // not.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
                     (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && !StringUtils.equalsIgnoreCase(query.getEodLevel(),
                         "Distance"))))
                {
                    addiFees.Add(AdminFeeTypesInFees.LitterFee);
                }
            }

            /*insurance fee*/
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                                                          SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER,
                                                          SupplementServiceTypes.DUPLICATE_PLATE) ||
                                                      (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                                                          StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.TRF)) ||
                                                      (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                                                          StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
                     (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && !StringUtils.equalsIgnoreCase(query.getEodLevel(),
                         "Distance"))))
                {
                    // Vehicles for which VehicleFeeProcessor.trailerOrNot returns true get no
                    // insurance fee. The outer condition is wider than the litter fee's, also
                    // admitting ADD_WITH_TRANSFER, FLEET_TRANSFER, DUPLICATE_PLATE, and COMBINED
                    // with TRF service.
                    if (!VehicleFeeProcessor.trailerOrNot(newVehicle, query))
                    {
                        addiFees.Add(AdminFeeTypesInFees.InsuranceFee);
                    }
                }
            }

            /*plate fee*/
            if (newVehicle.NewPlateF == "Y" &&
                                                 (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_PLATE) ||
                                                 (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                                                     StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))))
            {
                // The plate fee needs the new vehicle's NewPlateF to equal "Y" exactly, plus an
                // amend, carrier type change or duplicate plate supplement, given directly or
                // through COMBINED. This block has no DELETE_VEHICLE exclusion, only the
                // error-correction Distance gate.
                if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
                    (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && !StringUtils.equalsIgnoreCase(query.getEodLevel(),
                        "Distance")))
                {
                    addiFees.Add(AdminFeeTypesInFees.PlateFee);
                }
            }

            /*sticker fee*/
            if ((newVehicle.NewPlateF == "Y" || newVehicle.NewStickerFlag == "Y") && StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_STICKER))
            {
                // The sticker fee applies only to DUPLICATE_STICKER supplements where a new plate
                // or new sticker is flagged. It is skipped when a plate fee is already in the
                // list, so the request is not charged both, or when OverrideStickerFee is "Y".
                if (!addiFees.Contains(AdminFeeTypesInFees.PlateFee) && newVehicle.OverrideStickerFee != "Y")
                {
                    if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
                    (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && !StringUtils.equalsIgnoreCase(query.getEodLevel(),
                        "Distance")))
                    {
                        addiFees.Add(AdminFeeTypesInFees.StickerFee);
                    }
                }
            }

            /*cab_card fee*/
            if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE,
                                                      SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE,
                                                      SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER) ||
                                                      (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                                                          StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.TRF)) ||
                                                          (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                                                              StringUtils.equalsIgnoreCaseOr(response.getQuery().getEodLevel(), "Mileage", "Fleet"))))
            {
                // Besides the listed supplements, the outer condition admits any error correction
                // whose EOD level, read here from response.getQuery() rather than from query, is
                // Mileage or Fleet, whatever the supplement type.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
                {
                    // Cab card is charged only when neither a plate fee nor a sticker fee was
                    // added above, so a plate or sticker in the same request takes precedence over
                    // it.
                    if (!addiFees.Contains(AdminFeeTypesInFees.PlateFee) && !addiFees.Contains(AdminFeeTypesInFees.StickerFee))
                    {
                        if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
                           (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && !StringUtils.equalsIgnoreCase(query.getEodLevel(),
                               "Distance")))
                        {
                            addiFees.Add(AdminFeeTypesInFees.CabCard);
                        }
                    }
                }
            }

            /*TA fee*/
            if (newVehicle.TearInd == "Y" || request.getQuery().TearFlag)
            {
                // The TA fee depends on the new vehicle's TearInd or the query's TearFlag rather
                // than on the supplement type, so it can accompany any supplement except a vehicle
                // deletion; OverrideTAFee set to "Y" suppresses it.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && newVehicle.OverrideTAFee != "Y")
                {
                    if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
                           (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && !StringUtils.equalsIgnoreCase(query.getEodLevel(),
                               "Distance")))
                    {
                        addiFees.Add(AdminFeeTypesInFees.TAFees);
                    }
                }
            }

            /*Reg fee*/
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                               SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.COMBINED) ||
                               (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                                   StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER)))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
                     (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && !StringUtils.equalsIgnoreCase(query.getEodLevel(),
                         "Distance"))))
                {
                    // The outer condition covers AMEND_VEHICLE, every COMBINED supplement, and
                    // error corrections adding a vehicle with or without transfer; vehicles for
                    // which trailerOrNot returns true get no registration fee.
                    if (!VehicleFeeProcessor.trailerOrNot(newVehicle, query))
                    {
                        // An amend, given directly or as a COMBINED service, keeps addFee only
                        // when the fuel type differs from the old vehicle's, compared ignoring
                        // case, so the old vehicle must be present for amends. For example,
                        // amending a vehicle from another fuel type to ELECTRIC adds
                        // RegFeeElectric, while an amend that leaves it ELECTRIC adds nothing.
                        bool addFee = true;
                        if ((StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AMEND_VEHICLE) ||
                            (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                                StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.AMEND_VEHICLE))) &&
                            StringUtils.equalsIgnoreCase(newVehicle.getFuelType(), oldVehicle.getFuelType()))
                        {
                            addFee = false;
                        }

                        if (addFee)
                        {
                            // Only three fuel groups carry this fee: ELECTRIC,
                            // HYBRID_ELECTRIC_GASOLINE, and HYBRID_ELECTRIC_NON_GASOLINE or
                            // NATURAL_GAS, which share one fee type; any other fuel type adds no
                            // registration fee.
                            if (StringUtils.equalsIgnoreCase(newVehicle.getFuelType(), FuelTypes.ELECTRIC))
                            {
                                addiFees.Add(AdminFeeTypesInFees.RegFeeElectric);
                            }
                            else if (StringUtils.equalsIgnoreCase(newVehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                            {
                                addiFees.Add(AdminFeeTypesInFees.RegFeeElectricPetrochemical);
                            }
                            else if (StringUtils.equalsIgnoreCaseOr(newVehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                                                                                                FuelTypes.NATURAL_GAS))
                            {
                                addiFees.Add(AdminFeeTypesInFees.RegFeeHydrogenNatural);
                            }
                        }
                    }
                }
            }

            // Amounts are fetched only when at least one fee type was collected; with an empty
            // list the response's admin fee map is left untouched.
            if (addiFees != null && !addiFees.Equals("") && addiFees.Count != 0)
            {
                // Amounts are looked up for Jurisdictions.PELLAVEL and keyed by the bill receipt
                // date converted with DateTimeUtil.getDateAsYYYYMM, so the receipt date picks the
                // rate period.
                Dictionary<string, decimal> temp = getAdminFees(addiFees, Jurisdictions.PELLAVEL, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                // The result may be null, so the log guards ToString; a null map is still passed
                // to setAdminFeeMap.
                logger.Debug("AdminFeeMap = " + (temp == null ? null : temp.ToString()));
                response.setAdminFeeMap(temp);
            }
        }

        /// <summary>
        /// Prices the new vehicle as a weight fee, looked up only above 10000, plus a
        /// purchase-price tax, each prorated separately by the rounded new travel percentage and
        /// then summed. Nothing is returned; every step and the rounded total are stored on the
        /// response. The query, fleet, jurisdiction, weight group, vehicle and response are all
        /// dereferenced, despite the null-conditional logging.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            // debugKey tags every log line with the vehicle and jurisdiction, so logs for several
            // vehicles processed in turn can be told apart.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query?.ToString() + debugKey);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);

            // The unrounded percentage is recorded for display before roundPercentageTravel
            // adjusts it; all proration below uses the rounded value.
            double temp_PercentTravelNew = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, temp_PercentTravelNew.ToString() ?? "");
            temp_PercentTravelNew = roundPercentageTravel(temp_PercentTravelNew);
            logger.Debug("After rounding Mileage Percentage = " + temp_PercentTravelNew);
            double purchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
            logger.Debug("purchasePrice = " + purchasePrice);
            // Counts from the purchase date to the fleet's effective date, plus one. That value
            // takes the slot getFeeRate fills with weight in the weight lookup, so the tax rate is
            // indexed by service year: if getYearsSincePurchage returns 0, the lookup uses 1.
            int YearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, YearsInService.ToString());
            logger.Debug("YearsInService :: " + YearsInService);
            double fee1 = 0;
            // Registered weight for this vehicle's weight group number in this jurisdiction; it
            // feeds the weight fee of non-BS vehicles and the weight-change test on amends.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());


            bool hasChangedWeight = false;
            // On an amend, given directly or as a COMBINED service, an old weight that differs
            // from the new one marks a weight change, which suppresses the tax below. The old
            // weight comes from the response's old weight group and old vehicle, so both must be
            // set before this call. For example, old 26000 against new 33000 sets
            // hasChangedWeight, while equal weights keep the tax.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE)
                || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldWeight != maximumRegisteredWeight)
                {
                    hasChangedWeight = true;
                }
            }

            string supplementType = query.getSupplementType();

            double weightFee = 0;
            // BS vehicles get a weight computed from seats and unladen weight in the else branch;
            // every other vehicle type uses the registered weight.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                // At 10000 or below no weight fee is looked up and weightFee stays 0, so only the
                // tax contributes. The _KEY entry only records the concatenated lookup arguments
                // for display; the rate itself comes from the getFeeRate call.
                if (maximumRegisteredWeight > 10000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) +
                            0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                    // Weight lookup: fee type from getFeeType(false), carrier type ALL, commodity
                    // class A, zero for both numeric qualifiers, the fee computation date, the
                    // weight and the vehicle's months; the tax lookup uses the same shape with
                    // getFeeType(true) and the service year.
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    // The looked-up weight fee is prorated by the travel percentage and rounded: a
                    // returned fee of 1200 at 25 percent becomes roundFee(300).
                    weightFee = roundFee(weightFee * ((temp_PercentTravelNew) / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString() ?? "");
                    logger.Debug("weightFee = " + weightFee + debugKey);
                }

                double taxFees = 0;
                // Tax is skipped for WEIGHT_CHANGE supplements and for amends that change weight,
                // leaving taxFees at 0 so the new fee is the weight fee alone.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !hasChangedWeight)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) +
                            0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService + vehicle.getMonths() + true);

                    fee1 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, fee1.ToString() ?? "");
                    // The looked-up value is a rate per 100000 of purchase price. A rate of 500
                    // becomes 0.005; times a purchase price of 80000 that gives roundFee(400), and
                    // 25 percent travel then gives roundFee(100).
                    fee1 = fee1 / 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, fee1.ToString() + "/100000*" + purchasePrice);
                    logger.Debug("taxRate = " + fee1 + "*" + purchasePrice);
                    taxFees = roundFee(fee1 * purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                    taxFees = roundFee(taxFees * ((temp_PercentTravelNew) / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees.ToString() ?? "");
                    logger.Debug("taxFees = " + taxFees);
                }

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + temp_PercentTravelNew + "/" + 100 + ")");
                // Both parts were already prorated and rounded separately, so the total is their
                // plain sum; the before-round entry applies roundFee once more to that sum.
                double newFees = weightFee + taxFees;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, roundFee(newFees).ToString() ?? "");
                logger.Debug("newFees = " + newFees + debugKey);

                logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);

                logger.Debug("EXIT" + debugKey);

            }
            else
            {

                int noOfSeats = vehicle.getSeats();
                logger.Debug("noOfSeats = " + noOfSeats);
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");
                logger.Debug("unladenWeight = " + unladenWeight);
                // Gross weight counts 150 for each seat plus one more, added to the unladen
                // weight: 40 seats and an unladen weight of 12000 give 41 × 150 + 12000 = 18150,
                // which exceeds 10000 and gets a weight fee.
                int weight = (noOfSeats + 1) * 150 + unladenWeight;
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                logger.Debug("weight = " + weight);

                // Same threshold as for other vehicles: a computed weight of 10000 or less leaves
                // weightFee at 0.
                if (weight > 10000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) +
                            0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);

                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    weightFee = roundFee(weightFee * ((temp_PercentTravelNew) / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString() ?? "");
                    logger.Debug("weightFee = " + weightFee + debugKey);
                }

                double taxFees = 0;
                // hasChangedWeight compares weight-group weights, not this seat-based weight, so a
                // change of seats alone does not suppress the tax here.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !hasChangedWeight)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) +
                            0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService + vehicle.getMonths() + true);

                    fee1 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, fee1.ToString() ?? "");
                    fee1 = fee1 / 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, fee1.ToString() + "/100000*" + purchasePrice);
                    logger.Debug("taxRate = " + fee1 + "*" + purchasePrice);
                    taxFees = roundFee(fee1 * purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                    taxFees = roundFee(taxFees * ((temp_PercentTravelNew) / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees.ToString() ?? "");
                    logger.Debug("taxFees = " + taxFees);
                }

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + temp_PercentTravelNew + "/" + 100 + ")");
                // Total of the separately prorated bus weight fee and tax, stored rounded under
                // NEW_FEE_BEFORE_ROUND like the non-bus branch.
                double newFees = weightFee + taxFees;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, roundFee(newFees).ToString() ?? "");
                logger.Debug("newFees = " + newFees + debugKey);

                logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);

                logger.Debug("EXIT" + debugKey);
            }

        }

        /// <summary>
        /// Computes the credit side for the old vehicle, mirroring getNewFees. It differs by using
        /// the old travel percentage, counting service years to the vehicle's own fee computation
        /// date, and storing results under the OLD_ and CREDIT_ keys. The same arguments are
        /// dereferenced, apart from fleet, which is only logged.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query?.ToString() + debugKey);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);

            // With zero or negative months nothing is written to the response, not even the travel
            // percentage, so the CREDIT_ and OLD_ entries may be absent afterwards.
            if (vehicle.getMonths() > 0)
            {

                // Holds the old travel percentage, recorded raw and then rounded the same way as
                // in getNewFees before any proration.
                double temp_PercentTravelNew = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, temp_PercentTravelNew.ToString() ?? "");
                temp_PercentTravelNew = roundPercentageTravel(temp_PercentTravelNew);
                logger.Debug("After rounding Mileage Percentage = " + temp_PercentTravelNew);
                double purchasePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
                logger.Debug("purchasePrice = " + purchasePrice);
                // Service years run to the vehicle's fee computation date rather than the fleet
                // effective date, plus one, so the credit tax uses the old vehicle's year as of
                // its own computation date.
                int YearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, YearsInService.ToString());
                logger.Debug("YearsInService :: " + YearsInService);
                double fee1 = 0;
                string supplementType = query.getSupplementType();

                bool hasChangedWeight = false;
                double weightFee = 0;
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // Unlike getNewFees, both weights come from the response's new and old weight
                // groups and vehicles, not from the weightGroup argument, so an amend needs all
                // four response fields set; a difference suppresses the credit tax as well.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE)
                    || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldWeight != newWeight)
                    {
                        hasChangedWeight = true;
                    }

                }

                // BS vehicles again take the seat-based weight in the else branch; other types use
                // the registered weight of the old vehicle's group.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                    if (maximumRegisteredWeight > 10000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) +
                            0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                        // The old weight fee is prorated by the old travel percentage: a returned
                        // fee of 900 at 40 percent becomes roundFee(360).
                        weightFee = roundFee(weightFee * ((temp_PercentTravelNew) / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString() ?? "");
                        logger.Debug("weightFee = " + weightFee + debugKey);
                    }

                    double taxFees = 0;
                    // As in getNewFees, a WEIGHT_CHANGE supplement or a weight-changing amend
                    // leaves the credit tax at 0.
                    if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !hasChangedWeight)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) +
                                0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService + vehicle.getMonths() + true);

                        fee1 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, fee1.ToString() ?? "");
                        // Same per-100000 rate conversion as for the new vehicle; for example, a
                        // rate of 300 on a purchase price of 50000 gives roundFee(150) before
                        // proration.
                        fee1 = fee1 / 100000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, fee1.ToString() + "/100000*" + purchasePrice);
                        logger.Debug("taxRate = " + fee1 + "*" + purchasePrice);
                        taxFees = roundFee(fee1 * purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                        taxFees = roundFee(taxFees * ((temp_PercentTravelNew) / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees.ToString() ?? "");
                        logger.Debug("taxFees = " + taxFees);
                    }

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + temp_PercentTravelNew + "/" + 100 + ")");
                    // Credit total is the sum of the prorated weight fee and prorated tax, stored
                    // rounded under CREDIT_FEE_BEFORE_ROUND.
                    double oldFees = weightFee + taxFees;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, roundFee(oldFees).ToString() ?? "");
                    logger.Debug("newFees = " + oldFees + debugKey);

                    logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);

                    logger.Debug("EXIT" + debugKey);

                }
                else
                {

                    int noOfSeats = vehicle.getSeats();
                    logger.Debug("noOfSeats = " + noOfSeats);
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");
                    logger.Debug("unladenWeight = " + unladenWeight);
                    // Same seat-based gross weight as for the new vehicle, from the old vehicle's
                    // figures: 20 seats and an unladen weight of 9000 give 21 × 150 + 9000 =
                    // 12150.
                    int weight = (noOfSeats + 1) * 150 + unladenWeight;
                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                    logger.Debug("weight = " + weight);

                    if (weight > 10000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) +
                            0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);

                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                        weightFee = roundFee(weightFee * ((temp_PercentTravelNew) / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString() ?? "");
                        logger.Debug("weightFee = " + weightFee + debugKey);
                    }

                    double taxFees = 0;
                    // hasChangedWeight still reflects weight-group weights, so the seat-based
                    // weight above never affects whether the credit tax is computed.
                    if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !hasChangedWeight)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) +
                                0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService + vehicle.getMonths() + true);

                        fee1 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, fee1.ToString() ?? "");
                        fee1 = fee1 / 100000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, fee1.ToString() + "/100000*" + purchasePrice);
                        logger.Debug("taxRate = " + fee1 + "*" + purchasePrice);
                        taxFees = roundFee(fee1 * purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                        taxFees = roundFee(taxFees * ((temp_PercentTravelNew) / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees.ToString() ?? "");
                        logger.Debug("taxFees = " + taxFees);
                    }

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + temp_PercentTravelNew + "/" + 100 + ")");
                    // Sum of the separately prorated bus weight fee and tax, stored rounded under
                    // CREDIT_FEE_BEFORE_ROUND, matching the non-bus branch.
                    double oldFees = weightFee + taxFees;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, roundFee(oldFees).ToString() ?? "");
                    logger.Debug("oldFees = " + oldFees + debugKey);

                    logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);

                    logger.Debug("EXIT" + debugKey);
                }
            }
        }
    }
}
