/*
 * Computes Manitoba new-fee and credit-fee amounts for one vehicle by overriding getNewFees and
 * getCreditFees of the inherited calculator, and records every lookup key, rate, formula text and
 * intermediate amount in the VehicleFeeResponse under HandCalcKeys so the result can be re-worked
 * by hand. Both methods follow the same path: read the calc-canadian-fee-in-us-dollar flag, gather
 * purchase price, years since purchase, maximum gross weight and rounded travel percentage, then
 * branch on whether the vehicle type is BS. Non-BS vehicles pay a weight fee looked up by gross
 * weight, BS vehicles a seat fee looked up by seat count, and either may add a tax charged per
 * thousand of purchase price. In USD mode the rate is looked up for the vehicle's months and
 * multiplied by the query's exchange rate; otherwise a 12-month rate is prorated by
 * getNumberOfDays over 365. Under an amend both methods read old (and, for credits, new) vehicle
 * and weight group data that must already be on the response.
 */
using System;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.mb
{
    /// <summary>
    /// Calculator for jurisdiction 'MB'
    /// </summary>
    public class ManitobaFeeCalculator10012019 : ManitobaFeeCalculator07012015
    {
        #region Member Variables

        /// <summary>
        /// One static logger is shared by all instances; every debug line appends debugKey, built
        /// from the vehicle and jurisdiction, so entries for different vehicles in one run can be
        /// told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator10012019));

        #endregion

        #region Constructor

        #endregion

        #region Public Methods

        /// <summary>
        /// Calculates the new fee if the vehicle means it's fleet entry.
        /// </summary>
        /// <param name="query">A representative expression representing the current request.</param>
        /// <param name="fleet">A vehicle represents the requested fleet.</param>
        /// <param name="jurisdiction">A vehicle represents the jurisdiction.</param>
        /// <param name="weightGroup">A weight group representing maximal allowable weight for all vehicles in province/state.</param>
        /// <param name="vehicle">A vehicle represents the fee to be calculated and the old vehicle information in certain cases</param>
        /// <param name="response">A representative expression representing the calculated value for given vehicle</param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                        WeightGroupBase weightGroup, VehicleBase vehicle,
                        VehicleFeeResponse response)
        {
            // Writes only NEW_ keys and NEW_FEE_COMPUTE / NEW_FEE_BEFORE_ROUND into the response
            // and returns nothing; the total is left unrounded beyond the per-part rounding done
            // below.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double termRate = vehicle.getMonths() / 12;
            // Computed in both modes, but only the CAD path (flag false) uses it to prorate the
            // rate and records it on the response.
            int numberOfDays = getNumberOfDays(vehicle, fleet);
            logger.Debug("termRate = " + termRate);

            // The flag is read on every call and picks the pricing mode for the whole method: true
            // means the rate is looked up for the vehicle's own months and converted by the
            // exchange rate, false means a 12-month rate prorated by days.
            bool calculateFeesInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // Left at 1 in CAD mode so the later multiplications by exchangeRate leave the fee
            // unchanged.
            double exchangeRate = 1;


            if (calculateFeesInUSD)
            {
                exchangeRate = query.getExchangeRate();
                // Each mode records only the factor it actually applies: the exchange rate here,
                // the day count in the else branch.
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, Convert.ToString(exchangeRate));
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            else
            {
                response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, Convert.ToString(numberOfDays));
            }

            double feeDollar = 0;
            // The CAD purchase price is the tax base in both modes; the tax computed from it is
            // never multiplied by exchangeRate, only the weight or seat fee is.
            double purchasePrice = vehicle.getPurchasePriceCad();
            logger.Debug("purchasePrice = " + purchasePrice);
            // The +1 makes the tax lookup start at 1, so if getYearsSincePurchage returns 0 the
            // lookup value is 1. The new-fee side measures up to the fleet effective date, whereas
            // getCreditFees measures up to the vehicle's fee computation date.
            int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, Convert.ToString(purchasePrice));
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, Convert.ToString(yrsSincePurchased));

            // This weight is the lookup value for the weight fee and is also compared with the old
            // vehicle's weight to detect a weight change under an amend.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The raw percentage is stored; the rounded value from roundPercentageTravel is the
            // one used in every fee and formula below.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, Convert.ToString(mileagePercentage));
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            string supplementType = query.getSupplementType();
            // Set when an amend, either directly or as a combined supplement whose current service
            // type is amend, changes the gross weight; such an amend then skips the tax just as a
            // plain weight change does.
            bool weightChgUnderAmd = false;
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
                || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // Requires the response to already hold the old vehicle and old weight group.
                // Example: old weight 20000 against new maximum 25000 sets the flag; equal weights
                // leave it false and the tax is charged.
                int optWeightGroupInc = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (optWeightGroupInc != maximumGrossWeight)
                {
                    weightChgUnderAmd = true;
                }
            }
            // Vehicles of type BS are charged by seat count instead of gross weight; every other
            // type takes the weight branch.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {//Case 1 : For other vehicles weight calc

                double feeRate = 0;
                if (calculateFeesInUSD)
                {
                    // The key text concatenates the same arguments, in the same order, as the
                    // getFeeRate call below, so the response shows which lookup was made; a change
                    // to either must be mirrored in the other. USD mode passes vehicle.getMonths()
                    // as the term.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(feeRate));
                    // The formula string is display text only; the stored fee comes from the
                    // arithmetic below, so the two must be kept in step by hand.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + Convert.ToString(feeRate) + "*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + ")*" + Convert.ToString(exchangeRate) + ")");
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                             + vehicle.getFeeComputationDate() + maximumGrossWeight + 12.ToString() + true.ToString());
                    // CAD mode always asks for the 12-month rate and prorates it afterward by days
                    // rather than by months.
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                              CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(feeRate));
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + Convert.ToString(feeRate) + "*(" + Convert.ToString(numberOfDays) + "/365)*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + "))");
                    // Example: rate 500 over 200 days gives 500 * 200 / 365 ≈ 273.97. A 366-day
                    // term is capped to 365 by getNumberOfDays, giving exactly the annual rate.
                    feeRate = feeRate * numberOfDays / 365;
                }
                // Order is travel share, round, exchange rate, round, then nearest dollar.
                // Continuing the example with 40% travel: 273.97 * 40 / 100 ≈ 109.59 before
                // rounding; in CAD mode the exchange step multiplies by 1.
                double weightFee = roundFee(feeRate * (mileagePercentage / 100));
                weightFee = roundFee(weightFee * exchangeRate);
                weightFee = roundToNearestDollar(weightFee);
                // Only the weight fee is rounded to a whole dollar; the tax below goes through
                // roundFee only.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(weightFee));
                double taxFee = 0;
                // A WEIGHT_CHANGE supplement or a weight-changing amend leaves taxFee at 0 and
                // writes none of the NEW_VEHICLE_TAX keys.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !weightChgUnderAmd)
                {
                    // The tax lookup uses getFeeType(vehicle, true), years since purchase in place
                    // of weight, a fixed term of 12 and false as the last argument, in both
                    // pricing modes.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                             + vehicle.getFeeComputationDate() + yrsSincePurchased + 12.ToString() + false.ToString());
                    feeDollar = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
                            getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, Convert.ToString(feeDollar));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + Convert.ToString(purchasePrice) + "*" + Convert.ToString(feeDollar) + "/1000*" + Convert.ToString(vehicle.getMonths()) + ")/12*" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100));
                    // Tax is price times rate per thousand, times months over 12, times travel
                    // share. Example: 30000 * (10 / 1000) * 12 / 12 * (40 / 100) = 120. It uses
                    // months even in CAD mode, not numberOfDays.
                    taxFee = purchasePrice * (feeDollar / 1000) * vehicle.getMonths() / 12 * (mileagePercentage / 100);
                    // The unrounded tax is stored before roundFee so both values appear in the
                    // response.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, Convert.ToString(taxFee));
                    taxFee = roundFee(taxFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, Convert.ToString(taxFee));
                }
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, Convert.ToString(taxFee) + "+" + Convert.ToString(weightFee));
                // The total is the sum of the two already-rounded parts; when tax is skipped it
                // equals the weight fee alone.
                double newFees = taxFee + weightFee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, Convert.ToString(newFees));
                logger.Debug("newFees = " + newFees + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);
            }//Case 1 : vehicleType != BS
            else
            {//Case 2 : For type BS vehicles
                // Seat count takes the place of gross weight as the lookup value for the seat
                // rate.
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);
                double seatFeeRate = 0;

                if (calculateFeesInUSD)
                {
                    // The seat rate is looked up under vehicle type AA rather than the vehicle's
                    // own type, while the tax lookup further down still uses
                    // getVehicleType(vehicle).
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                             + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true.ToString());
                    seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, Convert.ToString(seatFeeRate));
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, Convert.ToString(seatFeeRate) + "*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + ")*" + Convert.ToString(exchangeRate));
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                             + vehicle.getFeeComputationDate() + numberOfSeats + 12.ToString() + true.ToString());
                    seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, 12, true);
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, Convert.ToString(seatFeeRate));
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, Convert.ToString(seatFeeRate) + "*(" + Convert.ToString(numberOfDays) +
                                "/365)*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + ")");
                    // Same day proration as the weight branch, e.g. rate 300 over 100 days gives
                    // 300 * 100 / 365 ≈ 82.19.
                    seatFeeRate = seatFeeRate * numberOfDays / 365;
                }

                // Same rounding chain as the weight fee: travel share, round, exchange rate,
                // round, nearest dollar.
                double seatFee = roundFee(seatFeeRate * (mileagePercentage / 100));
                seatFee = roundFee(seatFee * exchangeRate);
                seatFee = roundToNearestDollar(seatFee);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, Convert.ToString(seatFee));
                double taxFe1 = 0;
                // Same tax rule as the non-BS branch, written to the same NEW_VEHICLE_TAX keys, so
                // only one branch's values ever appear.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !weightChgUnderAmd)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                            + vehicle.getFeeComputationDate() + yrsSincePurchased + 12.ToString() + false.ToString());
                    feeDollar = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
                            getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, Convert.ToString(feeDollar));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + Convert.ToString(purchasePrice) + "*" +
                        Convert.ToString(feeDollar) + "/1000*" + Convert.ToString(vehicle.getMonths()) + ")/12*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + ")");
                    // Identical tax arithmetic to the non-BS branch; only the formula string adds
                    // parentheses around the travel share.
                    taxFe1 = purchasePrice * (feeDollar / 1000) * vehicle.getMonths() / 12 * (mileagePercentage / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, Convert.ToString(taxFe1));
                    taxFe1 = roundFee(taxFe1);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, Convert.ToString(taxFe1));
                }
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, Convert.ToString(taxFe1) + "+" + Convert.ToString(seatFee));
                // As with the weight branch, the total sums two already-rounded parts.
                double newFees2 = taxFe1 + seatFee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, Convert.ToString(newFees2));
                logger.Debug("newFees = " + newFees2 + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);
            }//Case 2 : else

        }//End of getNewFees().

        /// <summary>
        /// Calculates and sets the credit fee value for old vehicle.
        /// </summary>
        /// <param name="query">A representative expression representing the current request.</param>
        /// <param name="fleet">A vehicle represents the requested fleet.</param>
        /// <param name="jurisdiction">A vehicle represents the jurisdiction.</param>
        /// <param name="weightGroup">A representative expression represents the weight group.</param>
        /// <param name="vehicle">A vehicle represents the fee to be calculated.</param>
        /// <param name="response">An vehicle fee response object used for collecting the calculated value</param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                       WeightGroupBase weightGroup, VehicleBase vehicle,
                       VehicleFeeResponse response)
        {
            // Writes OLD_ keys and CREDIT_FEE_COMPUTE / CREDIT_FEE_BEFORE_ROUND for the vehicle
            // being credited; with zero or negative months nothing after the entry logging is
            // written.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // All credit work is inside this check, so a vehicle with no months leaves every OLD_
            // and CREDIT_ key unset.
            if (vehicle.getMonths() > 0)
            {
                double termRate = vehicle.getMonths() / 12;
                int numberOfDays = getNumberOfDays(vehicle, fleet);
                logger.Debug("termRate = " + termRate);
                string supplementType = query.getSupplementType();

                // Same pricing-mode flag as getNewFees; both methods read it separately, so both
                // sides of one request use the same mode only if the setting does not change
                // between calls.
                bool calculateFeesInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;


                if (calculateFeesInUSD)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, Convert.ToString(exchangeRate));
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, Convert.ToString(numberOfDays));
                }

                double feeDollar = 0;
                double purchasePrice = vehicle.getPurchasePriceCad();
                logger.Debug("purchasePrice = " + purchasePrice);
                // Years are measured to the vehicle's own fee computation date, not the fleet
                // effective date used on the new-fee side, then shifted by +1 in the same way.
                int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, Convert.ToString(purchasePrice));
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, Convert.ToString(yrsSincePurchased));

                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                // The credit side uses the old travel percentage, rounded with the same helper as
                // the new side.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, Convert.ToString(mileagePercentage));
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                bool weightChgUnderAmd = false;
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                    && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // Compares the new vehicle in the current weight group with the old vehicle in
                    // the old weight group, so the response must hold all four; the
                    // maximumGrossWeight computed above is not used in this comparison.
                    int optWeightGroupInc = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int feeCalGroupInc = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (feeCalGroupInc != optWeightGroupInc)
                    {
                        weightChgUnderAmd = true;
                    }
                }

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {//Case 1 : For other vehicles weight calc

                    double feeRate = 0;
                    if (calculateFeesInUSD)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
                            + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                            + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true.ToString());
                        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle),
                                0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(feeRate));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + Convert.ToString(feeRate) + "*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + "))*" + Convert.ToString(exchangeRate));
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
                            + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                            + vehicle.getFeeComputationDate() + maximumGrossWeight + 12.ToString() + true.ToString());
                        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle),
                                0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(feeRate));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + Convert.ToString(feeRate) + "*(" +
                            Convert.ToString(numberOfDays) + "/365)*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + "))");
                        feeRate = feeRate * numberOfDays / 365;
                    }

                    // Same rounding chain as in getNewFees: travel share, round, exchange rate,
                    // round, nearest dollar.
                    double weightFee = roundFee(feeRate * (mileagePercentage / 100));
                    weightFee = roundFee(weightFee * exchangeRate);
                    weightFee = roundToNearestDollar(weightFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(weightFee));

                    double taxFee = 0;
                    // True for a combined supplement whose fee-calc business service is a plate
                    // transfer.
                    bool isCombinedSTaxfeeCalc =
                        (
                            (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED))
                                &&
                            (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER))
                        );
                    // True for a combined supplement whose fee-calc business service is a vehicle
                    // deletion.
                    bool isCombinedSTaxfeeCalcDelVeh =
                        (
                            (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED))
                                &&
                            (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), SupplementServiceTypes.DELETE_VEHICLE))
                        );
                    // Tax is credited when the supplement is not ADD_WITH_TRANSFER,
                    // DELETE_VEHICLE, FLEET_TRANSFER or a combined plate transfer, or when the
                    // base jurisdiction is Manitoba and the supplement is DELETE_VEHICLE,
                    // ADD_WITH_TRANSFER, a combined plate transfer or a combined deletion.
                    // Example: FLEET_TRANSFER never credits tax; DELETE_VEHICLE credits it only
                    // for a Manitoba base; AMEND_VEHICLE passes this test.
                    if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER,
                            SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER)
                            || isCombinedSTaxfeeCalc)
                            || (query.getBaseJurisdiction() == Jurisdictions.MANITOBA
                                && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DELETE_VEHICLE,
                                SupplementServiceTypes.ADD_WITH_TRANSFER)
                                || isCombinedSTaxfeeCalc
                                || isCombinedSTaxfeeCalcDelVeh))
                        )
                    {
                        // Even when the supplement qualifies, a WEIGHT_CHANGE or a weight-changing
                        // amend leaves the tax credit at 0, matching the new-fee side.
                        if ((!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && !weightChgUnderAmd)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                                + vehicle.getFeeComputationDate() + yrsSincePurchased + 12.ToString() + false.ToString());
                            feeDollar = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
                                            getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                            vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, Convert.ToString(feeDollar));
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + Convert.ToString(purchasePrice) + "*" +
                                Convert.ToString(feeDollar) + "/1000*" + Convert.ToString(vehicle.getMonths()) + ")/12*" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100));
                            // Same formula as the new-fee tax, e.g. 30000 * (10 / 1000) * 6 / 12 *
                            // (50 / 100) = 75 for six months at 50% travel.
                            taxFee = purchasePrice * (feeDollar / 1000) * vehicle.getMonths() / 12 * (mileagePercentage / 100);
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, Convert.ToString(taxFee));
                            taxFee = roundFee(taxFee);
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, Convert.ToString(taxFee));
                        }
                    }

                    // When the tax is skipped this records 0 plus the weight fee, and the
                    // OLD_VEHICLE_TAX keys stay unset in this branch.
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, Convert.ToString(taxFee) + "+" + Convert.ToString(weightFee));
                    double oldFees = taxFee + weightFee;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, Convert.ToString(oldFees));
                    logger.Debug("oldFees = " + oldFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }//Case 1 : vehicleType != BS
                else
                {//Case 2 : For type BS vehicles
                    // BS vehicles are credited by seat count, looked up under vehicle type AA, as
                    // in getNewFees.
                    int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);
                    double seatFeeRate = 0;

                    if (calculateFeesInUSD)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                                   + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true.ToString());
                        seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, Convert.ToString(seatFeeRate));
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, Convert.ToString(seatFeeRate) + "*(" +
                                Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + ")*" + Convert.ToString(exchangeRate));
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                            + vehicle.getFeeComputationDate() + numberOfSeats + 12.ToString() + true.ToString());
                        seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, 12, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, Convert.ToString(seatFeeRate));
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, Convert.ToString(seatFeeRate) + "*(" + Convert.ToString(numberOfDays) +
                                "/365)*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + ")");
                        // Same day proration as the new side; numberOfDays comes from the same
                        // fleet dates, so new and credit prorations share one day count.
                        seatFeeRate = seatFeeRate * numberOfDays / 365;
                    }

                    // Same rounding chain as the weight fee, ending at a whole dollar.
                    double seatFee = roundFee(seatFeeRate * (mileagePercentage / 100));
                    seatFee = roundFee(seatFee * exchangeRate);
                    seatFee = roundToNearestDollar(seatFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, Convert.ToString(seatFee));

                    double oldtaxFee = 0;

                    // Same combined-supplement tests as the non-BS branch, recomputed here from
                    // the query.
                    bool isCombinedSTaxfeeCalc =
                        (
                            (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED))
                                &&
                            (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER))
                        );
                    bool isCombinedSTaxfeeCalcDelVeh =
                        (
                            (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED))
                                &&
                            (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), SupplementServiceTypes.DELETE_VEHICLE))
                        );
                    // Same eligibility rule as the non-BS credit branch; the two copies must be
                    // kept identical.
                    if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER,
                            SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER)
                            || isCombinedSTaxfeeCalc)
                            || (query.getBaseJurisdiction() == Jurisdictions.MANITOBA
                                && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DELETE_VEHICLE,
                                SupplementServiceTypes.ADD_WITH_TRANSFER)
                                || isCombinedSTaxfeeCalc
                                || isCombinedSTaxfeeCalcDelVeh))
                        )
                    {
                        if ((!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && !weightChgUnderAmd)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                                + vehicle.getFeeComputationDate() + yrsSincePurchased + 12.ToString() + false.ToString());
                            feeDollar = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
                                           getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                           vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, Convert.ToString(feeDollar));
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + Convert.ToString(purchasePrice) + "*" +
                                Convert.ToString(feeDollar) + "/1000*" + Convert.ToString(vehicle.getMonths()) + ")/12*(" + Convert.ToString(mileagePercentage) + "/" + Convert.ToString(100) + ")");
                            // Unlike the non-BS branch, the unrounded tax is not stored or rounded
                            // here; that happens after the if blocks.
                            oldtaxFee = purchasePrice * (feeDollar / 1000) * vehicle.getMonths() / 12 * (mileagePercentage / 100);
                        }
                    }

                    // These writes sit outside the eligibility checks, so for BS vehicles
                    // OLD_VEHICLE_TAX_RATE and its rounded form are always present and hold 0 when
                    // the tax is skipped.
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, Convert.ToString(oldtaxFee));
                    oldtaxFee = roundFee(oldtaxFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, Convert.ToString(oldtaxFee));
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, Convert.ToString(oldtaxFee) + "+" + Convert.ToString(seatFee));
                    // The credit total is the rounded tax plus the whole-dollar seat fee.
                    double oldFees2 = oldtaxFee + seatFee;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, Convert.ToString(oldFees2));
                    logger.Debug("oldFees = " + oldFees2 + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }//Case 2 : else

            }
        }//End of getCreditFees().

        #endregion Public Methods
        #region Private Methods

        /// <summary>
        /// Gets number of days.
        /// </summary>
        /// <param name="vehicle">A vehicle represents the fee to be calculated.</param>
        /// <param name="fleet">A vehicle represents the requested fleet.</param>
        /// <returns>number of days.</returns>
        protected int getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
        {
            // If the conversion below throws FormatException, ExpDate keeps this default value and
            // the day count is computed against it.
            DateTime ExpDate = new DateTime();

            try
            {
                //Sets the full expiration date!
                int lastDay = System.DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
                // DaysInMonth gives the last day of the fleet's expiry month, so the term always
                // ends on a month end, e.g. month 6 gives day 30.
                string day = Convert.ToString(lastDay);
                // Builds month/day/year text such as "6/30/<year>"; the invariant culture reads
                // the first field as the month, which this order relies on.
                string fullDate = Convert.ToString(fleet.getFleetExpiryMonth()) + "/" + (day) + "/" + Convert.ToString(fleet.getFleetExpiryYear());
                ExpDate = System.Convert.ToDateTime(fullDate, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.FormatException)
            {
                logger.Error("Error in SK");
            }
            DateTime Date1 = fleet.getEffectiveDate();              //always the beginning
            DateTime Date2 = ExpDate;               //account for full month
            // Subtracting the effective date from the expiry date gives the whole-day difference
            // in span.Days.
            TimeSpan span = Date2 - Date1;
            // Example: effective on the 1st and expiring on the 30th of the same month gives 29
            // days of difference, plus 1 makes 30.
            int numberDays = span.Days + 1;         //add to account for the last day
            // A full year that includes a 29 February counts 366 days inclusive; capping it makes
            // the proration numberOfDays / 365 equal exactly 1. Only the value 366 is changed;
            // other counts are returned as computed.
            if (numberDays == 366)
            {
                return 365;
            }

            return numberDays;
        }

        #endregion //End of Private Methods
    }
}
