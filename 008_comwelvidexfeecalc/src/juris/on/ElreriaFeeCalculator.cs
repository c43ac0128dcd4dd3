/*
 * Computes an Elreria vehicle's new fees and credit fees, each as a weight fee plus a tax fee, and
 * writes every intermediate value and a text formula into the response so the result can be
 * checked by hand. getNewFees and getCreditFees follow the same path. They read an optional
 * exchange rate, then the purchase price, the years since purchase, the maximum gross weight and
 * the percent of travel. They look up two rates through getFeeRate, using getFeeType and
 * getVehicleType to choose the rate row, then prorate by the travel percentage and round. The
 * new-fee side uses the fleet effective date and the new travel percent. The credit side uses the
 * fee computation date and the old travel percent, and it skips the tax when the supplement is an
 * add-with-transfer. The class also answers fixed policy questions about credit on delete and
 * fleet transfers.
 */
namespace com.welvidex.feecalc.juris.on
{
    /// <summary>
    /// Fee Caculator for Jurisdiction:ON
    /// </summary>

    using System;
    using com.welvidex.feecalc.util;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.dto;

	/// <summary>
	/// Abstract base for Elreria calculators. Date-specific subclasses inherit the whole
	/// calculation.
	/// </summary>
	public abstract class ElreriaFeeCalculator : VehicleFeeCalculator
	{
        /// <summary>
        /// One logger is shared by every instance and subclass, because it is static and keyed to
        /// this base type.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ElreriaFeeCalculator));

        /// <summary>
        /// No base-jurisdiction fee is computed here; the request and response are left unchanged.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {

        }

