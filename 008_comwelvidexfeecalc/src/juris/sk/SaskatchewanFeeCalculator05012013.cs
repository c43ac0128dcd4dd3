/*
 * Computes Saskatchewan registration charges for one vehicle and writes each result as a named
 * value into the fee response. getNewFees works out the fee being charged and getCreditFees works
 * out the credit on an earlier fee. Each looks up two rates through getFeeRate: a seat or weight
 * fee keyed by weight, prorated by the days from getNumberOfDays, and a tax keyed by years since
 * purchase, prorated by months. Both are scaled by percent travel, and the lookup key and a text
 * formula are recorded next to each figure so it can be checked by hand. The summed amount is left
 * only in the response; the other overrides give fixed or setting-based answers about credits and
 * transfers.
 */
using System;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.sk
{

    /// <summary>
    /// Extends the calculator it derives from, replacing base-jurisdiction fee handling, rounding,
    /// credit and transfer rules, and both fee passes; getFeeRate, debugKey, getYearsSincePurchage
    /// and roundPercentageTravel come from that lineage.
    /// </summary>
    public class SaskatchewanFeeCalculator05012013 : SaskatchewanFeeCalculator01012000
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator));
        /// <summary>
        /// Returns at once, so this override writes nothing to the response and computes no
        /// base-jurisdiction fee.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            
            return;
        }
        /// <summary>
        /// Rounds to cents by going through decimal, so the midpoint rule applies to the decimal
        /// value: 2.345 becomes 2.35 and -2.345 becomes -2.35, rather than rounding to even.
        /// </summary>
        public override double roundFee(double r)
        {
            int scale = 2;
            decimal returnValue = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)returnValue;        
        }
        /// <summary>
        /// Same decimal rounding as roundFee but to whole units, with halves going away from zero:
        /// 12.5 gives 13, 12.49 gives 12, and -12.5 gives -13.
        /// </summary>
        public double roundtoNearestDollar(double r)
        {
            int scale = 0;
            decimal returnValue = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)returnValue;
        }
        /// <summary>
        /// Counts the days from the fee computation date to the last day of the fleet's expiry
        /// month, counting both ends; getNewFees and getCreditFees call it again each time they
        /// need the count, so every call rebuilds the expiry date.
        /// </summary>
        private long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
        {
           
            // If the catch below runs, this default DateTime stays as the expiry and the
            // difference is taken from it.
            DateTime fleetExpiryDate = new DateTime();
            try
            {
                int daysInMonth = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
                string days = daysInMonth.ToString();
                string status = fleet.getFleetExpiryMonth().ToString() + "/" + days + "/" + fleet.getFleetExpiryYear().ToString();
                // The expiry is the last day of the expiry month, built from its year, month and
                // day parts without parsing text.
                fleetExpiryDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), daysInMonth);
            }
            catch (FormatException)
            {
                logger.Error("Error in SK");
            }
            DateTime purchase = vehicle.getFeeComputationDateAsDate();
            DateTime expiry = fleetExpiryDate;
            // If the computation date is after the expiry, the day count is negative and the
            // prorated fee becomes negative.
            TimeSpan dateDiff = expiry - purchase;
            // TimeSpan.Days drops any partial day, and the added 1 counts both ends: a computation
            // date of 1 Jan 2014 with a December 2014 expiry gives 364 + 1 = 365.
            long numOfDays = dateDiff.Days + 1;

            // Only exactly 366 is cut back. A leap-year span such as 1 Jan 2016 to 31 Dec 2016
            // gives 365 + 1 = 366 and becomes 365, so prorating never goes over a full year's
            // rate. A count of 367 or more is returned unchanged.
            if (numOfDays == 366)
                return 365;
            else
                return numOfDays;
        }

        /// <summary>
        /// Chooses the rate type for getFeeRate. The tax lookup always uses TR. The non-tax lookup
        /// uses BF for BS vehicles and CF for every other type.
        /// </summary>
        public string getFeeType(VehicleBase vehicle, Boolean isTax)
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
        /// Reduces every vehicle type to one of two rate-table types: BS stays BS and everything
        /// else is looked up as AA.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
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
        /// Allows credit on delete when the base jurisdiction setting is Saskatchewan, compared
        /// without regard to case, or when foreign stored credit is switched on in settings;
        /// otherwise it refuses.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.SASKATCHEWAN) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fleet-to-fleet transfers are always allowed here, whatever the vehicle or settings.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {           
                return true;
        }

        /// <summary>
        /// Always false, so a fleet transfer never earns credit from the base jurisdiction under
        /// this calculator.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        /// <summary>
        /// Computes the new fee as a prorated seat or weight fee plus a tax, writing every
        /// intermediate figure to response under the NEW_ keys. The sum is stored as
        /// NEW_FEE_BEFORE_ROUND and is not rounded or returned here.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // The effective date is written in month/day/year form, and the day count recorded
            // next to it is the same one used for prorating below.
            response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
            response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet).ToString() ?? "");

            // The weight-group weight serves as the lookup value for the seat or weight rate and
            // as the input to the kilogram conversion for BS vehicles.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
            logger.Debug("MaximumGrossWeight = " + weight.ToString() + key);
            // When the configuration flag is off the rate stays 1.0, so multiplying by it leaves
            // amounts unchanged and no NEW_EXCHANGE_RATE value is recorded.
            bool doExchangeRateCalc = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1.0;
            if (doExchangeRateCalc)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
            }
            logger.Debug("exchangeRate = " + exchangeRate.ToString());
            double purchasePrice = vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
            logger.Debug("purchasePrice = " + purchasePrice.ToString());
            // Years are counted up to the fleet's effective date, and the added 1 makes the first
            // year 1 rather than 0. This value is the lookup value for the tax rate.
            int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            // The raw percent is recorded first and the rounded percent is used in every formula
            // and calculation after this point.
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

            double newSeatFee = 0.0;
            double dailyProratedVehicleWeightInKg = 0.0;
            // BS vehicles get a seat fee with a surcharge for heavy weight. All other types get a
            // plain weight fee. Both rates are fetched with the same arguments except that
            // getFeeType and getVehicleType resolve differently.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int reportedSeats = vehicle.getSeats();
                // The recorded key is the lookup arguments joined in the same order getFeeRate
                // receives them, with the flag written as False, so it shows which rate row was
                // looked up.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + 12.ToString() + false.ToString());
                newSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, newSeatFee.ToString() ?? "");
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, newSeatFee.ToString() + "*" + getNumberOfDays(vehicle, fleet).ToString() + "/" + 365.ToString());
                // Prorates the annual rate by days: a 900 rate with 200 days left gives
                // 900*200/365, about 493.15.
                newSeatFee = (newSeatFee * getNumberOfDays(vehicle, fleet)) / 365; 
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, newSeatFee.ToString() ?? "");

                response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, weight.ToString() + "/" + 2.205.ToString());
                // Converts the weight to kilograms by dividing by 2.205, so a weight of 80000
                // gives about 36281.18.
                dailyProratedVehicleWeightInKg = weight / 2.205;
                // Only the part above 32000 kg is surcharged. With 80000 the excess is about
                // 4281.18 kg, which gives 4.28118*75, about 321.09, added to the prorated fee. In
                // this branch no NEW_VEHICLE_SEAT_FEE_FORMULA is recorded.
                if (dailyProratedVehicleWeightInKg > 32000.0)
                {
                    dailyProratedVehicleWeightInKg = dailyProratedVehicleWeightInKg - 32000;
                    // The excess is charged at 75 per 1000 kg. For example, an excess of
                    // 1234.5 kg gives a charge of 1.2345*75.
                    string str = (dailyProratedVehicleWeightInKg / 1000).ToString();
                    // The quotient goes through its string form and back before the multiply, and
                    // both conversions use the current culture.
                    dailyProratedVehicleWeightInKg = System.Convert.ToDouble(str);
                    dailyProratedVehicleWeightInKg = dailyProratedVehicleWeightInKg*75;
                    newSeatFee = newSeatFee + dailyProratedVehicleWeightInKg;
                    // Rounds to the whole unit before applying the exchange rate, so a converted
                    // fee can still have cents: 400.32 rounds to 400, and at a rate of 0.75 that
                    // gives 300.
                    newSeatFee = roundtoNearestDollar(newSeatFee * mileagePercentage / 100) * exchangeRate;
                   }
                else
                {
                    // The recorded formula includes the exchange rate factor only when the
                    // conversion flag is on, matching what the next calculation does.
                    if (doExchangeRateCalc)
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,newSeatFee.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")" + "*" + exchangeRate.ToString());
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,newSeatFee.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                    }
                    // With no heavy surcharge, the prorated fee is scaled by percent travel,
                    // rounded to a whole unit, then converted: 493.15 at 80 percent gives 394.52,
                    // which rounds to 394.
                    newSeatFee = roundtoNearestDollar(newSeatFee * mileagePercentage / 100) * exchangeRate;
                }
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, newSeatFee.ToString() ?? "");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()+ weight.ToString() + 12.ToString() + false.ToString());
                // In this branch newSeatFee holds the weight fee. It is looked up and prorated by
                // days the same way as the seat fee, with no kilogram surcharge.
                newSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newSeatFee.ToString() ?? "");
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, newSeatFee.ToString() + "*" + getNumberOfDays(vehicle, fleet).ToString() + "/" + 365.ToString());
                newSeatFee = (newSeatFee * getNumberOfDays(vehicle, fleet)) / 365;
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, newSeatFee.ToString() ?? "");
                if (doExchangeRateCalc)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newSeatFee.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")" + "*" + exchangeRate.ToString());
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newSeatFee.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

                }
                    // Scales by percent travel, rounds to a whole unit and then applies the
                    // exchange rate, the same order as in the seat branch.
                    newSeatFee = roundtoNearestDollar(newSeatFee * mileagePercentage / 100) * exchangeRate;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newSeatFee.ToString() ?? "");
            }

            double newFees = 0.0;
            // The tax key uses the years-since-purchase count in the place where the seat and
            // weight keys use the weight, and the flag is written as True.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()+ yrsSincePurchased.ToString() + 12.ToString() + true.ToString());
            // Fetches the tax rate with the TR fee type, using years since purchase as the lookup
            // value and true for the last flag.
            newFees = getFeeRate(jurisdiction.getJurisdiction(),
                                 getFeeType(vehicle, true),
                                 getVehicleType(vehicle),
                                 0,
                                 CarrierTypes.ALL,CommadityClasses.A,
                                 0,
                                 vehicle.getFeeComputationDate(),
                                 yrsSincePurchased,
                                 12,
                                 true);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, newFees.ToString() ?? "");
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePrice.ToString() + "*" + newFees.ToString() + "/1000" + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");            
            // The tax rate is applied per 1000 of purchase price and prorated by months rather
            // than days. A price of 100000 at rate 8 for 6 months and 90 percent gives
            // 800*6/12*0.9 = 360. The tax is neither rounded nor multiplied by the exchange rate.
            newFees = ((purchasePrice * newFees) / 1000) * vehicle.getMonths() / 12 * mileagePercentage / 100; 
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, newFees.ToString() ?? "");
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, newFees.ToString() + "+" + newSeatFee.ToString());
            // Adds the unrounded tax to the rounded, converted seat or weight fee. Any final
            // rounding is left to whatever reads NEW_FEE_BEFORE_ROUND.
            double sumOfFees = newFees + newSeatFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, sumOfFees.ToString() ?? "");
            logger.Debug("newFees = " + sumOfFees.ToString() + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /// <summary>
        /// Computes the credit on the earlier fee using the same steps as getNewFees, writing
        /// values under the OLD_ keys and the total as CREDIT_FEE_BEFORE_ROUND.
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
            double oldFees = 0.0;
            // When months is zero or less, nothing is computed and only CREDIT_FEE_BEFORE_ROUND is
            // written, with the value 0.
            if (vehicle.getMonths() > 0)
            {
                response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
                response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet).ToString() ?? "");

                int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
                logger.Debug("MaximumGrossWeight = " + weight.ToString() + key);

                string supplementType = query.getSupplementType();
                bool doExchangeRateCalc = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1.0;
                if (doExchangeRateCalc)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                    logger.Debug("exchangeRate = " + exchangeRate.ToString());
                }
                double purchasePrice = vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
                logger.Debug("purchasePrice = " + purchasePrice.ToString());
                // Unlike getNewFees, years are counted up to the fee computation date, so the
                // credit's tax rate can come from a different row than the new fee's.
                int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString() ?? "");
                // Uses the old percent travel, rounded the same way as in getNewFees, for every
                // scaling in this method.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
                double oldSeatFee = 0.0;
                double dailyProratedVehicleWeightInKg = 0.0;
                // Uses the same branching, proration, kilogram surcharge and per-1000 tax as
                // getNewFees. The surcharge threshold and rate match the new-fee pass.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int reportedSeats = vehicle.getSeats();
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + 12.ToString() + false.ToString());
                    oldSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, oldSeatFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, oldSeatFee.ToString() + "*" + getNumberOfDays(vehicle, fleet).ToString() + "/" + 365.ToString());
                    oldSeatFee = (oldSeatFee * getNumberOfDays(vehicle, fleet)) / 365;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, oldSeatFee.ToString() ?? "");

					response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, weight.ToString() + "/" + 2.205.ToString());
					dailyProratedVehicleWeightInKg = weight / 2.205;
					// The part above 32000 kg adds 75 per 1000 kg. As in getNewFees, no
					// OLD_VEHICLE_SEAT_FEE_FORMULA is recorded when this branch runs.
					if (dailyProratedVehicleWeightInKg > 32000.0)
					{
						dailyProratedVehicleWeightInKg = dailyProratedVehicleWeightInKg - 32000;
						string str = System.Convert.ToString(dailyProratedVehicleWeightInKg / 1000);
						dailyProratedVehicleWeightInKg = System.Convert.ToDouble(str);
						dailyProratedVehicleWeightInKg = dailyProratedVehicleWeightInKg * 75;
						oldSeatFee = oldSeatFee + dailyProratedVehicleWeightInKg;
                        // Rounds to a whole unit after scaling by percent travel, then applies the
                        // exchange rate, so the credit is figured in the same order as the new
                        // fee.
                        oldSeatFee = roundtoNearestDollar(oldSeatFee * mileagePercentage / 100) * exchangeRate;
					}
					else
					{
                        if (doExchangeRateCalc)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, oldSeatFee.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")" + "*" + exchangeRate.ToString());
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, oldSeatFee.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                        }
                        // Without a surcharge, the prorated seat fee is scaled, rounded and
                        // converted in the same order as the branch above.
                        oldSeatFee = roundtoNearestDollar(oldSeatFee * mileagePercentage / 100) * exchangeRate;

                    }
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, oldSeatFee.ToString() ?? "");
					
                    
                }
                else
                {
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + 12.ToString() + false.ToString());
                    oldSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, oldSeatFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, oldSeatFee.ToString() + "*" + getNumberOfDays(vehicle, fleet).ToString() + "/" + 365.ToString());
					oldSeatFee = (oldSeatFee * getNumberOfDays(vehicle, fleet)) / 365;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, oldSeatFee.ToString() ?? "");
                    if(doExchangeRateCalc)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, oldSeatFee.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")" + "*" + exchangeRate.ToString());
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, oldSeatFee.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

                    }
                    // Same order as the new weight fee: scale by percent travel, round to a whole
                    // unit, then apply the exchange rate.
                    oldSeatFee = roundtoNearestDollar(oldSeatFee * mileagePercentage / 100) * exchangeRate;

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldSeatFee.ToString() ?? "");
                    
                }

                double oldBaseJurisFees = 0.0;
                // For an add-with-transfer supplement the tax part is skipped, so oldBaseJurisFees
                // stays 0 and the credit is only the seat or weight fee.
                if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
                {                   
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yrsSincePurchased.ToString() + 12.ToString() + true.ToString());
                    oldBaseJurisFees = getFeeRate(jurisdiction.getJurisdiction(),
                                                       getFeeType(vehicle, true),
                                                       getVehicleType(vehicle),
                                                        0,
                                                       CarrierTypes.ALL,CommadityClasses.A,
                                                       0,
                                                       vehicle.getFeeComputationDate(),
                                                       yrsSincePurchased,
                                                       12,
                                                       true);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, oldBaseJurisFees.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice.ToString() + "*" + oldBaseJurisFees.ToString() + "/1000" + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + "*" + "(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");                                      
                    // Prorates the old tax by months per 1000 of purchase price, like the new tax,
                    // with no rounding and no exchange rate.
                    oldBaseJurisFees = ((purchasePrice * oldBaseJurisFees) / 1000) * vehicle.getMonths() / 12 * mileagePercentage / 100; 
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldBaseJurisFees.ToString() ?? "");
                }

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, oldBaseJurisFees.ToString() + "+" + oldSeatFee.ToString());
                // Combines the two parts. When the tax was skipped, this equals oldSeatFee alone.
                oldFees = oldBaseJurisFees + oldSeatFee;
            }
            // Written in every case, including the zero-month case where oldFees is still 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees.ToString() + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

    }

} //end of package
