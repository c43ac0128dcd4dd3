/*
 * Computes British Columbia registration fees for a vehicle and decides whether an administrative
 * fee applies. calculateBaseJurisFee sorts the request's supplement type and per-vehicle service
 * type into flags. When a registration, renewal or transfer flag is set and the computation type
 * allows it, it loads the BC admin fee for the bill-receipt month into the response. getNewFees
 * and getCreditFees run the same weight-fee-plus-tax formula for the new and the old vehicle. They
 * share the getFeeType, getVehicleType and getCareerType lookup helpers and roundFee, and they
 * write every input, lookup key, formula string and unrounded total into the response under
 * hand-calculation keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.bc
{
    /// Calculator Class For British Columbia
    public abstract class BritishColumbiaFeeCalculator : VehicleFeeCalculator
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator));

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            
            // The supplement type describes the whole filing, while the service type belongs to
            // this vehicle's fee record. COMBINED and RENEWAL supplements are further split by the
            // service type.
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();

            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            VehicleBase aveh = request.getVehicleFee().getNewVehicleBase();
            VehicleBase bveh = request.getVehicleFee().getOldVehicleBase();
            FleetBase afle = request.getFleetFee().getNewFleet();
            WeightGroupBase bwgp = request.getWeightGroup().getNewWeightGroup();
            Jurisdiction jur = request.getJurisdiction();
            List<String> adminFeesToRetrieve = new List<String>();
            Query query = request.getQuery();
            bool isTearFlag = request.getQuery().TearFlag;
            FleetBase fle = request.getFleetFee().getNewFleet();

            int maximumRegisteredWeight = bwgp.getWeight(aveh.getWeightGroupNumber(), jur.getJurisdiction());

            //Flags
            bool newOnA = false;
            bool newOldA = false;
            bool plateA = false;
            bool regA = false;
            bool renewalA = false;
            bool renewalB = false;
            bool delE = false;
            bool trfA = false;

            // Every flag below uses StringUtils, so the type comparisons ignore case. Only regA,
            // renewalA, renewalB and trfA feed the admin-fee decision further down.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE))
            {
                newOnA = true;
            }
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
            {
                newOnA = true;
            }

            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AME))
            {
                newOldA = true;
            }
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AME))
            {
                newOldA = true;
            }

            if (aveh.NewPlateF == "Y")
            {
                plateA = true;
            }
      
            // regA covers filings that register a vehicle. That is a new registrant, NFL, an added
            // vehicle or an add-with-transfer, or a COMBINED or RENEWAL supplement whose vehicle
            // service is ADD_VEHICLE, or a COMBINED supplement whose vehicle service is TRF. A
            // COMBINED/TRF request therefore sets both regA and trfA.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER))
            {
                regA = true;              
            }
            else if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
            {
                regA = true;
            }
			 else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF))
            {
                regA = true;
            }

            // renewalA needs both the supplement type and the service type to be RENEWAL. A
            // RENEWAL supplement with an ADD_VEHICLE service sets regA instead.
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL))
            {
                renewalA = true;
            }

            //Amend
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
            {
                renewalB = true;
            }

            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
            {
                delE = true;
            }

            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF))
            {
                trfA = true;
            }

            // An ERROR_CORRECTION_UNDO never gets an admin fee. An ERROR_CORRECTION gets one only
            // when its EOD level is not "Distance", compared case-insensitively. Example:
            // supplement RENEWAL with service AMEND_VEHICLE sets renewalB, but with computation
            // type ERROR_CORRECTION and EOD level "distance" the last clause is false, so no fee
            // is requested.
            if ((regA || renewalA || renewalB || trfA) && !StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION_UNDO) &&
               (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || 
                !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
            {
                adminFeesToRetrieve.Add(AdminFeeTypesInFees.AdminFee);
            }
            // The list is non-empty only when the admin fee was added above. In every other case
            // the response's admin-fee map is left as it was.
            if (adminFeesToRetrieve != null && !adminFeesToRetrieve.Equals("") && adminFeesToRetrieve.Count != 0)
            {
                // Admin fees are looked up for the BC jurisdiction and keyed by the year and month
                // of the query's bill-receipt date. That month, not the fleet or vehicle dates,
                // selects the fee schedule.
                Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeesToRetrieve, Jurisdictions.BRITISH_COLUMBIA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + adminFeeMap?.ToString());
                response.setAdminFeeMap(adminFeeMap);
            }
        }
    

        /// get FeeType.
        public String getFeeType(VehicleBase vehicle, FleetBase fleet, bool isTax)
        {
            // Tax lookups always use TR. Non-tax (weight) lookups use BF for BS vehicles and CF
            // for every other vehicle type. The comparison is BS.Equals, so it is case-sensitive.
            if (isTax)
            {
                return FeeTypes.TR;
            }
            else
            {
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    return FeeTypes.CF;
                else
                    return FeeTypes.BF;
            }

        }

        /// get CarrierType
        public String getCareerType()
        {
            // Every rate lookup in this class passes the ALL carrier type, so the carrier never
            // narrows the rate row.
            return CarrierTypes.ALL;
        }



        /// get VehicleType
        public String getVehicleType(VehicleBase vehicle, bool isTax)
        {
            // Vehicle type used in rate lookups. A non-BS vehicle gives AA for both lookups. A BS
            // vehicle gives AA for the weight lookup and BS for the tax lookup.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                return VehicleTypes.AA;
            else
            {
                if (isTax)
                {
                    return VehicleTypes.BS;
                }
                else
                {
                    return VehicleTypes.AA;
                }
            }
        }

        /// get IsCredit Allowed On Delete
        public override bool isCreditAllowedOnDelete()
        {
            //BritishColumbia can issue credit when the base jurisdiction is different than BC
            //for non-foreign apportioned plan through cab card.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.BRITISH_COLUMBIA) || Settings.AllowForeignJurStoredCredit)
            {
                // True when the configured base jurisdiction is BC (case-insensitive) or the
                // foreign stored-credit setting is on. Both are read from Settings at call time,
                // so the answer can change between calls.
                return true;
            }
            else
                return false;
        }

        /// get IsFleetTransferAllowed
        public override bool isFleetToFleetTransferAllowed()
        {
            // Unconditional: no request data is consulted.
            return true;
        }

        /// get isBaseJurisAllowsCreditOnFleetTransfer
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }

        /// <summary>
        /// Fee for the new vehicle: a weight fee plus a purchase-price tax, both scaled by the
        /// rounded percentage of travel. The unrounded sum is stored under NEW_FEE_BEFORE_ROUND,
        /// and this method does no rounding of the final amount.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query?.ToString() + debugKey);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);


            // The maximum gross weight comes from the vehicle's weight-group number within this
            // jurisdiction. It is the weight dimension of the weight-fee rate lookup below.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);

            double mileagePercentageTravel = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding, while the formula strings and the
            // arithmetic use the value returned by roundPercentageTravel.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentageTravel.ToString());
            mileagePercentageTravel = roundPercentageTravel(mileagePercentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentageTravel.ToString());

            decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
            logger.Debug("purchasePrice = " + purchasePrice.ToString());

            // For the new vehicle, years in service runs from purchase to the fleet's effective
            // date. The credit side measures it to the vehicle's fee-computation date instead. The
            // tax-rate lookup uses this value as its bracket.
            int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService.ToString());


            /* fetch the exchange rate from query if the config flag is true. Else as of now we are not fetching exchange rate
             *  from any of the fields like calendar effective date etc.
             */
            bool useCalendarExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // With the config flag off, the rate of 1.0 leaves the weight fee unconverted and the
            // exchange rate is not recorded.
            double exchangeRateForUSDollarConversion = 1.0;
            if (useCalendarExchangeRate)
            {
                exchangeRateForUSDollarConversion = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRateForUSDollarConversion.ToString());
                logger.Debug("exchangeRate = " + exchangeRateForUSDollarConversion.ToString());
            }


            double weightFee = 0;
            // The stored key concatenates the same arguments that are passed to getFeeRate on the
            // next line, so the two must be changed together. The literal zeros append "0" and the
            // boolean appends "True" to the string.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0
                + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
            // The weight rate is selected by maximum weight and the vehicle's months. The tax
            // lookup below instead passes years in service, a fixed 12 and false in those
            // positions.
            weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0
                , getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
            if (useCalendarExchangeRate)
            {
                //0.003801 * 1 * (50.048/100)
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFee.ToString() + " *" + exchangeRateForUSDollarConversion.ToString() + " * ("
                + mileagePercentageTravel.ToString() + "/" + 100.ToString() + ")");
            }
            else
            {
                //0.003801 * (50.048/100)
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFee.ToString() + " *(" + mileagePercentageTravel.ToString() + "/" + 100.ToString() + ")");
            }

            // Example: a looked-up rate of 400, an exchange rate of 1.0 and a rounded travel of 50
            // give 400 * 1.0 * 50 / 100 = 200.
            weightFee = weightFee * exchangeRateForUSDollarConversion * mileagePercentageTravel / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
            logger.Debug("feeRate = " + weightFee.ToString() + debugKey);

            //TAX RATE
            double taxFee = 0;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0
                     + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + false);
            taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0
                , getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);

            // The looked-up tax value is divided by 1000 before it multiplies the purchase price.
            // A value of 20 becomes 0.02.
            taxFee = taxFee / 1000;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxFee.ToString() + " * rounfFee (" + vehicle.getMonths().ToString() + "/" + 12d.ToString() + ") *"
                + purchasePrice.ToString() + " *" + mileagePercentageTravel.ToString() + "/" + 100.ToString());
            // The month fraction is rounded to two places first. Example: 0.02 * 100000 *
            // roundFee(6/12 = 0.5) * 50 / 100 = 500. With 7 months, 7/12 = 0.5833 rounds to 0.58,
            // giving 0.02 * 100000 * 0.58 * 0.5 = 580.
            taxFee = taxFee * (double)purchasePrice * roundFee((double)vehicle.getMonths() / 12) * mileagePercentageTravel / 100;

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString());
            logger.Debug("taxFee = " + taxFee.ToString() + debugKey);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFee.ToString() + "+" + taxFee.ToString());
            // Both parts stay as unrounded doubles. The response keeps both the "weight+tax" text
            // and the numeric sum.
            double newFees = weightFee + taxFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
            logger.Debug("EXIT" + debugKey);
        }


        /// get Credit For Withdrawn Fees
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query?.ToString() + debugKey);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);

            // Despite its name, this variable holds the query's supplement type. It is compared
            // against ADD_WITH_TRANSFER when deciding whether to credit tax.
            String serviceType = query.getSupplementType();

            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);


            double mileagePercentageTravel = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentageTravel.ToString());
            mileagePercentageTravel = roundPercentageTravel(mileagePercentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentageTravel.ToString());

            decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
            response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
            logger.Debug("purchasePrice = " + purchasePrice.ToString());

            // Here years in service is measured to the vehicle's own fee-computation date, so the
            // credited tax bracket matches the date the old fee was computed for.
            int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService.ToString());

            bool useCalendarExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRateForUSDollarConversion = 1.0;
            if (useCalendarExchangeRate)
            {
                exchangeRateForUSDollarConversion = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRateForUSDollarConversion.ToString());
                logger.Debug("exchangeRate = " + exchangeRateForUSDollarConversion.ToString());
            }

            //WEIGHT FEE
            double weightFee = 0;
            // For a fleet transfer, no weight fee is credited. weightFee stays 0 and none of the
            // OLD_VEHICLE_WEIGHT_FEE keys are written. The test is a case-sensitive string Equals,
            // unlike the StringUtils checks in calculateBaseJurisFee.
            if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0
                    + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0
                , getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
                if (useCalendarExchangeRate)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee.ToString() + " *" + exchangeRateForUSDollarConversion.ToString() + " * ("
                    + mileagePercentageTravel.ToString() + "/" + 100.ToString() + ")");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee.ToString() + " *(" + mileagePercentageTravel.ToString() + "/" + 100.ToString() + ")");
                }

                weightFee = weightFee * exchangeRateForUSDollarConversion * mileagePercentageTravel / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                logger.Debug("feeRate = " + weightFee.ToString() + debugKey);
            }

            //TAX RATE
            double taxFee = 0;
            // For an add-with-transfer, no tax is credited. taxFee stays 0, the tax key and
            // formula are skipped, and OLD_VEHICLE_TAX_RATE is still set to 0 below.
            if (!(SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(serviceType)))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0
                     + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + false);
                taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0
                    , getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);

                taxFee = taxFee / 1000;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxFee.ToString() + " * roundFee(" + vehicle.getMonths().ToString() + "/"
                + 12d.ToString() + ") *" + purchasePrice.ToString() + " *" + mileagePercentageTravel.ToString() + "/" + 100.ToString());
                taxFee = taxFee * (double)purchasePrice * roundFee((double)vehicle.getMonths() / 12) * mileagePercentageTravel / 100;
            }

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString());
            logger.Debug("taxFee = " + taxFee.ToString() + debugKey);


            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFee.ToString() + "+" + taxFee.ToString());
            // Credit is weight plus tax, unrounded. Example: a fleet transfer with a tax credit of
            // 580 yields a credit of 0 + 580 = 580.
            double oldFees = weightFee + taxFee;
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Rounds to two decimals with midpoints away from zero, going through decimal so values
        /// like 0.585 round on their decimal form. Examples: 0.585 gives 0.59, -0.585 gives -0.59,
        /// and 7/12 = 0.58333 gives 0.58. Casting a double outside decimal's range throws
        /// OverflowException.
        /// </summary>
        public override double roundFee(double r)
        {
            int DECIMAL_PLACES_TO_ROUND = 2;
            decimal decValue = decimal.Round((decimal)r, DECIMAL_PLACES_TO_ROUND, MidpointRounding.AwayFromZero);
            return (double)decValue;
        }
    }
}