        /// <summary>
        /// Rounds to cents, with halves going away from zero. The value is converted to decimal
        /// first, which keeps at most 15 significant digits, so a double such as 2.34499999…
        /// becomes 2.345 and rounds to 2.35 rather than 2.34. For example, -2.345 gives -2.35.
        /// </summary>
        public override double roundFee(double r)
        {
            int roundDigit = 2; // 2 places

            // need explicit cast to avoid rounding issue
            return (double)Decimal.Round((decimal)r, roundDigit, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Picks the fee type for a rate lookup. Tax lookups give TR for every vehicle type. Weight
        /// lookups give BF for BS vehicles and CF for all others.
        /// </summary>
        public string getFeeType(VehicleBase vehicle, bool isTax)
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
        /// The vehicle type used in a rate lookup is BS only for a tax lookup on a BS vehicle.
        /// Every weight lookup, and every tax lookup on another vehicle type, uses AA.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle, bool isTax)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) && isTax)
            {
                return VehicleTypes.BS;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        /// <summary>
        /// Credit on delete is allowed when the base jurisdiction is Elreria, compared without
        /// regard to case, or when the setting for stored foreign-jurisdiction credit is on.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.ELRERIA) ||
                 Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fleet-to-fleet transfers are refused for this jurisdiction whatever the input.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return false;
        }

        /// <summary>
        /// No credit is granted on a fleet transfer when this is the base jurisdiction.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        /// <summary>
        /// Fills the NEW_ response keys with the weight fee, the tax fee and their unrounded sum.
        /// It writes the sum to the response but does not return it.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The same vehicle and jurisdiction key is appended to most log lines, so interleaved
            // calculations can be told apart.
            string debugMessage = debugKey (vehicle, jurisdiction);

            logger.Debug ("ENTRY" + debugMessage);
            // Only the logging guards against null. The steps below call query (when the
            // exchange-rate setting is on), vehicle, fleet, weightGroup, jurisdiction and response
            // directly, so those must be set.
            logger.Debug ("Query = " + (query == null ? null : query.ToString ()) + debugMessage);
            logger.Debug ("FleetBase = " + (fleet == null ? null : fleet.ToString ()) + debugMessage);
            logger.Debug ("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString ()) + debugMessage);
            logger.Debug ("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString ()) + debugMessage);
            logger.Debug ("VehicleBase = " + (vehicle == null ? null : vehicle.ToString ()) + debugMessage);

            // When this setting is off, the rate stays 1.0 and no exchange-rate key is written.
            // When it is on, only the weight fee is converted; the tax fee is not.
            bool calcCanadianFeeInUSDollar= ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,"calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1.0D;
            if (calcCanadianFeeInUSDollar)
            {
                exchangeRate= query.getExchangeRate ();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug ("exchangeRate = " + exchangeRate);
            }

            double purchasePrice = vehicle.getPurchasePrice ();
            response.set (HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString ());
            logger.Debug ("purchasePrice = " + purchasePrice);

            // The age is measured up to the fleet's effective date. It becomes the lookup value
            // for the tax rate below.
            int yrsSincePurchased = getYearsSincePurchage (vehicle.getPurchaseDate (), fleet.getEffectiveDate ());
            logger.Debug ("yrsSincePurchased = " + yrsSincePurchased);
            response.set (HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString ());

            int maximumGrossWeight = weightGroup.getWeight (vehicle.getWeightGroupNumber (), jurisdiction.getJurisdiction ());
            response.set (HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString ());
            logger.Debug ("MaximumGrossWeight = " + maximumGrossWeight + debugMessage);

            // The raw percent is recorded. The rounded percent is the one used in both fee
            // formulas.
            double mileagePercentage = jurisdiction.getPercentTravelNew ();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString ());
            mileagePercentage = roundPercentageTravel (mileagePercentage);
            logger.Debug ("After rounding Mileage Percentage = " + mileagePercentage);

            // weight fee
            double weightFee = 0;
            // Records the rate-lookup arguments joined with no separators, as a trace key. The
            // last argument prints as "True".
            response.set (HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction () + getFeeType (vehicle, false) + getVehicleType (vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate () + maximumGrossWeight + vehicle.getMonths () + true);
            // The weight rate is looked up by maximum gross weight and the vehicle's months, so
            // any proration by months is left to getFeeRate.
            weightFee = getFeeRate (jurisdiction.getJurisdiction (), getFeeType (vehicle, false), getVehicleType (vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), maximumGrossWeight, vehicle.getMonths (), true);
            response.set (HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString ());
            response.set (HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundToNearestDollar(" + weightFee + "*" + mileagePercentage + "/100)");
            // Example: a rate of 1000 at 33.35% gives 333.5, which rounds to 334. A rate of 1200
            // at 37.5% gives exactly 450.
            weightFee = roundToNearestDollar (weightFee * mileagePercentage / 100);
            if (calcCanadianFeeInUSDollar)
            {
                // This replaces the formula recorded above with the conversion step. For example,
                // 334 at a rate of 0.75 gives 250.5, rounded to cents.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,weightFee.ToString()+"*"+exchangeRate);
                weightFee = roundFee (weightFee * exchangeRate);
            }
            response.set (HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString ());

            double taxFee = 0;
            // The tax rate is looked up by years since purchase and a fixed 12 months. The
            // vehicle's actual months are applied in the formula below.
            response.set (HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction () + getFeeType (vehicle, true) + getVehicleType (vehicle, true) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate () + yrsSincePurchased + 12 + true);
            taxFee = getFeeRate (jurisdiction.getJurisdiction (), getFeeType (vehicle, true), getVehicleType (vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), yrsSincePurchased, 12, true);
            response.set (HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxFee.ToString ());
            response.set (HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxFee + "/1000*" + vehicle.getMonths () + "/12");
            // The rate is per thousand of purchase price per year. Example: 50000 at a rate of 12
            // for 6 months gives 50000*12/1000*6/12 = 300.
            taxFee = purchasePrice * taxFee / 1000 * vehicle.getMonths () / 12;

            response.set (HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "roundFee(" + taxFee + "*" + mileagePercentage + "/100)");
            // Continuing the example: 300 at 37.5% travel gives 112.5, rounded to cents.
            taxFee = roundFee (taxFee * mileagePercentage / 100);
            response.set (HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString ());

            response.set (HandCalcKeys.NEW_VEHICLE_TAX_FEE, taxFee.ToString ());
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + taxFee + "+" + weightFee + ")");
            // The sum is not rounded again; it is stored as the before-round value.
            double newFees = taxFee + weightFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug ("newFees = " + newFees + debugMessage);

            logger.Debug ("VehicleFeeResponse = " + (response == null ? null : response.ToString ()) + debugMessage);

            logger.Debug ("EXIT" + debugMessage);
        }

        /// <summary>
        /// Mirrors getNewFees but writes the OLD_ and CREDIT_ keys. It uses the old travel percent
        /// and measures age to the fee computation date.
        /// </summary>
        public override void getCreditFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
        {
            string debugMessage = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugMessage);
            logger.Debug("Query = " + (query == null ? null: query.ToString()) + debugMessage);
            logger.Debug("FleetBase = " + (fleet == null ? null: fleet.ToString()) + debugMessage);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null: jurisdiction.ToString()) + debugMessage);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null: weightGroup.ToString()) + debugMessage);
            logger.Debug("VehicleBase = " + (vehicle == null ? null: vehicle.ToString()) + debugMessage);

            // The supplement type decides below whether any tax is credited.
            string supType = query.getSupplementType();

            bool calcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1.0D;
            if (calcCanadianFeeInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug ("exchangeRate = " + exchangeRate);
            }

            double purchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
            logger.Debug("purchasePrice = " + purchasePrice);

            // Old weight details
            int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString());

            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugMessage);

            double mileagePercentage = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            // weight fee
            double weightFee = 0;
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
            weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundToNearestDollar(" + weightFee + "*" + mileagePercentage + "/100)");
            weightFee = roundToNearestDollar(weightFee * mileagePercentage / 100);
            if (calcCanadianFeeInUSDollar)
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee" + weightFee + "*" + exchangeRate);
                weightFee = roundFee(weightFee * exchangeRate);
            }
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());

            double taxFee = 0;
            // For an add-with-transfer supplement no tax rate is looked up. taxFee stays 0 and
            // rounds to 0, so the credit is the weight fee alone.
            if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supType))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle, true) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
                taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxFee.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxFee + "/1000*" + vehicle.getMonths() + "/12");
                taxFee = purchasePrice * taxFee / 1000 * vehicle.getMonths() / 12;
            }

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString());
            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "roundFee(" + taxFee + "*" + mileagePercentage + "/100)");
            // The percentage is divided by 100 before multiplying, whereas getNewFees multiplies
            // first.
            taxFee = roundFee(taxFee * (mileagePercentage / 100));
            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString());

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE, taxFee.ToString());
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + taxFee + "+" + weightFee + ")");
            // The credit total is the rounded tax plus the rounded (and possibly converted) weight
            // fee, left unrounded as a whole.
            double oldFees = taxFee + weightFee;
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("oldFees = " + oldFees + debugMessage);

            logger.Debug("VehicleFeeResponse = " + (response == null ? null: response.ToString()) + debugMessage);

            logger.Debug("EXIT" + debugMessage);

        }

        /// <summary>
        /// Rounds to whole dollars through decimal, with halves going away from zero: 333.5 gives
        /// 334, -0.5 gives -1, and 2.49 gives 2.
        /// </summary>
        public double roundToNearestDollar(double r)
        {
            // round to nearest dollar
            int roundDigit = 0;

            // need explicit cast to avoid rounding issue
            return (double)Decimal.Round((decimal)r, roundDigit, MidpointRounding.AwayFromZero);
        }
    }
}
