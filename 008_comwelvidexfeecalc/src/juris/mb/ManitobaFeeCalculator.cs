/*
 * Computes Manitoba registration fees through three overridden hooks. calculateBaseJurisFee
 * chooses which administrative fee types apply from the request's supplement and service types,
 * and stores the amounts returned by getAdminFees as the response's admin fee map. getNewFees
 * prices the vehicle's new registration and getCreditFees prices the credit for its old one; both
 * split on vehicle type, charging BS vehicles by seat count and others by maximum gross weight,
 * and both add a tax on the purchase price whose rate depends on years since purchase.
 * Intermediate rates, lookup keys, formula text and results are written into the response under
 * HandCalcKeys entries, so the arithmetic can be retraced from it. Usage fees are scaled by the
 * rounded travel percentage and an optional exchange rate, then rounded to cents and then to whole
 * dollars, while the tax part is left unrounded.
 */
namespace com.welvidex.feecalc.juris.mb
{
    using System;
    using System.Collections.Generic;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.util;
    using busobj = com.welvidex.feecalc.busobj;
    using dto = com.welvidex.feecalc.dto;

    /// <summary>
    /// Abstract Manitoba layer over VehicleFeeCalculator: it supplies fee rules, rounding and
    /// credit policy through overrides, and relies on inherited members such as getFeeRate,
    /// getAdminFees, debugKey and roundPercentageTravel.
    /// </summary>
    public abstract class ManitobaFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Turns the supplement type and service type into flags first, then tests combinations of
        /// those flags to collect admin fee names. Each name is added at most once, in a fixed
        /// order: admin, cab card, plate, replacement plate, load change, transfer. Comparisons of
        /// the two type codes ignore case. If no name is collected, the response's admin fee map is
        /// not set at all.
        /// </summary>
        public override void calculateBaseJurisFee(dto.VehicleFeeRequest request, dto.VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            var supplementType = request.getSupplementType();
            var serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            var newVehicleBase = request.getVehicleFee().getNewVehicleBase();
            var oldVehicleBase = request.getVehicleFee().getOldVehicleBase();
            var currFleet = request.getFleetFee().getNewFleet();
            var newWeightGroup = request.getWeightGroup().getNewWeightGroup();

            var base_Jurisdiction = request.getJurisdiction();
            // Collects admin fee type names only; the amounts come later from getAdminFees.
            var feesList = new List<string>();
            var resultQuery = request.getQuery();
            var tearFlag = request.getQuery().TearFlag;
            var newFleet = request.getFleetFee().getNewFleet();

            var givenVehicleWeight = newWeightGroup.getWeight(newVehicleBase.getWeightGroupNumber(), base_Jurisdiction.getJurisdiction());

            // All flags start false and are each set by one block below; later fee blocks combine
            // them, so changing a flag's condition changes every fee block that reads it.
            var isBaseAmendment = false;
            var isFeeTypeAmendment = false;
            var isAddNewVeh = false;
            var isExpDateMonthCalc = false;
            var isRenewalMonthCalc = false;
            var isTransaction = false;
            var isFlagPlate = false;
            var isFlagPlateWithTransfer = false;

            // 1. Base is a Amendment.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new[] { SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE }))
            {
                // Base amendment means supplement type AME or AMEND_VEHICLE, or a COMBINED
                // supplement whose service type is one of those two.
                isBaseAmendment = true;
            }
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, new[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME }))
            {
                isBaseAmendment = true;
            }

            // 11. Amendment Services.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new[] { SupplementServiceTypes.AME }))
            {
                // Narrower than the base amendment flag: only the AME code counts, either directly
                // or as the service type of a COMBINED supplement.
                isFeeTypeAmendment = true;
            }
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, new[] { SupplementServiceTypes.AME }))
            {
                isFeeTypeAmendment = true;
            }

            // 14.3 New Plate Flag
            if (newVehicleBase.NewPlateF == "Y")
            {
                // This is an exact, case-sensitive match on "Y", unlike the type-code tests around
                // it, so a lowercase "y" leaves the flag false.
                isFlagPlate = true;
            }

            // 14. Add Vehicle
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new[] { SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER }))
            {
                // A vehicle counts as added for NEW_REGISTRANT, NFL, ADD_VEHICLE and
                // ADD_WITH_TRANSFER supplements outright.
                isAddNewVeh = true;
            }
            else if (StringUtils.equalsIgnoreCaseOr(supplementType, new[] { SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL }) && StringUtils.equalsIgnoreCaseOr(serviceType, new[] { SupplementServiceTypes.ADD_VEHICLE }))
            {
                // COMBINED or RENEWAL supplements count as an added vehicle only when the service
                // type is ADD_VEHICLE.
                isAddNewVeh = true;
            }
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF))
            {
                // A COMBINED supplement with a TRF service also counts as an added vehicle, which
                // is why the plate fee rule below has to exclude transfers explicitly.
                isAddNewVeh = true;
            }

            // 15. Expiration Date Change
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, new[] { SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME }))
            {
                // Set for a RENEWAL supplement whose service is RENEWAL, AMEND_VEHICLE or AME.
                isExpDateMonthCalc = true;
            }

            // 18. Renewal with Amendment
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, new[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME }))
            {
                // Subset of the previous case: a RENEWAL supplement carrying an amendment service.
                // The replacement plate rule reads this flag.
                isRenewalMonthCalc = true;
            }

            // 19. Delete Vehicle
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new[] { SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCaseOr(serviceType, new[] { SupplementServiceTypes.DELETE_VEHICLE }))
            {
                // Set when the service type is DELETE_VEHICLE under either a DELETE_VEHICLE or a
                // COMBINED supplement.
                isTransaction = true;
            }

            // 20. Transfer Vehicle
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new[] { SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF))
            {
                // Transfer case: service type TRF under an ADD_WITH_TRANSFER or COMBINED
                // supplement. It does not depend on the new plate flag.
                isFlagPlateWithTransfer = true;
            }

            // Don't add admin fee for service types : amendment, delete vehicle, duplicate plate, duplicate card, name change
            if (!StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AME) && !StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE) && !StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.NAME_CHANGE) && !StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DUPLICATE_PLATE) && !StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DUPLICATE_CAB_CARD))
            {
                // Don't add admin fee for error correction - data entry -Vehicle
                if (!StringUtils.equalsIgnoreCase(resultQuery.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(resultQuery.getEodLevel(), "Distance"))
                {
                    // This guard, and each one like it below, is !A || !B, so the fee is skipped
                    // only when the computation type is ERROR_CORRECTION and the EOD level is
                    // "Distance" together. Error correction at any other level still gets the fee.
                    // The outer test excludes AME by supplement type only, so a COMBINED
                    // supplement with an AME service still reaches this line.
                    feesList.Add(AdminFeeTypesInFees.AdminFee);
                }
            }

            // 2. Duplicate Cab Card
            // Don't add admin fee for error correction - data entry -Vehicle
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new[] { SupplementServiceTypes.DUPLICATE_CAB_CARD }))
            {
                // This block keys on the supplement type being DUPLICATE_CAB_CARD, whereas the
                // admin fee exclusion above tests the service type for the same code.
                if (!StringUtils.equalsIgnoreCase(resultQuery.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(resultQuery.getEodLevel(), "Distance"))
                {
                    feesList.Add(AdminFeeTypesInFees.CabCard);
                }
            }

            // 3. Plate Fee
            if (isAddNewVeh && isFlagPlate && !isFlagPlateWithTransfer)
            {
                // Don't add admin fee for error correction - data entry -Vehicle
                if (!StringUtils.equalsIgnoreCase(resultQuery.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(resultQuery.getEodLevel(), "Distance"))
                {
                    // Applies only to an added vehicle getting a new plate outside a transfer. For
                    // example, COMBINED with TRF and NewPlateF "Y" sets isAddNewVeh but also
                    // isFlagPlateWithTransfer, so it skips this block and gets the replacement
                    // plate and transfer fees instead.
                    feesList.Add(AdminFeeTypesInFees.PlateFee);
                }
            }

            // 4a. Replacement Plate Fee
            if (isRenewalMonthCalc && isFlagPlate || isBaseAmendment && isFlagPlate || isFlagPlateWithTransfer && isFlagPlate || StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DUPLICATE_PLATE) & isFlagPlate)
            {
                // Don't add admin fee for error correction - data entry -Vehicle
                if ((!StringUtils.equalsIgnoreCase(resultQuery.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(resultQuery.getEodLevel(), "Distance")) && !StringUtils.equalsIgnoreCase(newVehicleBase.OverrideSecondPlateFee, "Y") && !StringUtils.equalsIgnoreCase(newVehicleBase.OverridePlateFee, "Y"))
                {
                    // Reached when a new plate is flagged together with a renewal amendment, a
                    // base amendment, a transfer, or a DUPLICATE_PLATE service (&& binds tighter
                    // than ||). The fee is also suppressed when either plate fee override on the
                    // new vehicle is "Y", compared ignoring case.
                    feesList.Add(AdminFeeTypesInFees.ReplacementPlateFee);
                }
            }

            // 21. Load Increase or Deccrease
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE }) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, new[] { SupplementServiceTypes.AMEND_VEHICLE }))
            {
                // Don't add admin fee for error correction - data entry -Vehicle
                if (!StringUtils.equalsIgnoreCase(resultQuery.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(resultQuery.getEodLevel(), "Distance"))
                {
                    // Comparing weight groups
                    // When new weight group and old weight group are different, add "Weight Increase/Decrease" to feelist
                    if (oldVehicleBase != null && (newVehicleBase.getWeightGroupNumber() != oldVehicleBase.getWeightGroupNumber() || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)))
                    {
                        // Reached only when an old vehicle is present and either the weight group
                        // number changed or the supplement is WEIGHT_CHANGE. Both kilogram weights
                        // are then looked up with the query's base jurisdiction, not the request's
                        // jurisdiction object.
                        var oldWeightGroup = request.getWeightGroup().getOldWeightGroup();
                        var newVehicleWeightInKg = newWeightGroup.getWeightInKg(newVehicleBase.getWeightGroupNumber(), resultQuery.getBaseJurisdiction());
                        var oldVehicleWeightInKg = oldWeightGroup.getWeightInKg(oldVehicleBase.getWeightGroupNumber(), resultQuery.getBaseJurisdiction());

                        if (oldVehicleWeightInKg >= 0 && newVehicleWeightInKg != oldVehicleWeightInKg)
                        {
                            // Requires a non-negative old weight and a real change in kilograms.
                            // Groups giving 20000 and 25000 kg add the fee; a WEIGHT_CHANGE on the
                            // same group yields equal weights and adds nothing, and a negative old
                            // weight also suppresses it.
                            feesList.Add(AdminFeeTypesInFees.LoadIncreaseOrDecrease);
                        }
                    }
                } // Not Error Correction-Data Entry-Vehicle
            } // isWeightDifferent

            // 23. Transfer Fee
            if (isFlagPlateWithTransfer)
            {
                // Don't add admin fee for error correction - data entry -Vehicle
                if (!StringUtils.equalsIgnoreCase(resultQuery.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(resultQuery.getEodLevel(), "Distance"))
                {
                    // Follows the transfer flag alone, so a transfer gets this fee whether or not
                    // a new plate is flagged.
                    feesList.Add(AdminFeeTypesInFees.TransferFee);
                }
            }

            if (feesList != null && !feesList.Equals("") && feesList.Count != 0)
            {
                // The admin fee lookup receives only the year and month of the bill receipt date,
                // so any day within one month gives the same lookup input.
                var exchangeServiceDateStr = DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate());
                var adminFeeMap = getAdminFees(feesList, Jurisdictions.MANITOBA, exchangeServiceDateStr);
                logger.Debug("AdminFeeMap = " + adminFeeMap);
                // Set only when at least one fee name was collected; otherwise any map the
                // response already holds stays as it was.
                response.setAdminFeeMap(adminFeeMap);
            }
        }

        /// <summary>
        /// Rounds to cents in decimal with MidpointRounding.AwayFromZero instead of the default
        /// to-even rule, so 12.125 gives 12.13 where to-even would give 12.12, and -12.125 gives
        /// -12.13. The fee methods apply this before roundToNearestDollar.
        /// </summary>
        public override double roundFee(double r)
        {
            var var34 = 2;
            
			var bd = decimal.Round((decimal)r, var34, MidpointRounding.AwayFromZero);
            
			return (double)bd;
        }

        /// <summary>
        /// Maps a vehicle and a tax switch to a fee type code. The tax side is TR for every
        /// vehicle; the non-tax side is BF for type BS and CF for all others. The result feeds
        /// getFeeRate and the recorded lookup keys.
        /// </summary>
        public string getFeeType(busobj.VehicleBase vehicle, bool isTax)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                if (isTax)
                {
                    return FeeTypes.TR;
                }
                else
                {
                    return FeeTypes.BF;
                }
            }
            else
            {
                if (isTax)
                {
                    return FeeTypes.TR;
                }
                else
                {
                    return FeeTypes.CF;
                }
            }
        }

        /// <summary>
        /// Collapses vehicle types to two values: BS stays BS and any other type becomes AA.
        /// </summary>
        public string getVehicleType(busobj.VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        /// <summary>
        /// Credit on delete is allowed when the configured base jurisdiction is Manitoba (ignoring
        /// case) or when foreign jurisdiction stored credit is switched on; otherwise it is
        /// refused.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MANITOBA) || Settings.AllowForeignJurStoredCredit == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fleet-to-fleet transfer is permitted unconditionally.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// No base-jurisdiction credit is ever granted on a fleet transfer.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        /// <summary>
        /// Reads the purchase price, the years since purchase counted to the fleet's effective
        /// date, the maximum gross weight and the new travel percentage. It then computes a usage
        /// fee (seat-based for BS, weight-based otherwise) plus a purchase price tax. Each input,
        /// key, rate, formula and result goes under NEW_ keys; the final sum is stored unrounded as
        /// NEW_FEE_BEFORE_ROUND and nothing is returned.
        /// </summary>
        public override void getNewFees(busobj.Query query, busobj.FleetBase fleet, busobj.Jurisdiction jurisdiction, busobj.WeightGroupBase weightGroup, busobj.VehicleBase vehicle, dto.VehicleFeeResponse response)
        {
            var key = debugKey(vehicle, jurisdiction);
            logger.Debug($"ENTRY{key}");
            logger.Debug($"Query = {query}{key}");
            logger.Debug($"FleetBase = {fleet}{key}");
            logger.Debug($"Jurisdiction = {jurisdiction}{key}");
            logger.Debug($"WeightGroup = {weightGroup}{key}");
            logger.Debug($"VehicleBase = {vehicle}{key}");

            // termRate is only logged; the formulas below use getMonths() directly.
            var termRate = vehicle.getMonths() / 12;
            logger.Debug("termRate = " + termRate);

            // P0011538 - Enabling Canada Dollar with Exchange Rate Changes.
            var isCurrencyTypeCan = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // Defaults to 1.0 so that, when the config flag is off, multiplying by it leaves fees
            // unchanged and the formula text omits the factor.
            var exchRate = 1.0;

            if (isCurrencyTypeCan)
            {
                // The query's rate is used and recorded only when the
                // calc-canadian-fee-in-us-dollar setting is true, and that setting is read on
                // every call.
                exchRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchRate.ToString() ?? "");
                logger.Debug("exchangeRate = " + exchRate);
            }

            /********* Manitoba Specific Code, variables : weightRate, taxRate, newFees, pricePurchased, yrSincePurchased *********/
            double weightRate = 0;
            var pricePurchased = (double)vehicle.getPurchasePrice();
            logger.Debug("purchasePrice = " + pricePurchased);
            // One is added to the helper's year count before it becomes the tax rate lookup value,
            // so a helper result of 0 is looked up as 1. The adjusted value is the one recorded in
            // the response.
            var yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, pricePurchased.ToString() ?? "");
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");

            // Resolved from the vehicle's weight group number for this jurisdiction; it is the
            // rate lookup value for vehicles other than BS.
            var maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug($"MaximumGrossWeight = {maximumGrossWeight}{key}");

            var mileagePercentage = jurisdiction.getPercentTravelNew();

            // Id3884 : Added to get Mileage percentage without rounding to fill header for ref-based.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");

            // Changed here to round off the mileage percentage, after display of mileage percentage in response.
            mileagePercentage = roundPercentageTravel(mileagePercentage);

            // From here on the rounded percentage drives both the formula text and the arithmetic,
            // while the response keeps the unrounded figure recorded just before rounding.
            // Swapping those two steps would change the recorded percentage.
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            // Vehicles other than BS are charged by weight; BS vehicles go to the seat branch
            // below, which looks up its fee with vehicle type AA.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                var feeWeight = 0.0;

                // The key concatenates exactly the arguments passed to getFeeRate on the next
                // call, so it records which rate was looked up. Any change to the lookup arguments
                // must be mirrored here.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                // feeWeight
                feeWeight = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                // The formula text is for display only; the arithmetic is written out separately
                // below, so the two must be kept in step.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeWeight.ToString() ?? "");

                if (isCurrencyTypeCan)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + feeWeight + "*(" + mileagePercentage + "/" + 100 + "))*" + exchRate);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + feeWeight + "*(" + mileagePercentage + "/" + 100 + "))");
                }

                // With a rate of 500 at 60 percent travel and exchange rate 1.0, this gives
                // 500*60/100 = 300.00 and then 300 after rounding to the dollar. A product of
                // 412.5 stays 412.50 after roundFee and becomes 413.
                feeWeight = roundFee(feeWeight * mileagePercentage / 100 * exchRate);
                feeWeight = roundToNearestDollar(feeWeight);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeWeight.ToString() ?? "");

                // feeTax
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);

                // The tax lookup passes the years-since-purchase value and a fixed 12 where the
                // fee lookup passes weight and months. Its last argument is false where the fee
                // lookup passes true.
                weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, weightRate.ToString() ?? "");

                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + pricePurchased + "*" + weightRate + "/1000*" + vehicle.getMonths() + ")/12*" + mileagePercentage + "/" + 100);
                // Purchase price times the rate per thousand, prorated by months over 12 and
                // scaled by travel percentage. For example, 50000 at rate 10 for 12 months at 60
                // percent is 50000*0.01*12/12*0.6 = 300. This value is neither rounded nor
                // multiplied by the exchange rate.
                var taxRate = (pricePurchased * (weightRate / 1000) * (vehicle.getMonths()) / 12 * (mileagePercentage / 100));
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxRate + "+" + feeWeight);
                // The sum mixes a dollar-rounded usage fee with an unrounded tax, e.g. 300 +
                // 123.456 = 423.456. This method does not round it further.
                var newFees = taxRate + feeWeight;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                logger.Debug($"newFees = {newFees}{key}");
                logger.Debug($"VehicleFeeResponse = {response}{key}");
                logger.Debug($"EXIT{key}");
            }
            else
            {
                // In this branch the seat count replaces gross weight as the rate lookup value.
                var numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);
                double feeSeat = 0;

                // The seat key and lookup fix the vehicle type at AA instead of calling
                // getVehicleType, while the tax key below still uses getVehicleType and so records
                // BS.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);

                // feeSeat
                feeSeat = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, feeSeat.ToString() ?? "");

                if (isCurrencyTypeCan)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeSeat + "*(" + mileagePercentage + "/" + 100 + ")*" + exchRate);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeSeat + "*(" + mileagePercentage + "/" + 100 + ")");
                }

                // Same scaling and two-stage rounding as the weight fee; for example, a seat rate
                // of 250 at 45 percent gives 112.50 and then 113.
                feeSeat = roundFee(feeSeat * (mileagePercentage / 100) * exchRate);

                feeSeat = roundToNearestDollar(feeSeat);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeSeat.ToString() ?? "");

                // feeTax
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);

                weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, weightRate.ToString() ?? "");

                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + pricePurchased + "*" + weightRate + "/1000*" + vehicle.getMonths() + ")/12*(" + mileagePercentage + "/" + 100 + ")");

                // Same tax formula as the weight branch, so for BS vehicles the tax depends on
                // purchase price and age in the same way.
                var taxRate = (pricePurchased * (weightRate / 1000) * (vehicle.getMonths()) / 12 * (mileagePercentage / 100));
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxRate + "+" + feeSeat);
                var newFees = taxRate + feeSeat;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                logger.Debug($"newFees = {newFees}{key}");
                logger.Debug($"VehicleFeeResponse = {response}{key}");
                logger.Debug($"EXIT{key}");
            }
        }

        /// <summary>
        /// Prices the credit for the existing registration like getNewFees does for the new one,
        /// with three differences: it uses the old travel percentage, counts years to the vehicle's
        /// fee computation date, and writes OLD_ and CREDIT_ keys. When months is zero or negative
        /// nothing is computed and the response is left unchanged.
        /// </summary>
        public override void getCreditFees(busobj.Query query, busobj.FleetBase fleet, busobj.Jurisdiction jurisdiction, busobj.WeightGroupBase weightGroup, busobj.VehicleBase vehicle, dto.VehicleFeeResponse response)
        {
            var key = debugKey(vehicle, jurisdiction);
            logger.Debug($"ENTRY{key}");
            logger.Debug($"Query = {query}{key}");
            logger.Debug($"FleetBase = {fleet}{key}");
            logger.Debug($"Jurisdiction = {jurisdiction}{key}");
            logger.Debug($"WeightGroup = {weightGroup}{key}");
            logger.Debug($"VehicleBase = {vehicle}{key}");
            if (vehicle.getMonths() > 0)
            {
                var termRate = vehicle.getMonths() / 12;
                logger.Debug("termRate = " + termRate);
                // This supplement type decides below whether the tax part of the credit is
                // computed.
                var oldSupplementType = query.getSupplementType();

                // P0011538 - Enabling Canada Dollar with Exchange Rate Changes.
                var isCurrencyTypeCan = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                var exchRate = 1.0;

                if (isCurrencyTypeCan)
                {
                    exchRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchRate.ToString() ?? "");
                    logger.Debug("exchangeRate = " + exchRate);
                }

                /********* Manitoba Specific Code, variables : weightRate, taxRate, oldFees, pricePurchased, yrSincePurchased *********/
                double weightRate = 0;
                var pricePurchased = (double)vehicle.getPurchasePrice();
                logger.Debug("purchasePrice = " + pricePurchased);
                // Years are counted to the vehicle's own fee computation date, not the fleet's
                // effective date used for new fees, so one vehicle can get a different year value
                // on each side.
                var yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, pricePurchased.ToString() ?? "");
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");

                var maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug($"MaximumGrossWeight = {maximumGrossWeight}{key}");

                // The old travel percentage is recorded raw and rounded before use, as on the new
                // side.
                var mileagePercentage = jurisdiction.getPercentTravelOld();

                // Id3884 : Added to get Mileage percentage without rounding to fill header for ref-based.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");

                // Changed here to round off the mileage percentage, after display of mileage percentage in response.
                mileagePercentage = roundPercentageTravel(mileagePercentage);

                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    var feeWeight = 0.0;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                    // feeWeight
                    feeWeight = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeWeight.ToString() ?? "");

                    if (isCurrencyTypeCan)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + feeWeight + "*(" + mileagePercentage + "/" + 100 + "))*" + exchRate);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + feeWeight + "*(" + mileagePercentage + "/" + 100 + "))");
                    }

                    feeWeight = roundFee(feeWeight * mileagePercentage / 100 * exchRate);
                    feeWeight = roundToNearestDollar(feeWeight);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeWeight.ToString() ?? "");

                    // For an ADD_WITH_TRANSFER supplement the tax credit stays 0 and no tax key,
                    // rate or formula is recorded, though OLD_VEHICLE_TAX_RATE is still set to 0.
                    // The comparison is case-sensitive, unlike the type tests in
                    // calculateBaseJurisFee.
                    double feeTax = 0;

                    if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(oldSupplementType))
                    {
                        // feeTax
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);

                        weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, weightRate.ToString() ?? "");

                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + pricePurchased + "*" + weightRate + "/1000*" + vehicle.getMonths() + ")/12*" + mileagePercentage + "/" + 100);
                        feeTax = (pricePurchased * (weightRate / 1000) * (vehicle.getMonths()) / 12 * (mileagePercentage / 100));
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, feeTax.ToString() ?? "");
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeTax + "+" + feeWeight);
                    // The credit total is the dollar-rounded weight fee plus the unrounded tax, or
                    // plus 0; for example, 300 + 0 = 300 under ADD_WITH_TRANSFER.
                    var oldFees = feeTax + feeWeight;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                    logger.Debug($"oldFees = {oldFees}{key}");
                    logger.Debug($"VehicleFeeResponse = {response}{key}");
                    logger.Debug($"EXIT{key}");
                }
                else
                {
                    var numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);
                    double feeSeat = 0;
                    // As on the new side, the seat key and lookup use AA as the vehicle type.
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);

                    // feeSeat
                    feeSeat = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, feeSeat.ToString() ?? "");

                    if (isCurrencyTypeCan)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeSeat + "*(" + mileagePercentage + "/" + 100 + ")*" + exchRate);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeSeat + "*(" + mileagePercentage + "/" + 100 + ")");
                    }

                    feeSeat = roundFee(feeSeat * (mileagePercentage / 100) * exchRate);

                    feeSeat = roundToNearestDollar(feeSeat);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, feeSeat.ToString() ?? "");

                    // The same ADD_WITH_TRANSFER rule as the weight branch applies, so only the
                    // seat fee is credited in that case.
                    double feeTax = 0;

                    if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(oldSupplementType))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);

                        weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, weightRate.ToString() ?? "");

                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + pricePurchased + "*" + weightRate + "/1000*" + vehicle.getMonths() + ")/12*(" + mileagePercentage + "/" + 100 + ")");
                        feeTax = (pricePurchased * (weightRate / 1000) * (vehicle.getMonths()) / 12 * (mileagePercentage / 100));
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, feeTax.ToString() ?? "");
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeTax + "+" + feeSeat);
                    var oldFees = feeTax + feeSeat;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                    logger.Debug($"oldFees = {oldFees}{key}");
                    logger.Debug($"VehicleFeeResponse = {response}{key}");
                    logger.Debug($"EXIT{key}");
                }
            }
        }

        /// <summary>
        /// Rounds to a whole dollar with midpoints away from zero: 42.5 becomes 43, 42.49 becomes
        /// 42 and -42.5 becomes -43. The fee methods call it after roundFee has already rounded to
        /// cents.
        /// </summary>
        public double roundToNearestDollar(double r)
        {
            var var34 = 0; // Manitoba fee is always rounded to whole dollars
            
			var bd = decimal.Round((decimal)r, var34, MidpointRounding.AwayFromZero);
            
			return (double)bd;
        }

        /// <summary>
        /// One logger is shared by all instances; the fee methods append debugKey for the vehicle
        /// and jurisdiction so lines from different vehicles can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator));
    }
}
