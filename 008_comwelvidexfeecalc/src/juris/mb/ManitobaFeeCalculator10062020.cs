/*
 * Computes Manitoba registration fees for one vehicle and writes each intermediate value into a
 * VehicleFeeResponse as hand-calculation entries. getNewFees prices the incoming vehicle and
 * getCreditFees prices the credit for the outgoing one. Each charges a weight-based fee, or a
 * seat-based fee for vehicle type BS, and adds a purchase-price tax when the supplement type
 * allows it. In Canadian-dollar mode both prorate a 12-month rate by the day count from
 * getNumberOfDays; in US-dollar mode they look up the rate for the vehicle's months and scale by
 * the query's exchange rate. consumeCreditFee and its error-correction variant read a county
 * credit and the vehicle's total fees through the FeeDriver and store the smaller one as an
 * external credit.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.mb
{
    /// <summary>
    /// This fee calculator applies to Manitoba.
    /// </summary>
    public class ManitobaFeeCalculator10062020 : ManitobaFeeCalculator01022020
    {
        /// <summary>
        /// Class-wide logger; each fee step below is traced at Debug level with the debugKey suffix
        /// appended to the message.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator10062020));

        /// <summary>
        /// This is overridden since we treat seats differently.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
    VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key built here is appended to every log line of this call, so all lines for one
            // vehicle and jurisdiction share the same suffix.
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            // The ?. operators only keep these log lines from throwing. query, fleet,
            // jurisdiction, weightGroup, vehicle and response are all dereferenced directly
            // further down, so each must be non-null.
            logger.Debug("Query = " + query?.ToString() + key);
            logger.Debug("FleetBase = " + fleet?.ToString() + key);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + key);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + key);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + key);
            double termRate = (vehicle.getMonths()) / (12);
            // Days from the fleet effective date through the last day of the fleet expiry month,
            // counted inclusively and capped at 365. The false flag keeps the inclusive count for
            // the new-fee side.
            int newNumberOfDays = getNumberOfDays(vehicle, fleet, false);
            logger.Debug("termRate = " + termRate.ToString());
            // The supplement type drives every decision below: amend detection, the
            // ownership-change check and whether tax is charged at all.
            string supplementType = query.getSupplementType();
            //Defect 6093 - Round final calculated rates to the nearest dollar. Also, round the final fee to the nearest dollar, if the jurisdiction is a canadian jurisdiction and the
            //customer requires fees in US dollars. This is a temporary fix (Defect)
            bool calcInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // The rate defaults to 1.0, so the later multiplications by exchangeRate leave
            // Canadian amounts unchanged when the US-dollar setting is off.
            double exchangeRate = 1.0;
            // The two modes record different inputs. US-dollar mode records the exchange rate and
            // later looks up fees for the vehicle's own month count, with no day proration.
            // Canadian mode records the day count and later prorates a 12-month fee by it.
            if (calcInUsDollar)
            {
                exchangeRate = query.getExchangeRate();
                // The rate is recorded only in US-dollar mode. In Canadian mode this key is not
                // written for the new side.
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, (string)exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate.ToString());
            }
            else
            {
                // The day count is recorded only in Canadian mode, the only mode whose arithmetic
                // uses it.
                response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, (string)newNumberOfDays.ToString());
            }
            // This stays 0 whenever the tax branch is skipped, and the total is then just the
            // rounded weight or seat fee.
            double newTaxFee = 0.0;
            //Defect#11774streamlining updated for vehicle types
            bool ownershipChanged = false;
            // The Canadian purchase price is recorded for display and later multiplied by the
            // per-thousand tax rate. The tax does not depend on weight or seats.
            double purchasePrice = vehicle.getPurchasePriceCad();
            logger.Debug("purchasePrice = " + purchasePrice.ToString());
            // Tax-table lookup value: one plus getYearsSincePurchage, measured from the purchase
            // date to the fleet effective date. getCreditFees measures to the vehicle's fee
            // computation date instead, so the new and credit sides can use different tax rows for
            // the same vehicle.
            int yrsSincePurchased = getYearsSincePurchage(
                        vehicle.getPurchaseDate(), fleet
                                .getEffectiveDate()) + 1;
            logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased.ToString());
            // Both values are stored as strings so the response can show the hand calculation that
            // led to the tax.
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE,
                    (string)purchasePrice.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE,
                    (string)yrsSincePurchased.ToString());
            // The weight-fee lookup value, read from the weight group for the vehicle's weight
            // group number in this jurisdiction.
            int maximumGrossWeight = 0;//Defect# 11757
            // This flag is passed to every getFeeRate call below, the seat and tax lookups
            // included.
            bool isWeightInKG = false;//Defect #13299
            // The canadian-wgt-in-kg setting chooses both the unit and the response key. Only one
            // of NEW_VEHICLE_MAX_GROSS_WEIGHT_KG and NEW_VEHICLE_MAX_GROSS_WEIGHT is written per
            // call.
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumGrossWeight = weightGroup.getWeightInKg(
                        vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction()); //from cds
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG,
                        maximumGrossWeight.ToString());
                isWeightInKG = true;
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(
                        vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction()); //from cds
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
                        maximumGrossWeight.ToString());
            }
            // The weight is logged in whichever unit was chosen above; the log line does not name
            // the unit.
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + key);
            // Percent of travel in Manitoba for the new vehicle. The raw value is recorded, then
            // replaced by roundPercentageTravel's result, which every fee and formula below uses.
            double percntTrvl = jurisdiction.getPercentTravelNew(); //from cds
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,
                    (string)percntTrvl.ToString());
            //Defect#:16572NewVehicle & CW PLUS or NewVehicle & DeleteVehicle, add$0, but should add tax in Manitoba
            percntTrvl = roundPercentageTravel(percntTrvl);
            logger.Debug("After rounding Mileage Percentage = " + percntTrvl.ToString());
            //Added isMBAmendVeh param for Defect 15193.
           bool isMBAmendVeh = false;
            // Amend case: either the supplement itself is amend vehicle, or it is combined and
            // this response's own service type is amend vehicle. The same test is repeated in the
            // ownership check and the tax gate below.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                        && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // The old vehicle's weight, read in the same unit as maximumGrossWeight from the
                // response's old weight group and old vehicle. Both must be present on the
                // response for amend supplements.
                int weight1 = 0;
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    weight1 = response.getOldWeightGroup().getWeightInKg(
                            response.getOldVehicle().getWeightGroupNumber(),
                            jurisdiction.getJurisdiction()); //from cds
                }
                else
                {
                    weight1 = response.getOldWeightGroup().getWeight(
                            response.getOldVehicle().getWeightGroupNumber(),
                            jurisdiction.getJurisdiction()); //from cds
                }
                //DE: 800019093. Added GVW != Manitoba GVW] for Manitoba voluntary Amend vehicle.
                if (weight1 != maximumGrossWeight)
                {
                    // A changed weight on an amend sets this flag. The flag suppresses the new tax
                    // entirely and also prevents ownershipChanged from being set.
                    isMBAmendVeh = true;
                }
            }
            //Defect#16572. ML comments: modified the calculations (tax fee to be added for manitoba resident)
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                        && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // An ownership change is inferred from a changed purchase price or purchase date
                // on an amend whose weight did not change. For example, old price 25000 and new
                // price 30000 at an unchanged weight sets the flag; the same price change together
                // with a new weight does not.
                DateTime newPurchaseDate = vehicle.getPurchaseDate();
                double oldPurchasePrice = response.getOldVehicle().getPurchasePriceCad();
                DateTime oldPurchaseDate = response.getOldVehicle().getPurchaseDate();
                //Defect#16572 check if purchasePrice is same or purchase date.
                if (purchasePrice != oldPurchasePrice
                        || newPurchaseDate != oldPurchaseDate)
                {
                    //Defect#17498 add tax only for ownership change not Amend vehicle
                    if (!isMBAmendVeh)
                    {
                        // Setting this flag is the only way an amend supplement gets a new tax fee
                        // computed in the gates below.
                        ownershipChanged = true;
                        response.set(HandCalcKeys.OWNERSHIP_CHANGE_EXISTS,
                                "Yes");
                    }
                }
            }
            /*
             * Manitoba cites 4 vehicle classes in the Manitoba Administrative
             * Guide (MAG), each with a different depreciation factor table. The
             * classes are as follows: Passenger Vehicles Light Trucks Trucks
             * over 4536 kg (Gross Wt.) Fire Department Equipment and Emergency
             * Vehicles
             */
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Calculate Weight fees
                double newWeightFee = 0.0;
                // Only non-BS vehicles reach this point and are charged by weight. BS vehicles
                // take the seat branch further down.
                if (calcInUsDollar)
                {
                    // The key string lists the arguments of the following getFeeRate call in the
                    // same order and is stored for display only. It is not used for the lookup.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle)
                                    + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                                    + 0.ToString() + vehicle.getFeeComputationDate()
                                    + maximumGrossWeight.ToString()
                                    + vehicle.getMonths().ToString() + true.ToString()); // Display
                    // US-dollar mode fetches the rate for vehicle.getMonths() months. The result
                    // is not prorated by days afterward.
                    newWeightFee = getFeeRate(jurisdiction
                            .getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                            .getFeeComputationDate(), maximumGrossWeight, vehicle
                            .getMonths(), true, isWeightInKG); // Fetch the new Fee

                    // This is the rate exactly as looked up, before the travel share, the exchange
                    // rate and rounding are applied.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE,
                            (string)newWeightFee.ToString());

                    // New Weight Fee
                                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
                          (string)("(" + newWeightFee
                                    .ToString() + "*(" + percntTrvl
                                    .ToString() + "/" + "100" + ")" + "*" + exchangeRate
                                    .ToString() + ")")); // Display
                }
                else
                {
                    // Manitoba only returns 12 months, meaning when we are requesting < 12 months
                    // we need to process differently, because they in effect have over charged us.
                    //feeComp for 12 months applied
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                          jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle)
                                  + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                                  + 0.ToString() + vehicle.getFeeComputationDate()
                                  + maximumGrossWeight.ToString()
                                  + 12.ToString() + true.ToString()); // Display
                    // Canadian mode always fetches the 12-month rate, whatever vehicle.getMonths()
                    // returns. The next steps scale it by newNumberOfDays/365.
                    newWeightFee = getFeeRate(jurisdiction
                            .getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                            .getFeeComputationDate(), maximumGrossWeight, 12,
                            true, isWeightInKG); // Fetch the new Fee

                    // The unprorated 12-month rate is recorded. The proration is shown only in the
                    // formula string that follows.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE,
                            (string)newWeightFee.ToString());

                    // New Weight Fee
                                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
                        (string)("(" + newWeightFee.ToString() + "*(" + newNumberOfDays
                                    .ToString() + "/365)" + "*(" + percntTrvl.ToString() + "/" + "100" + "))")); // Display

                    // calculate newWeightFee based on actual days
                    newWeightFee = (newWeightFee * newNumberOfDays / (365));
                }

                // Rounding order: apply the travel share, then roundFee, then the exchange rate
                // and roundFee again, then roundToNearestDollar. Example in Canadian mode: a
                // 12-month rate of 1200, 182 days and 40 percent give 1200*182/365 ≈ 598.36, times
                // 0.40 ≈ 239.34, times 1.0, then rounded to a whole dollar.
                double newWeightFeeRounded = roundFee(newWeightFee * (percntTrvl / 100));
                newWeightFeeRounded = roundFee(newWeightFeeRounded * exchangeRate);

                // The weight fee ends as a whole-dollar amount. The tax below is rounded only by
                // roundFee, so the total can still carry cents.
                newWeightFeeRounded = roundToNearestDollar(newWeightFeeRounded);

                // This is the final weight fee used in the total.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND,
                        (string)newWeightFeeRounded.ToString());

                // Outer tax gate: weight-change supplements and amends with a changed weight get
                // no tax, and newTaxFee stays 0.
                if (!(StringUtils.equalsIgnoreCaseOr(supplementType,
                        SupplementServiceTypes.WEIGHT_CHANGE) || isMBAmendVeh))
                {
                    // Inner tax gate: tax is computed for every supplement that is not an amend,
                    // whether direct or inside a combined supplement. An amend gets tax only when
                    // ownershipChanged was set above.
                    if (!(StringUtils.equalsIgnoreCaseOr(supplementType,
                            SupplementServiceTypes.AMEND_VEHICLE)
                            || (StringUtils
                                    .equalsIgnoreCase(supplementType,
                                            SupplementServiceTypes.COMBINED) && StringUtils
                                        .equalsIgnoreCase(response
                                                .getServiceType(),
                                                SupplementServiceTypes.AMEND_VEHICLE)))
                            || ownershipChanged)
                    {
                        // Defect 4112. Added the if block, for skipping the recalculation of tax.
                        // Need to calculate tax even from/to are the same, for Defect 133383
                        //feeComp for 12 months applied
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                                (string)(jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle, true)
                                        + getVehicleType(vehicle) + 0.ToString()
                                        + CarrierTypes.ALL + CommadityClasses.A
                                        + 0.ToString() + vehicle
                                        .getFeeComputationDate()
                                        + yrsSincePurchased.ToString() + 12.ToString()
                                        + false.ToString()));
                        // The tax-rate lookup passes getFeeType(vehicle, true), the age value
                        // yrsSincePurchased in the weight's position, a fixed 12 months and false
                        // for the flag that weight lookups pass as true.
                        newTaxFee = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle, true), getVehicleType(vehicle),
                                0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(),
                                yrsSincePurchased, 12, false, isWeightInKG); // Fetch the new
                                                                             // Fee

                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE,
                                (string)newTaxFee.ToString());

                        // Display formula only. The computation on the following lines uses the
                        // same terms.
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,
                           (string)("(" + purchasePrice.ToString() + "*" + newTaxFee
                                        .ToString() + "/" + "1000" + "*" + vehicle
                                        .getMonths().ToString() + ")" + "/" + "12" + "*"
                                        + percntTrvl.ToString() + "/" + "100")); // Formula

                        // Tax = price × rate per thousand × months/12 × travel share. Example:
                        // price 30000, rate 20, 12 months and 50 percent give 30000*0.020 = 600,
                        // times 12/12 = 600, times 0.50 = 300. Unlike the weight fee, this uses
                        // months rather than days and is not multiplied by exchangeRate.
                        newTaxFee = ((purchasePrice * (newTaxFee / 1000)))
                                * (vehicle.getMonths()) / 12.0
                                * ((percntTrvl / 100));

                        // The unrounded tax is recorded before roundFee, so the response shows
                        // both the raw and the rounded value.
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE,
                                (string)newTaxFee.ToString());

                        //Defect#16572streamlining. Round to 2 decimal places
                        newTaxFee = roundFee(newTaxFee);
                        // Defect#10293. Defect#10313
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND,
                                (string)newTaxFee.ToString());
                    }
                }

                // Calculate Total Fee
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, (string)(newTaxFee.ToString()
                    + "+" + newWeightFeeRounded.ToString()));

                // The total is stored only as NEW_FEE_BEFORE_ROUND. This method applies no further
                // rounding to it.
                double newFees = newTaxFee + newWeightFeeRounded;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,
                        (string)newFees.ToString());

                // Both branches log the same exit lines, so the trace for this call ends at the
                // same point either way.
                logger.Debug("newFees = " + newFees.ToString() + key);
                logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
                logger.Debug("EXIT" + key);
            }
            else
            {
                // Calculate Seat fees
                int numberOfSeats = vehicle.getSeats(); // from cds
                // BS vehicles are charged by seat count instead of weight. Apart from the lookup
                // value and vehicle type, this branch mirrors the weight branch step for step.
                logger.Debug("numberOfSeats = " + numberOfSeats.ToString());

                //Defect:10480.
                double newSeatFee = 0.0;
                // Seat lookups pass VehicleTypes.AA as the vehicle type instead of
                // getVehicleType(vehicle). The tax lookup below still uses the vehicle's own type.
                if (calcInUsDollar)
                {
                    // Display key built from the same arguments as the lookup, with the seat count
                    // in the weight's position.
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
                                    + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL
                                    + CommadityClasses.A + 0.ToString()
                                    + vehicle.getFeeComputationDate() + numberOfSeats.ToString()
                                    + vehicle.getMonths() + true.ToString()); // Display
                    // Same month rule as the weight branch: the vehicle's months in US-dollar
                    // mode, no day proration.
                    newSeatFee = getFeeRate(jurisdiction
                            .getJurisdiction(), getFeeType(vehicle, false),
                            VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(), numberOfSeats,
                            vehicle.getMonths(), true, isWeightInKG); // Fetch
                                                                      // the new
                                                                      // Fee

                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE,
                            (string)newSeatFee.ToString());

                    // New Seat Fee
                                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,
                                         (string)(newSeatFee.ToString() + "*(" + percntTrvl
                                    .ToString() + "/" + "100" + ")" + "*" + exchangeRate
                                    .ToString()));
                }
                else
                {
                    //feeComp for 12 months applied
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
                                    + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL
                                    + CommadityClasses.A + 0.ToString()
                                    + vehicle.getFeeComputationDate() + numberOfSeats.ToString()
                                    + 12.ToString() + true.ToString()); // Display
                    // Canadian mode uses the 12-month seat rate, prorated below by
                    // newNumberOfDays/365.
                    newSeatFee = getFeeRate(jurisdiction
                            .getJurisdiction(), getFeeType(vehicle, false),
                            VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(), numberOfSeats, 12,
                            true, isWeightInKG); // Fetch the new Fee

                    // The unprorated 12-month seat rate is recorded before proration.
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE,
                            (string)newSeatFee.ToString());

                    // New Seat Fee
                                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,
                          (string)(newSeatFee.ToString() + "*(" + newNumberOfDays.ToString()
                                    + "/365)" + "*(" + percntTrvl.ToString() + "/" + "100" + ")")); // Display
                    // calculate newSeatFee based on actual days
                    newSeatFee = (newSeatFee * newNumberOfDays / (365));
                }

                // The seat fee is rounded in the same order as the weight fee: travel share,
                // roundFee, exchange rate, roundFee, nearest dollar.
                double newSeatFeeRounded = roundFee(newSeatFee * (percntTrvl / 100));
                //Defect 5916
                newSeatFeeRounded = roundFee(newSeatFeeRounded * exchangeRate);

                // Like the weight fee, the seat fee ends as a whole-dollar amount.
                newSeatFeeRounded = roundToNearestDollar(newSeatFeeRounded);

                // Stored under NEW_VEHICLE_SEAT_FEE, the seat counterpart of
                // NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE,
                        (string)newSeatFeeRounded.ToString());

                // The tax gates repeat the weight branch exactly. The tax depends on price, age,
                // months and travel share, not on the seat count.
                if (!(StringUtils.equalsIgnoreCaseOr(supplementType,
                        SupplementServiceTypes.WEIGHT_CHANGE) || isMBAmendVeh))
                {
                    // Non-amend supplements always reach the tax computation. An amend reaches it
                    // only when ownershipChanged is set.
                    if (!(StringUtils.equalsIgnoreCaseOr(supplementType,
                            SupplementServiceTypes.AMEND_VEHICLE)
                            || (StringUtils
                                    .equalsIgnoreCase(supplementType,
                                            SupplementServiceTypes.COMBINED) && StringUtils
                                        .equalsIgnoreCase(response
                                                .getServiceType(),
                                                SupplementServiceTypes.AMEND_VEHICLE)))
                            || ownershipChanged)
                    {
                        // Defect 4112. Added the if block, for skipping the recalculation of tax.
                        // Need to calculate tax even from/to are the same, for Defect 133383
                        //feeComp for 12 months applied
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                                (string)(jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle, true)
                                        + getVehicleType(vehicle) + 0.ToString()
                                        + CarrierTypes.ALL + CommadityClasses.A
                                        + 0.ToString() + vehicle
                                        .getFeeComputationDate()
                                        + yrsSincePurchased.ToString()
                                        + 12.ToString() + false.ToString())); // Display
                        // Same tax-rate lookup as the weight branch: age value, 12 months and the
                        // false flag.
                        newTaxFee = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle, true), getVehicleType(vehicle),
                                0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(),
                                yrsSincePurchased, 12, false, isWeightInKG); // Fetch the new
                                                                             // Fee

                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE,
                                (string)newTaxFee.ToString());

                        // Display formula only. This one wraps the travel share in parentheses,
                        // unlike the weight branch string, but the arithmetic that follows is
                        // identical.
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,
                            (string)("(" + purchasePrice.ToString() + "*" + newTaxFee.ToString()
                                        + "/" + "1000" + "*" + vehicle.getMonths()
                                        .ToString() + ")" + "/" + "12" + "*(" + percntTrvl
                                        .ToString() + "/" + "100" + ")")); // Formula

                        // Same tax arithmetic as the weight branch, with no exchange rate applied.
                        newTaxFee = ((purchasePrice * (newTaxFee / 1000)))
                                * (vehicle.getMonths()) / 12.0
                                * ((percntTrvl / 100));

                        // Raw tax before roundFee.
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE,
                                (string)newTaxFee.ToString());

                        //Defect#16572streamlining round to 2 decimal places
                        newTaxFee = roundFee(newTaxFee);
                        // Defect#10293. Defect#10313
                        response
                                .set(HandCalcKeys
                                        .NEW_VEHICLE_TAX_RATE_AFTER_ROUND, (string)newTaxFee.ToString());
                    }
                }
                // Calculate Total Fee
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, (string)(newTaxFee.ToString()
                   + "+" + newSeatFeeRounded.ToString()));

                // Total of tax and rounded seat fee, stored without further rounding.
                double newFees = newTaxFee + newSeatFeeRounded;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,
                        (string)newFees.ToString());
                logger.Debug("newFees = " + newFees.ToString() + key);
                logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
                logger.Debug("EXIT" + key);
            }
        }

        /// <summary>
        /// This is overridden since we treat seats differently.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            // As in getNewFees, the ?. operators only protect these log lines. All six arguments
            // are dereferenced directly later.
            logger.Debug("Query = " + query?.ToString() + key);
            logger.Debug("FleetBase = " + fleet?.ToString() + key);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + key);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + key);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + key);
            // to enter into the block for DV, set additional flag -- when vehicle
            // month =0
            bool newVehicle = false;
            // newVehicle is set only for a Manitoba base jurisdiction whose supplement is delete
            // vehicle or combined and whose response service type is delete vehicle. It lets a
            // vehicle with zero months past the guard below and makes getNumberOfDays drop the
            // inclusive extra day.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
                    Jurisdictions.MANITOBA)
                    && (StringUtils.equalsIgnoreCaseOr(query
                            .getSupplementType(), new string[] {
                            SupplementServiceTypes.DELETE_VEHICLE,
                            SupplementServiceTypes.COMBINED })
                            && StringUtils.equalsIgnoreCaseOr(response
                                    .getServiceType(), new string[] {
                                    SupplementServiceTypes.DELETE_VEHICLE })))
            {
                // This flag is passed to getNumberOfDays as its isDeleteVehicle argument.
                newVehicle = true;
            }

            // With the new weight fee driver, we will always get the correct
            // weight based on the effective date, so we can
            // always calc the original fee with 0 month in the key.
            if (vehicle.getMonths() > 0
                    || (newVehicle && (vehicle.getMonths() + 1) > 0))
            {
                // The guard above admits any vehicle with at least one month. In the flagged
                // delete case it also admits months + 1 > 0, which includes zero months. When the
                // guard fails, the method writes nothing to the response.
                double termRate = (vehicle.getMonths()) / (12);
                // With newVehicle true the count excludes the end day. For example, fleet
                // effective 2020-06-10 with expiry 5/2021 gives 355 days instead of 356.
                int oldNumberOfDays = getNumberOfDays(vehicle, fleet, newVehicle);
                logger.Debug("termRate = " + termRate.ToString());
                string supplementType = query.getSupplementType();
                //Defect 6093 - Round final calculated rates to the nearest dollar. Also, round the final fee to the nearest dollar, if the jurisdiction is a canadian jurisdiction and the
                //customer requires fees in US dollars. This is a temporary fix (Defect)
                bool calcInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                // Same default as getNewFees. The credit side writes OLD_ keys rather than NEW_
                // keys.
                double exchangeRate = 1.0;
                if (calcInUsDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, (string)exchangeRate.ToString());
                    logger.Debug("exchangeRate = " + exchangeRate.ToString());
                }
                else
                {
                    // The day count is recorded only in Canadian mode, matching its use in the
                    // proration below.
                    response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, (string)oldNumberOfDays.ToString());
                }
                // oldTaxFee holds the looked-up tax rate. The computed tax credit goes into
                // oldTaxFee1, which is declared inside each branch.
                double oldTaxFee = 0.0;

                // The price comes from the vehicle passed to this method. The response's old and
                // new vehicles are used only for the amend weight comparison.
                double purchasePrice = vehicle.getPurchasePriceCad();
                logger.Debug("purchasePrice = " + purchasePrice.ToString());
                // Age here is measured to the vehicle's fee computation date, not to the fleet
                // effective date used in getNewFees.
                int yrsSincePurchased = getYearsSincePurchage(
                        vehicle.getPurchaseDate(), vehicle
                                .getFeeComputationDateAsDate())
                        + 1;
                logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE,
                        (string)purchasePrice.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE,
                        (string)yrsSincePurchased.ToString());
                // The weight is chosen by the same setting as in getNewFees and written to the
                // OLD_ weight keys.
                int maximumGrossWeight = 0; //Defect# 11757
                bool isWeightInKG = false; //Defect #13299
                // isWeightInKG follows the same setting and is forwarded to every credit lookup
                // below.
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    maximumGrossWeight = weightGroup.getWeightInKg(
                            vehicle.getWeightGroupNumber(),
                            jurisdiction.getJurisdiction()); //from cds                //Defect#11757
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG,
                            maximumGrossWeight.ToString());
                    isWeightInKG = true;
                }
                else
                {
                    maximumGrossWeight = weightGroup.getWeight(
                            vehicle.getWeightGroupNumber(),
                            jurisdiction.getJurisdiction()); //from cds
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
                            maximumGrossWeight.ToString());
                }
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + key);
                // Uses the old percent of travel from the jurisdiction; the rounded value is then
                // used, as in getNewFees.
                double percntTrvl = jurisdiction.getPercentTravelOld(); //from cds
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,
                        (string)percntTrvl.ToString());
                //Defect#:16572NewVehicle & CW PLUS or NewVehicle & DeleteVehicle, add$0, but should add tax in Manitoba
                percntTrvl = roundPercentageTravel(percntTrvl);

                logger.Debug("After rounding Mileage Percentage = " + percntTrvl.ToString());
                bool isMBAmendVeh = false;// Defect 15193.
                // Unlike getNewFees, this compares the response's new and old weight groups
                // directly, and always via getWeight regardless of the kilogram setting. The
                // vehicle and weightGroup passed to this method are not part of the comparison.
                if (StringUtils.equalsIgnoreCaseOr(supplementType,
                        SupplementServiceTypes.AMEND_VEHICLE)
                        || (StringUtils.equalsIgnoreCase(supplementType,
                                SupplementServiceTypes.COMBINED) && StringUtils
                                    .equalsIgnoreCase(response.getServiceType(),
                                            SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int weight1 = response.getWeightGroup().getWeight(
                            response.getNewVehicle().getWeightGroupNumber(),
                            jurisdiction.getJurisdiction());
                    int weight2 = response.getOldWeightGroup().getWeight(
                            response.getOldVehicle().getWeightGroupNumber(),
                            jurisdiction.getJurisdiction());
                    if (weight2 != weight1)
                    {
                        // A differing weight suppresses the tax credit in the gates below.
                        isMBAmendVeh = true;
                    }
                }
                // Non-BS vehicles get a weight-based credit; BS vehicles get a seat-based credit
                // in the else branch.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // Calculate Weight fees
                    double oldWeightFee = 0.0;
                    // The month and proration rules mirror getNewFees, applied to the credit's own
                    // month count and oldNumberOfDays.
                    if (calcInUsDollar)
                    {
                        // Display key listing the arguments of the following lookup in order.
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                                jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle, false)
                                        + getVehicleType(vehicle) + 0.ToString()
                                        + CarrierTypes.ALL + CommadityClasses.A
                                        + 0.ToString() + vehicle
                                        .getFeeComputationDate()
                                        + maximumGrossWeight.ToString()
                                        + vehicle.getMonths() + true.ToString()); // Display Key
                        // US-dollar mode: rate for vehicle.getMonths() months, with no day
                        // proration.
                        oldWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle, false), getVehicleType(vehicle),
                                0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(),
                                maximumGrossWeight, vehicle.getMonths(), true, isWeightInKG);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE,
                                (string)oldWeightFee.ToString());
                        // Old Weight Fee
                                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
                             (string)("(" + oldWeightFee.ToString() + "*(" + percntTrvl
                                        .ToString() + "/" + "100" + ")" + ")" + "*"
                                        + exchangeRate.ToString())); // Display
                                                                     // Formula
                    }
                    else
                    {
                        //feeComp for 12 months applied
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                                jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle, false)
                                        + getVehicleType(vehicle) + 0.ToString()
                                        + CarrierTypes.ALL + CommadityClasses.A
                                        + 0.ToString() + vehicle
                                        .getFeeComputationDate()
                                        + maximumGrossWeight.ToString()
                                        + 12.ToString() + true.ToString()); // Display Key
                        // Canadian mode: 12-month rate, prorated below by oldNumberOfDays/365.
                        oldWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle, false), getVehicleType(vehicle),
                                0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(),
                                maximumGrossWeight, 12, true, isWeightInKG); // Fetch the new
                                                                             // Fee
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE,
                                (string)oldWeightFee.ToString());
                        // Old Weight Fee
                                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
                        (string)("(" + oldWeightFee.ToString() + "*(" + oldNumberOfDays.ToString()
                                        + "/365)" + "*(" + percntTrvl.ToString() + "/" + "100"
                                        + "))")); // Display Formula

                        // calculate oldWeightFee based on actual days
                        oldWeightFee = (oldWeightFee * oldNumberOfDays / (365));
                    }

                    // Same rounding order as the new side. Example: rate 900, 120 days and 100
                    // percent give 900*120/365 ≈ 295.89, then roundFee, exchange rate and nearest
                    // dollar.
                    double oldWeightFeeRounded = roundFee(oldWeightFee * (percntTrvl / 100));
                    //Defect 6093
                    oldWeightFeeRounded = roundFee(oldWeightFeeRounded * exchangeRate);

                    // The weight credit ends as a whole-dollar amount.
                    oldWeightFeeRounded = roundToNearestDollar(oldWeightFeeRounded);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND,
                            (string)oldWeightFeeRounded.ToString());

                    // Calculate Tax Fee
                    double oldTaxFee1 = 0.0;
                    // cPlusTransfer: a combined supplement whose fee-calc business service is
                    // plate transfer.
                    bool cPlusTransfer = StringUtils.equalsIgnoreCaseOr(query
                            .getSupplementType(), new string[] {
                            SupplementServiceTypes.COMBINED })
                            && StringUtils.equalsIgnoreCaseOr(query
                                    .getFeeCalcBusinessService(),
                                    new string[] { ServiceTypes.PLATE_TRANSFER });
                    // cPlusDelete: a combined supplement whose business service is delete vehicle.
                    // It affects only the Manitoba clause of the gate below.
                    bool cPlusDelete = StringUtils.equalsIgnoreCaseOr(query
                            .getSupplementType(), new string[] {
                            SupplementServiceTypes.COMBINED })
                            && StringUtils.equalsIgnoreCaseOr(query
                                    .getFeeCalcBusinessService(),
                                    new string[] { SupplementServiceTypes.DELETE_VEHICLE });
                    // A tax credit is considered in two cases. First, the supplement is none of
                    // add with transfer, delete, fleet transfer or amend, and is neither a
                    // combined delete/amend service nor a combined plate transfer. Second, the
                    // base jurisdiction is Manitoba and the supplement is delete or add with
                    // transfer, or a combined plate transfer or delete. The single | operators
                    // evaluate every operand, but the boolean result equals that of ||.
                    if (!(StringUtils.equalsIgnoreCaseOr(supplementType,
                            new string[] {
                                    SupplementServiceTypes.ADD_WITH_TRANSFER,
                                    SupplementServiceTypes.DELETE_VEHICLE,
                                    SupplementServiceTypes.FLEET_TRANSFER,
                                    SupplementServiceTypes.AMEND_VEHICLE })
                            || (StringUtils.equalsIgnoreCase(supplementType,
                                    SupplementServiceTypes.COMBINED) && StringUtils
                                        .equalsIgnoreCaseOr(response
                                                .getServiceType(), new string[] {
                                                        SupplementServiceTypes.DELETE_VEHICLE,
                                                        SupplementServiceTypes.AMEND_VEHICLE }))
                            || cPlusTransfer)
                            || ((Jurisdictions.MANITOBA == query
                                    .getBaseJurisdiction()) && (StringUtils
                                        .equalsIgnoreCaseOr(supplementType,
                                                new string[] {
                                                        SupplementServiceTypes.DELETE_VEHICLE,
                                                        SupplementServiceTypes.ADD_WITH_TRANSFER
                                        })
                            | cPlusTransfer | cPlusDelete)))
                    { // Defect#5916 for errorCorrection
                        // Even when the supplement qualifies, weight changes and amends with a
                        // changed weight get no tax credit, and oldTaxFee1 stays 0.
                        if (!(StringUtils.equalsIgnoreCaseOr(supplementType,
                                SupplementServiceTypes.WEIGHT_CHANGE)
                                || isMBAmendVeh))
                        {
                            //feeComp for 12 months applied
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                    (string)(jurisdiction.getJurisdiction()
                                            + getFeeType(vehicle, true)
                                            + getVehicleType(vehicle) + 0.ToString()
                                            + CarrierTypes.ALL + CommadityClasses.A
                                            + 0.ToString() + vehicle
                                            .getFeeComputationDate()
                                            + yrsSincePurchased.ToString()
                                            + 12.ToString() + false.ToString())); // Display Key
                            // Same lookup arguments as the new-side tax: age value, 12 months and
                            // the false flag.
                            oldTaxFee = getFeeRate(jurisdiction.getJurisdiction(),
                                    getFeeType(vehicle, true), getVehicleType(vehicle),
                                    0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(),
                                    yrsSincePurchased, 12, false, isWeightInKG);

                            // Raw rate per thousand before the price and months are applied.
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE,
                                    (string)oldTaxFee.ToString());

                            // Display formula only; the arithmetic follows below.
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,
                                    (string)("(" + purchasePrice.ToString() + "*" + oldTaxFee
                                            .ToString() + "/" + "1000" + "*" + vehicle
                                            .getMonths().ToString() + ")" + "/" + "12" + "*"
                                            + percntTrvl.ToString() + "/" + "100")); // Formula

                            // Same tax formula as getNewFees, written to oldTaxFee1 so oldTaxFee
                            // keeps the raw rate. Example: price 20000, rate 15, 6 months and 100
                            // percent give 20000*0.015 = 300, times 6/12 = 150.
                            oldTaxFee1 = ((purchasePrice * (oldTaxFee / 1000)))
                                    * (vehicle.getMonths()) / 12.0
                                    * ((percntTrvl / 100));

                            // In the weight branch the raw and rounded tax keys are written only
                            // when the tax is actually computed.
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE,
                                    (string)oldTaxFee1.ToString());

                            // The tax credit is rounded with roundFee only, not to the nearest
                            // dollar.
                            oldTaxFee1 = roundFee(oldTaxFee1);
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND,
                                    (string)oldTaxFee1.ToString());
                        }
                    }
                    // The credit total is the tax plus the rounded weight credit.
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (string)(oldTaxFee1.ToString()
                      + "+" + oldWeightFeeRounded.ToString()));

                    // Stored as CREDIT_FEE_BEFORE_ROUND without further rounding.
                    double oldFees = oldTaxFee1 + oldWeightFeeRounded;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,
                            (string)oldFees.ToString());
                    logger.Debug("oldFees = " + oldFees.ToString() + key);
                    logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
                    logger.Debug("EXIT" + key);
                }
                else
                {
                    // Calculate Seat fees
                    int numberOfSeats = vehicle.getSeats(); // from cds
                    // Seat credit for BS vehicles, mirroring the new-side seat branch.
                    logger.Debug("numberOfSeats = " + numberOfSeats.ToString());

                    // Defect: 7710, Credit Seat fee calculation has to consider calcInUsDollar
                    double oldSeatFee = 0.0;
                    // The seat credit honours calcInUsDollar: the vehicle's months with no
                    // proration in US-dollar mode, and a prorated 12-month rate otherwise.
                    if (calcInUsDollar)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
                                jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle, false)
                                        + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL
                                        + CommadityClasses.A + 0.ToString()
                                        + vehicle.getFeeComputationDate() + numberOfSeats.ToString()
                                        + vehicle.getMonths() + true.ToString()); // Display
                                                                                  // Key
                        oldSeatFee = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle, false), VehicleTypes.AA, 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                                .getFeeComputationDate(), numberOfSeats,
                                vehicle.getMonths(), true, isWeightInKG);
                        // Raw seat rate as looked up, before travel share and rounding.
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE,
                                (string)oldSeatFee.ToString());
                        // Old Seat Fee
                                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA,
                             (string)(oldSeatFee.ToString() + "*(" + percntTrvl.ToString() + "/" + "100" + ")" + "*" + exchangeRate
                                        .ToString())); // Display Formula
                    }
                    else
                    {
                        //feeComp for 12 months applied
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
                                jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle, false)
                                        + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL
                                        + CommadityClasses.A + 0.ToString()
                                        + vehicle.getFeeComputationDate() + numberOfSeats.ToString()
                                        + 12.ToString() + true.ToString()); // Display
                                                                            // Key
                        oldSeatFee = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle, false), VehicleTypes.AA, 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                                .getFeeComputationDate(), numberOfSeats, 12,
                                true, isWeightInKG); // Fetch
                                                     // the new
                                                     // Fee

                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE,
                                (string)oldSeatFee.ToString());

                        // Old Seat Fee
                                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA,
                            (string)(oldSeatFee.ToString()
                                        + "*(" + oldNumberOfDays.ToString() + "/365)" + "*("
                                        + percntTrvl.ToString() + "/" + "100" + ")")); // Display
                                                                                       // Formula
                        // calculate oldSeatFee based on actual days
                        oldSeatFee = (oldSeatFee * oldNumberOfDays / (365));
                    }

                    // Same rounding order as every other fee: travel share, roundFee, exchange
                    // rate, roundFee, nearest dollar.
                    double oldSeatFeeRounded = roundFee(oldSeatFee
                            * (percntTrvl / 100));
                    //Defect 5916
                    oldSeatFeeRounded = roundFee(oldSeatFeeRounded * exchangeRate);
                    oldSeatFeeRounded = roundToNearestDollar(oldSeatFeeRounded);
                    // The whole-dollar seat credit is stored under OLD_VEHICLE_SEAT_FEE.
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE,
                            (string)oldSeatFeeRounded.ToString());

                    // Calculate Tax Fee
                    double oldTaxFee1 = 0.0;
                    // Same combined plate-transfer test as in the weight branch.
                    bool cPlusTransfer = StringUtils.equalsIgnoreCaseOr(query
                            .getSupplementType(), new string[] {
                            SupplementServiceTypes.COMBINED })
                            && StringUtils.equalsIgnoreCaseOr(query
                                    .getFeeCalcBusinessService(),
                                    new string[] { ServiceTypes.PLATE_TRANSFER });
                    // Same combined delete test as in the weight branch.
                    bool cPlusDelete = StringUtils.equalsIgnoreCaseOr(query
                            .getSupplementType(), new string[] {
                            SupplementServiceTypes.COMBINED })
                            && StringUtils.equalsIgnoreCaseOr(query
                                    .getFeeCalcBusinessService(),
                                    new string[] { SupplementServiceTypes.DELETE_VEHICLE });
                    // The gate contains the same members as the weight branch in a different
                    // order, so the outcome matches for every input.
                    if (!(StringUtils.equalsIgnoreCaseOr(supplementType,
                            new string[] {
                                    SupplementServiceTypes.ADD_WITH_TRANSFER,
                                    SupplementServiceTypes.AMEND_VEHICLE,
                                    SupplementServiceTypes.DELETE_VEHICLE,
                                    SupplementServiceTypes.FLEET_TRANSFER })
                            || (StringUtils.equalsIgnoreCase(supplementType,
                                    SupplementServiceTypes.COMBINED) && StringUtils
                                        .equalsIgnoreCaseOr(response
                                                .getServiceType(), new string[] {
                                                        SupplementServiceTypes.DELETE_VEHICLE,
                                                        SupplementServiceTypes.AMEND_VEHICLE }))
                            || cPlusTransfer)
                            || ((Jurisdictions.MANITOBA == query
                                    .getBaseJurisdiction()) && (StringUtils
                                        .equalsIgnoreCaseOr(supplementType,
                                                new string[] {
                                                        SupplementServiceTypes.DELETE_VEHICLE,
                                                        SupplementServiceTypes.ADD_WITH_TRANSFER
                                        })
                            | cPlusTransfer | cPlusDelete)))
                    { // Defect#5916 for errorCorrection
                        // Weight changes and amends with a changed weight are again excluded from
                        // the tax credit.
                        if (!(StringUtils.equalsIgnoreCaseOr(supplementType,
                                SupplementServiceTypes.WEIGHT_CHANGE)
                                || isMBAmendVeh))
                        {
                            //feeComp for 12 months applied
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                    (string)(jurisdiction.getJurisdiction()
                                            + getFeeType(vehicle, true)
                                            + getVehicleType(vehicle) + 0.ToString()
                                            + CarrierTypes.ALL + CommadityClasses.A
                                            + 0.ToString() + vehicle
                                            .getFeeComputationDate()
                                            + yrsSincePurchased.ToString()
                                            + 12.ToString() + false.ToString())); // Display Key
                            // Same tax-rate lookup as the weight credit branch.
                            oldTaxFee = getFeeRate(jurisdiction.getJurisdiction(),
                                    getFeeType(vehicle, true), getVehicleType(vehicle),
                                    0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(),
                                    yrsSincePurchased, 12, false, isWeightInKG);

                            // Raw tax rate recorded inside the gate.
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE,
                                    (string)oldTaxFee.ToString());

                            // Display formula only.
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,
                                    (string)("(" + purchasePrice.ToString() + "*" + oldTaxFee.ToString()
                                            + "/" + "1000" + "*" + vehicle.getMonths()
                                            .ToString() + ")" + "/" + "12" + "*(" + percntTrvl
                                            .ToString() + "/" + "100" + ")")); // Formula

                            // In this seat branch only the arithmetic happens inside the gates.
                            // Recording and roundFee follow after them.
                            oldTaxFee1 = ((purchasePrice * (oldTaxFee / 1000)))
                                    * (vehicle.getMonths()) / 12.0
                                    * ((percntTrvl / 100));
                        }
                    }
                    // These writes run whether or not the tax was computed. When it is skipped,
                    // OLD_VEHICLE_TAX_RATE and its rounded counterpart hold the untouched 0.0 and
                    // its roundFee result, whereas the weight branch leaves both keys unset.
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE,
                            (string)oldTaxFee1.ToString());
                    oldTaxFee1 = roundFee(oldTaxFee1);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND,
                            (string)oldTaxFee1.ToString());
                    // The credit formula string shows the rounded tax plus the rounded seat
                    // credit.
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (string)(oldTaxFee1.ToString()
                     + "+" + oldSeatFeeRounded.ToString()));
                    // Stored as CREDIT_FEE_BEFORE_ROUND without further rounding.
                    double oldFees = oldTaxFee1 + oldSeatFeeRounded;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,
                            (string)oldFees.ToString());
                    logger.Debug("oldFees = " + oldFees.ToString() + key);
                    logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
                    logger.Debug("EXIT" + key);
                }
            }
        }

        /// <summary>
        /// Returns the days from the fleet effective date through the last day of the fleet expiry
        /// month. The count includes the end day unless isDeleteVehicle is set, and a result of
        /// exactly 366 is returned as 365. Examples: effective 2020-06-10 with expiry 5/2021 spans
        /// 355 days, giving 356, or 355 for a delete. Effective 2019-03-01 with expiry 2/2020 spans
        /// 365 days, giving 366, which is returned as 365.
        /// </summary>
        protected int getNumberOfDays(VehicleBase vehicle, FleetBase fleet, bool isDeleteVehicle)
        {
            // generate the original effective expiry for calculation of the tax
            // already paid in cases where the fleet expires on event date for PT,
            // renewal and RT in current year and the vehicle has been added
            string oldEffectiveExpiryDate = "";
            DateTime oldEffectiveExpiryDateAsDate = new DateTime();

            //calculate the number of days as per Feb/non-leap year based on SQL/ORACLE dates
            try
            {
                // DaysInMonth accounts for leap years, so February 2020 ends on the 29th. The end
                // date is always the last day of the expiry month.
                int noofdays = DateTime.DaysInMonth(fleet
                        .getFleetExpiryYear(), fleet.getFleetExpiryMonth());
                string notest = noofdays.ToString();
                oldEffectiveExpiryDate = fleet.getFleetExpiryMonth().ToString() + "/" + (notest ?? "") + "/"
                        + fleet.getFleetExpiryYear().ToString();
                oldEffectiveExpiryDateAsDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), noofdays);
            }
            catch (FormatException)
            {
                logger.Error("Error in SK");
            }
            // The start date is the fleet effective date for both new and credit calculations.
            DateTime fromDate = fleet.getEffectiveDate();
            DateTime toDate = oldEffectiveExpiryDateAsDate;
            TimeSpan span = toDate - fromDate;
            // span.Days counts whole days between the two dates, so adding 1 makes both the start
            // and the end day count.
            int noOfDays = span.Days + 1;
            if (isDeleteVehicle)
            {
                // The delete case counts the days between the dates without the extra end day.
                noOfDays = span.Days;
            }

            // Only exactly 366 is capped. Any other value, larger or smaller, is returned
            // unchanged.
            if (noOfDays == 366)
            {
                return 365;
            }
            else
            {
                return noOfDays;
            }
        }

        /// <summary>
        /// This is overriden to correct an existing credit when the fee type of
        /// listvehreg is IUR.
        /// </summary>
        public override void consumeCreditFee(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            // Stays 0 unless a positive county credit is found.
            decimal creditingAmountForCountyInUSD = 0;
            VehicleBase newVehicleBase = request.getVehicleFee()
                    .getNewVehicleBase();
            // The FeeDriver comes from the shared ServiceLocator. Both lookups and the update use
            // the same account, fleet, registration year and month, supplement number and vehicle
            // id.
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            // County credit for this vehicle's supplement. Convert.ToInt32 must be able to convert
            // the vehicle id, or it throws before any update is made.
            decimal cvUSDAmount = feeDriver.getCountyCreditVehSup(request.getQuery()
                    .getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request
                    .getQuery().getRegMonth(), request.getQuery()
                    .getSupplementNumber(), Convert.ToInt32(newVehicleBase
                    .getVehicleId()));
            // Total registration fees for the same vehicle supplement. This amount caps the
            // credit.
            decimal alCompfee = feeDriver.getTotalVehRegFees2(request.getQuery()
                    .getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request
                    .getQuery().getRegMonth(), request.getQuery()
                    .getSupplementNumber(), Convert.ToInt32(newVehicleBase
                    .getVehicleId()));
            // Only a positive county credit leads to an update. A zero or negative credit leaves
            // the supplement untouched.
            if (cvUSDAmount > 0)
            {
                // The credit is the smaller of the two amounts. A county credit of 150 against
                // fees of 120 gives 120; 80 against 120 gives 80; equal amounts give the county
                // credit.
                creditingAmountForCountyInUSD = ((alCompfee >= cvUSDAmount) ? cvUSDAmount : alCompfee);
                // Writes the capped credit with a fee adjustment of 0.
                feeDriver.updateVehSuppForExternalCredit(request.getQuery()
                        .getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request
                        .getQuery().getRegMonth(), request.getQuery()
                        .getSupplementNumber(), Convert.ToInt32(newVehicleBase
                        .getVehicleId()), creditingAmountForCountyInUSD,
                        0 /* fee adjustment */);
            }
            logger.Debug("EXIT");
        }

        /// <summary>
        /// This is overriden to correct an existing credit when the fee type of
        /// listvehreg is IUR for error correction.
        /// </summary>
        public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            // Same flow as consumeCreditFee. Every FeeDriver call here is the ForErrorCorrection
            // variant and also passes the query's getCorUid value.
            decimal creditingAmountForCountyInUSD = 0;
            VehicleBase newVehicleBase = request.getVehicleFee()
                    .getNewVehicleBase();
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            // County credit looked up for the error correction identified by getCorUid.
            decimal cvUSDAmount = feeDriver.getCountyCreditVehSupForErrorCorrection(request
                    .getQuery().getCarrierAccountNumber(), request.getQuery()
                    .getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request
                    .getQuery().getSupplementNumber(), Convert.ToInt32(newVehicleBase.getVehicleId()), request.getQuery().getCorUid());
            // Total fees for the same vehicle and correction. This amount caps the credit.
            decimal alCompfee = feeDriver.getTotalVehRegFees2ForErrorCorrection(request
                    .getQuery().getCarrierAccountNumber(), request.getQuery()
                    .getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request
                    .getQuery().getSupplementNumber(), Convert.ToInt32(newVehicleBase
                    .getVehicleId()), request.getQuery().getCorUid());
            // As in consumeCreditFee, only a positive county credit triggers the update.
            if (cvUSDAmount > 0)
            {
                // The credit is the smaller of the county credit and the total fees, for example
                // 150 against 120 gives 120.
                creditingAmountForCountyInUSD = ((alCompfee >= cvUSDAmount) ? cvUSDAmount : alCompfee);
                // Writes the capped credit for the correction, with a fee adjustment of 0.
                feeDriver.updateVehSuppForExternalCreditForErrorCorrection(request
                        .getQuery().getCarrierAccountNumber(), request
                        .getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request
                        .getQuery().getSupplementNumber(), Convert
                        .ToInt32(newVehicleBase.getVehicleId()), request.getQuery().getCorUid(),
                        creditingAmountForCountyInUSD, 0 /* fee adjustment */);
            }
            logger.Debug("EXIT");
        }
    }
}
