/*
 * Works out Manitoba fees for one vehicle and records each intermediate value, lookup key and
 * formula string in a VehicleFeeResponse, so the total can be checked by hand. getNewFees prices
 * the new registration under NEW_ keys, and getCreditFees prices the old one under OLD_ and
 * CREDIT_ keys. Both follow the same steps: an optional exchange rate from config, the purchase
 * price and years since purchase, the maximum gross weight, and a rounded travel percentage. They
 * then add either a weight fee or, for VehicleTypes.BS, a seat fee to a purchase-price-based tax.
 * Neither returns a value, and they share only the static logger and the inherited helpers.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.mb
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee computations and keeps everything else from
    /// ManitobaFeeCalculator01012000, including getFeeRate, getFeeType, getVehicleType,
    /// getYearsSincePurchage and the rounding helpers.
    /// </summary>
    public class ManitobaFeeCalculator05012013 : ManitobaFeeCalculator01012000
    {
        /// <summary>
        /// One logger is shared by both overrides; each of their messages ends with the per-vehicle
        /// debug key so interleaved traces can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator));

        /// <summary>
        /// Fills the NEW_ entries of response and leaves the total under NEW_FEE_BEFORE_ROUND as
        /// the sum of tax and weight or seat fee, without rounding the sum here. Example with rate
        /// 1000, 25% travel, exchange 1, price 50000, tax rate 4 and 12 months: weight fee 250, tax
        /// 50, total 300 before any rounding of the helpers.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Computed once and appended to every log line of this call.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double termRate = vehicle.getMonths() / 12;
            logger.Debug("termRate = " + termRate);

            // The config flag decides whether fees are converted. When it is off, exchangeRate
            // stays 1, so the later multiplications leave the amounts unchanged and no
            // NEW_EXCHANGE_RATE entry is written.
            bool useCanadianExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (useCanadianExchangeRate)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + exchangeRate);
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double taxFeeRate = 0;
            // The price is taken in CAD and is never multiplied by exchangeRate, so the tax part
            // below is not converted even when the flag is on.
            double purchasePrice = vehicle.getPurchasePriceCad();
            logger.Debug("purchasePrice = " + purchasePrice);
            // The age is measured up to the fleet's effective date, and one is added so that a
            // result of 0 from getYearsSincePurchage becomes 1. That adjusted number is the
            // bracket passed to the tax rate lookup.
            int yrsSincePurchased = this.getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);

            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yrsSincePurchased);


            // The weight is looked up by the vehicle's weight group number within this
            // jurisdiction. It is used only by the weight fee lookup, not by the seat fee path.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);


            // The raw travel percentage is recorded before rounding, so the response shows what
            // was entered, while all arithmetic below uses the rounded value.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
            mileagePercentage = this.roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            
            // Any vehicle type other than VehicleTypes.BS is charged by weight. VehicleTypes.BS is
            // charged by seat count instead.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                double weightFeeRate = 0;
                // This key string concatenates the same arguments, in the same order, that the
                // following getFeeRate call receives. Any change to that call must be mirrored
                // here, or the recorded key no longer matches the rate used.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, "" + jurisdiction.getJurisdiction()
                             + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0
                             + CarrierTypes.ALL + CommadityClasses.A + 0
                             + vehicle.getFeeComputationDate() + maximumGrossWeight
                             + vehicle.getMonths() + true);
                // The weight rate lookup passes fee type getFeeType(vehicle, false), the maximum
                // gross weight as the bracket, the vehicle's months as the term, and a final true,
                // with fixed 0, ALL and A arguments.
                weightFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
                                                this.getFeeType(vehicle, false),
                                                this.getVehicleType(vehicle), 0,
                                                CarrierTypes.ALL,
                                                CommadityClasses.A, 0,
                                                vehicle.getFeeComputationDate(),
                                                maximumGrossWeight,
                                                vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + weightFeeRate);
                if (useCanadianExchangeRate)
                {
                    // Only the formula text differs between these branches. The computed fee
                    // always includes the exchange rate factor, which is 1 when conversion is off.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))*" + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                }
                
                // Example: a rate of 1000 at 25% travel and an exchange rate of 0.8 gives 1000 *
                // 25 / 100 * 0.8 = 200 before rounding.
                double weightFee = (weightFeeRate * mileagePercentage / 100) * exchangeRate;
                // roundFee runs first and roundToNearestDollar second, and only this rounded value
                // is stored and added to the tax.
                weightFee = this.roundFee(weightFee);
                weightFee = this.roundToNearestDollar(weightFee);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);



                // As with the weight key, this string mirrors the tax getFeeRate arguments. These
                // use getFeeType(vehicle, true), the years-since-purchase bracket, a fixed 12 and
                // false.
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, "" + jurisdiction.getJurisdiction()
                             + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0
                             + CarrierTypes.ALL + CommadityClasses.A + 0
                             + vehicle.getFeeComputationDate() + yrsSincePurchased
                             + 12 + false);
                // The lookup term is fixed at 12, while the actual months are applied in the
                // formula below. The result is a rate per 1000 of purchase price.
                taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
                                             this.getFeeType(vehicle, true),
                                             this.getVehicleType(vehicle), 0,
                                             CarrierTypes.ALL,
                                             CommadityClasses.A, 0,
                                             vehicle.getFeeComputationDate(),
                                             yrsSincePurchased, 12, false);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + taxFeeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + taxFeeRate + "/1000*" + vehicle.getMonths() + ")/12*" + mileagePercentage + "/" + 100);
                // Prorated tax is price times rate per thousand, times months over 12, times the
                // travel share. Example: 50000 * (4 / 1000) * 6 / 12 * (50 / 100) = 50. It is not
                // rounded here and carries no exchange rate.
                double taxRate = (purchasePrice * (taxFeeRate / 1000) * vehicle.getMonths() / 12)
                                 * (mileagePercentage / 100);

                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate);
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + taxRate + "+" + weightFee);
                // The sum keeps the tax unrounded while the weight fee is already rounded to a
                // dollar.
                double newFees = taxRate + weightFee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                logger.Debug("newFees = " + newFees + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);

                logger.Debug("EXIT" + debugKey);
            }
            else
            {
                // The seat count plays the role that the maximum gross weight plays in the weight
                // fee lookup.
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);
                double seatFeeRate = 0;

                // This key mirrors the seat getFeeRate call. That call always passes
                // VehicleTypes.AA as the vehicle type instead of getVehicleType(vehicle), so the
                // seat rate does not depend on the vehicle's own type.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, "" + jurisdiction.getJurisdiction()
                             + this.getFeeType(vehicle, false) + VehicleTypes.AA + 0
                             + CarrierTypes.ALL + CommadityClasses.A + 0
                             + vehicle.getFeeComputationDate() + numberOfSeats
                             + vehicle.getMonths() + true);
                seatFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
                                              this.getFeeType(vehicle, false),
                                              VehicleTypes.AA, 0, CarrierTypes.ALL,
                                              CommadityClasses.A, 0,
                                              vehicle.getFeeComputationDate(),
                                              numberOfSeats, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, "" + seatFeeRate);
                if (useCanadianExchangeRate)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFeeRate + "*(" + mileagePercentage + "/" + 100 + ")*" + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                }
                
                // Example: a seat rate of 400 at 50% travel and an exchange rate of 1 gives 200
                // before the same two rounding steps used for the weight fee.
                double seatFee = (seatFeeRate * (mileagePercentage / 100)) * exchangeRate;
                seatFee = this.roundFee(seatFee);
                seatFee = this.roundToNearestDollar(seatFee);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + seatFee);

                // The tax part is identical to the weight branch: same lookup, same proration, and
                // no exchange rate.
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, "" + jurisdiction.getJurisdiction()
                             + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0
                             + CarrierTypes.ALL + CommadityClasses.A + 0
                             + vehicle.getFeeComputationDate() + yrsSincePurchased
                             + 12 + false);
                taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true),
                                             this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                             vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + taxFeeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + taxFeeRate + "/1000*" + vehicle.getMonths() + ")/12*(" + mileagePercentage + "/" + 100 + ")");
                double taxRate = (purchasePrice * (taxFeeRate / 1000) * vehicle.getMonths() / 12)
                                 * (mileagePercentage / 100);

                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate);
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + taxRate + "+" + seatFee);
                // The total here is the seat fee plus the tax, stored before rounding under
                // NEW_FEE_BEFORE_ROUND.
                double newFees = taxRate + seatFee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                logger.Debug("newFees = " + newFees + debugKey);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);

                logger.Debug("EXIT" + debugKey);
            }


        }

        /// <summary>
        /// Does the same computation as getNewFees for the old registration, writing OLD_ and
        /// CREDIT_ entries, with three differences. Nothing is written when the vehicle has no
        /// months. Age is measured to the vehicle's fee computation date. The tax part is dropped
        /// for an add with transfer.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);


            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // With zero or negative months, none of the OLD_ or CREDIT_ entries is set, so any
            // caller reading them must cope with their absence.
            if (vehicle.getMonths() > 0)
            {
                double termRate = vehicle.getMonths() / 12;
                logger.Debug("termRate = " + termRate);
                // The supplement type is read once here and checked later in both branches to
                // decide whether tax is credited.
                string supplementType = query.getSupplementType();

                // The same config flag as in getNewFees applies. The rate is recorded under
                // OLD_EXCHANGE_RATE, so new and old conversions are kept separately.
                bool useCanadianExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if (useCanadianExchangeRate)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, "" + exchangeRate);
                    logger.Debug("exchangeRate = " + exchangeRate);
                }

                double taxFeeRate = 0;
                double purchasePrice = vehicle.getPurchasePriceCad();
                logger.Debug("purchasePrice = " + purchasePrice);
                // Unlike getNewFees, the age here is counted up to the vehicle's fee computation
                // date rather than the fleet's effective date, plus one.
                int yrsSincePurchased = this.getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);

                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + yrsSincePurchased);


                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                // The old travel percentage is used, recorded raw and then rounded, as in
                // getNewFees.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
                mileagePercentage = this.roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    double weightFeeRate = 0;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, "" + jurisdiction.getJurisdiction()
                                 + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0
                                 + CarrierTypes.ALL + CommadityClasses.A + 0
                                 + vehicle.getFeeComputationDate() + maximumGrossWeight
                                 + vehicle.getMonths() + true);
                    // The arguments are the same as in the new-fee weight lookup, so for equal
                    // inputs the old and new weight rates match.
                    weightFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
                                                    this.getFeeType(vehicle, false),
                                                    this.getVehicleType(vehicle), 0,
                                                    CarrierTypes.ALL,
                                                    CommadityClasses.A, 0,
                                                    vehicle.getFeeComputationDate(),
                                                    maximumGrossWeight,
                                                    vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + weightFeeRate);
                    if (useCanadianExchangeRate)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))*" + exchangeRate);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                    }
                    
                    // Example: a rate of 800 at 40% travel and an exchange rate of 1 gives 320
                    // before rounding.
                    double weightFee = (weightFeeRate * mileagePercentage / 100) * exchangeRate;
                    weightFee = this.roundFee(weightFee);
                    weightFee = this.roundToNearestDollar(weightFee);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);

                    // Starts at 0 so that, when the add-with-transfer case skips the block below,
                    // the credit equals the weight fee alone.
                    double taxRate = 0;

                    // For SupplementServiceTypes.ADD_WITH_TRANSFER, no tax rate key, tax fee rate
                    // or tax formula is written, but OLD_VEHICLE_TAX_RATE is still set to 0.
                    if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, "" + jurisdiction.getJurisdiction()
                                     + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0
                                     + CarrierTypes.ALL + CommadityClasses.A + 0
                                     + vehicle.getFeeComputationDate() + yrsSincePurchased
                                     + 12 + false);
                        taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
                                                     this.getFeeType(vehicle, true),
                                                     this.getVehicleType(vehicle), 0,
                                                     CarrierTypes.ALL,
                                                     CommadityClasses.A, 0,
                                                     vehicle.getFeeComputationDate(),
                                                     yrsSincePurchased, 12, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxFeeRate);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + taxFeeRate + "/1000*" + vehicle.getMonths() + ")/12*" + mileagePercentage + "/" + 100);
                        // The proration is the same as in getNewFees. Example: 30000 * (5 / 1000)
                        // * 12 / 12 * (100 / 100) = 150.
                        taxRate = (purchasePrice * (taxFeeRate / 1000) * vehicle.getMonths() / 12)
                                  * (mileagePercentage / 100);
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "" + taxRate + "+" + weightFee);
                    // The credit before rounding is the tax, possibly 0, plus the rounded weight
                    // fee.
                    double oldFees = taxRate + weightFee;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
                    logger.Debug("oldFees = " + oldFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);

                    logger.Debug("EXIT" + debugKey);
                }
                else
                {
                    int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);
                    double seatFeeRate = 0;

                    // As in getNewFees, the seat rate lookup uses VehicleTypes.AA, with the seat
                    // count as the bracket.
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, "" + jurisdiction.getJurisdiction()
                                 + this.getFeeType(vehicle, false) + VehicleTypes.AA + 0
                                 + CarrierTypes.ALL + CommadityClasses.A + 0
                                 + vehicle.getFeeComputationDate() + numberOfSeats
                                 + vehicle.getMonths() + true);
                    seatFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
                                                  this.getFeeType(vehicle, false),
                                                  VehicleTypes.AA, 0, CarrierTypes.ALL,
                                                  CommadityClasses.A, 0,
                                                  vehicle.getFeeComputationDate(),
                                                  numberOfSeats, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, "" + seatFeeRate);
                    if (useCanadianExchangeRate)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatFeeRate + "*(" + mileagePercentage + "/" + 100 + ")*" + exchangeRate);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                    }
                    
                    // The exchange rate applies to the seat fee but not to the tax, matching the
                    // weight branch.
                    double seatFee = (seatFeeRate * (mileagePercentage / 100)) * exchangeRate;
                    seatFee = this.roundFee(seatFee);
                    seatFee = this.roundToNearestDollar(seatFee);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + seatFee);
                    // Defaults to 0 for the add-with-transfer case, so the credit is the seat fee
                    // alone.
                    double taxRate = 0;
                    if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, "" + jurisdiction.getJurisdiction()
                                     + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0
                                     + CarrierTypes.ALL + CommadityClasses.A + 0
                                     + vehicle.getFeeComputationDate() + yrsSincePurchased
                                     + 12 + false);
                        // This is the same tax lookup as the weight branch, bracketed by years
                        // since purchase plus one, with a fixed term of 12.
                        taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true),
                                                     this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                     vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxFeeRate);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + taxFeeRate + "/1000*" + vehicle.getMonths() + ")/12*(" + mileagePercentage + "/" + 100 + ")");
                        taxRate = (purchasePrice * (taxFeeRate / 1000) * vehicle.getMonths() / 12)
                                  * (mileagePercentage / 100);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "" + taxRate + "+" + seatFee);
                    // Stored unrounded under CREDIT_FEE_BEFORE_ROUND, mirroring
                    // NEW_FEE_BEFORE_ROUND.
                    double oldFees = taxRate + seatFee;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
                    logger.Debug("oldFees = " + oldFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);

                    logger.Debug("EXIT" + debugKey);
                }
            }
        }

    }
}
