using System;
using Constants = com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using Ilog = com.welvidex.feecalc.util;
using static com.welvidex.feecalc.util.LogFactory;
using static com.welvidex.feecalc.util.StringUtils;

namespace com.welvidex.feecalc.juris.sk
{
    /// <summary>
    /// Describes SaskatchewanFeeCalculator10062020 Class which extends from SasktchewanFeeCalculator01022020
    /// </summary>
    public class SaskatchewanFeeCalculator10062020 : SaskatchewanFeeCalculator01022020
    {

        private static readonly Ilog.ILog logger = GetLogger(typeof(SaskatchewanFeeCalculator10062020));

        /// <summary>
        /// Overriding the parent method to over ride the getNewfees
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getNewFees(Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, 
                                         com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response )
        {
            string debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);

            // The supplement type selects the branches below: amend, weight change and combined
            // transactions change whether an ownership change or the tax applies.
            string supplementFeeType = query.getSupplementType();

            response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
            // For a charge the day count includes the effective day; see getNumberOfDays.
            response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet, false).ToString() ?? "");

            int vehicleMaxGrossWeight = 0;
            Boolean calcCanadianFeeInUSDollar = false;
            // With this setting on, weights come from the group in kilograms. The same flag is
            // reused as calcCanadianFeeInUSDollar, which later means the weight needs no
            // pound-to-kilogram conversion and is also passed to getFeeRate.
            if( Ilog.ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg") )
            {
                vehicleMaxGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, vehicleMaxGrossWeight.ToString());
                calcCanadianFeeInUSDollar = true;
            }
            else 
            {
                vehicleMaxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, vehicleMaxGrossWeight.ToString());
            }
            logger.Debug("MaximumGrossWeight = " + vehicleMaxGrossWeight + debugInfo);
            // This is a separate setting from the kilogram one. Only this setting pulls the
            // exchange rate from the query; otherwise the rate stays 1 and the amounts stay
            // unconverted.
            Boolean bCalcCanadianFeeInUSDollar = Ilog.ConfigManager.getBooleanValue(Ilog.ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if(bCalcCanadianFeeInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
            }
            logger.Debug("exchangeRate = " + exchangeRate);

            /// Take the vehicle purchase price in cad and store it in a variable called purchasePrice
            double purchasePrice = vehicle.getPurchasePriceCad();
			bool ownershipChange = false;
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
            logger.Debug("purchasePrice = " + purchasePrice);

            /// yearsSincePurchase has an oddity which calculates the years since the purchase date
            int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) +1;
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");

            /// After fetching from the jurisdiction object the getPercentTravelNew and assigning it to a new double variable
            /// called percentageMileage, its rounded in the next step using the roundPercentageTravel
            double percentageMileage = jurisdiction.getPercentTravelNew();
            // The unrounded percentage is stored for the breakdown, while the rounded one is used
            // in every formula below.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageMileage.ToString() ?? "");
            percentageMileage = roundPercentageTravel(percentageMileage);
            logger.Debug("After rounding Mileage Percentage = " + percentageMileage);

            double fees = 0;
            double newWeightInKg = 0;
			bool chargeOwnershipFee = false;

			// chargeOwnershipFee is set only for an amend when the old and new maximum gross
			// weights differ. When it is set, the ownership-change flag below stays off and the
			// tax block further down is skipped.
			if (equalsIgnoreCaseOr(supplementFeeType, Constants.SupplementServiceTypes.AMEND_VEHICLE) ||
                (equalsIgnoreCase(supplementFeeType, Constants.SupplementServiceTypes.COMBINED) && equalsIgnoreCase(response.getServiceType(), Constants.SupplementServiceTypes.AMEND_VEHICLE)))
            {
                int oldVehicleMaxGrossWeight= 0;
                // The old weight is read in the same unit as vehicleMaxGrossWeight so that the two
                // can be compared.
                if( Ilog.ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg") )
                {
                    oldVehicleMaxGrossWeight = response.getOldWeightGroup().getWeightInKg(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }
                else
                {
                    oldVehicleMaxGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }
                if (!oldVehicleMaxGrossWeight.Equals(vehicleMaxGrossWeight))
                {
                    chargeOwnershipFee = true;
                }
            }
			
			if (equalsIgnoreCaseOr(supplementFeeType, Constants.SupplementServiceTypes.AMEND_VEHICLE) ||
                (equalsIgnoreCase(supplementFeeType, Constants.SupplementServiceTypes.COMBINED) && equalsIgnoreCase(response.getServiceType(), Constants.SupplementServiceTypes.AMEND_VEHICLE)))
			{

                /// The ownership change is available when at least some 1 property of truck cost or purchase date is modified
                DateTime vehiclePurchaseDate = vehicle.getPurchaseDate();
                double oldPurchasePrice = response.getOldVehicle().getPurchasePriceCad();
                DateTime oldVehiclePurchaseDate = response.getOldVehicle().getPurchaseDate();
                // An ownership change counts only when the price or the purchase date differs and
                // the weight did not change. A weight change takes priority, so the two flags are
                // never both true.
                if ((purchasePrice != oldPurchasePrice || vehiclePurchaseDate != oldVehiclePurchaseDate) && !chargeOwnershipFee)
                {
                    /// If there is an ownership change (a change in truck cost or purchase date) the below condition is set to TRUE
                    ownershipChange = true;
                    /// A new key called OWNERSHIP_CHANGE_EXISTS is created and the value "Yes" is set to it in the object of 
                    /// VehicleFeeResponse. This is used in HandCalcServiceImpl to send back to caller so that the ownership fee
                    /// will be calculated
                    response.set(HandCalcKeys.OWNERSHIP_CHANGE_EXISTS, "Yes");
                }
            }
            /// Get the number of days in a year by calling the below method, this has a check whether the year is leap or not
            int noOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);

            /// IF for buses
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                /// The number of seats of the vehicle is fetched into a variable called seats
                int seats = vehicle.getSeats();
                // This key string is only recorded for the breakdown and mirrors the arguments of
                // the getFeeRate call below. The slots are: the weight in place of the distance,
                // 12 months, and false for a fee rather than a tax.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                + vehicleMaxGrossWeight + 12 + false);
                /// getFeeRate method passing the jurisdiction, feeType (fees or taxes), Vehicle type, number of seats,
                /// All (Type of carrier), Class A (weight group), minTravelDist (0), computation date (year), 
                /// weight of vehicle, number of months, taxIndicator (boolean isTaxand kg conversion Config (boolean canadianWgtInKg)- retrieves the configured fees
                fees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleMaxGrossWeight, 12, false, calcCanadianFeeInUSDollar);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, fees.ToString() ?? "");
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, fees + "*" + getNumberOfDays(vehicle, fleet, false) + "/" + noOfDaysInYear);
                // This prorates the annual rate by days. For example, a rate of 1200 for 181 days
                // out of 365 gives 1200*181/365 ≈ 595.07.
                fees = fees * getNumberOfDays(vehicle, fleet, false) / noOfDaysInYear;
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, fees.ToString() ?? "");
                /* Convert Weight into kg */
                if (calcCanadianFeeInUSDollar) // only update the formula when canadian-wgt-in-kg is set to true
                {
                    newWeightInKg = vehicleMaxGrossWeight;
                    response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, vehicleMaxGrossWeight);
                }
                else
                {
                    newWeightInKg = vehicleMaxGrossWeight / 2.205;
                    response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, vehicleMaxGrossWeight + "/" + 2.205);
                }

                // Buses over 32000 kg get 75 per extra 1000 kg added after the daily proration, so
                // the surcharge itself is not prorated by days. For example, 36281 kg gives
                // (4281/1000)*75 ≈ 321.08. The sum is then scaled by the travel percentage.
                if (newWeightInKg > 32000)
                {
                    newWeightInKg = newWeightInKg - 32000;
                    newWeightInKg = newWeightInKg / 1000;
                    newWeightInKg = newWeightInKg * 75;
                    fees = fees + newWeightInKg;
                    // The order is: take the travel share, round to a whole dollar, then convert
                    // currency, then apply roundFee. Changing this order changes the cents in the
                    // result.
                    fees = roundtoNearestDollar(fees * percentageMileage / 100) * exchangeRate;
                }
                else
                {
                    if( bCalcCanadianFeeInUSDollar )
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, fees + "*(" + percentageMileage + "/" + 100 + ")*"+exchangeRate);
                    } 
                    else
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, fees + "*(" + percentageMileage + "/" + 100 + ")");
                    }
                    fees = roundtoNearestDollar(fees * percentageMileage / 100) * exchangeRate;
                }

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, fees.ToString() ?? "");
                fees = roundFee(fees);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, fees.ToString() ?? "");
            }
            else /// ELSE (not buses) 
            {
                /// All similar to the fees calculation of seat fee above
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                + vehicleMaxGrossWeight + 12 + false);
                // The weight-fee lookup uses the same arguments as the bus seat fee. Non-bus
                // vehicles get no surcharge above 32000 kg.
                fees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleMaxGrossWeight, 12, false, calcCanadianFeeInUSDollar);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, fees.ToString() ?? "");
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, fees + "*" + getNumberOfDays(vehicle, fleet, false) + "/" + noOfDaysInYear);
                fees = fees * getNumberOfDays(vehicle, fleet, false) / noOfDaysInYear;
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, fees.ToString() ?? "");
                if( bCalcCanadianFeeInUSDollar )
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, fees + "*(" + percentageMileage + "/" + 100 + ")*" 
                                                                                + exchangeRate);
                } 
                else 
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, fees + "*(" + percentageMileage + "/" + 100 + ")");
                }
                
                // The fee is rounded to the dollar in Canadian terms before the exchange rate is
                // applied, so the converted value can carry cents until roundFee.
                fees = roundtoNearestDollar(fees * percentageMileage / 100);
                fees = fees * exchangeRate;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, fees.ToString() ?? "");
                fees = roundFee(fees);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, fees.ToString() ?? "");
            }

            double taxFee = 0;
			// The tax is never charged for a weight change, or when an amend changed the weight.
			if (!(equalsIgnoreCaseOr(supplementFeeType, 
                   								Constants.SupplementServiceTypes.WEIGHT_CHANGE) || chargeOwnershipFee))
            {
                /// For amend vehicle (Truck) transactions the tax is only calculated when there is an ownership change.
                if (!(equalsIgnoreCaseOr(supplementFeeType, Constants.SupplementServiceTypes.AMEND_VEHICLE) 
                    || (equalsIgnoreCase(supplementFeeType, Constants.SupplementServiceTypes.COMBINED) && equalsIgnoreCase(response.getServiceType(), Constants.SupplementServiceTypes.AMEND_VEHICLE)))
                    || ownershipChange)
                {
                    // The tax rate is looked up by years since purchase in the slot that the fee
                    // uses for weight, with the tax indicator set to true.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true)
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                + yrsSincePurchased + 12 + true);
                    taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true, calcCanadianFeeInUSDollar);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxFee.ToString() ?? "");
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxFee + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentageMileage + "/" + 100 + ")");
                    // The tax is the price times the rate per 1000, prorated by months and by the
                    // travel share. For example, 100000*5/1000 = 500, *6/12 = 250, *80/100 = 200.
                    // Unlike the fee, it is prorated by months and not by days, and it is not
                    // converted by the exchange rate.
                    taxFee = purchasePrice * taxFee / 1000 * vehicle.getMonths() / 12 * percentageMileage / 100;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");
                    taxFee = roundFee(taxFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString() ?? "");
                }
            }

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxFee + "+" + fees);
            /// Total Fee amount is fetched (not rounded)
            double newFees = taxFee + fees;
            /// Not rounded
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees + debugInfo);
            logger.Debug("VehicleFeeResponse = " + response + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }

        /// <summary>
        /// This is similar to getNewFees but this is for delete vehicle and calculates the credit fee (e.g. Any change). 
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getCreditFees(Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, 
                                        com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response )
        {
            
            string debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);
            
            /**
             * condition to calculate number of days for delete vehicle
             */
            Boolean isDeleteVehicle = false;
            // isDeleteVehicle is computed here, but the day count below is driven by
            // isDeleteWithTransfer.
            if( equalsIgnoreCaseOr(query.getSupplementType(), new String[] {SupplementServiceTypes.DELETE_VEHICLE,SupplementServiceTypes.COMBINED})
                && equalsIgnoreCaseOr(response.getServiceType(),  new String[]{SupplementServiceTypes.DELETE_VEHICLE}))
            {
                isDeleteVehicle = true;
            }
            
            Boolean isDeleteWithTransfer = false;
            // By De Morgan this is true when the transaction is a vehicle delete, either direct or
            // within a combined transaction, when the supplement type is a fleet transfer, or when
            // the business service is a plate transfer. Any of these drops the extra inclusive day
            // from the credit.
            if (!(!(equalsIgnoreCaseOr(query.getSupplementType(), new String[] {SupplementServiceTypes.DELETE_VEHICLE,SupplementServiceTypes.COMBINED}) &&
                  equalsIgnoreCaseOr(response.getServiceType(), new String[]{SupplementServiceTypes.DELETE_VEHICLE}) )
                && !query.getSupplementType().Equals( SupplementServiceTypes.FLEET_TRANSFER ))
                || equalsIgnoreCaseOr( query.getFeeCalcBusinessService() ,ServiceTypes.PLATE_TRANSFER)) // Added for PT Alignment Story1215_12464
            {
                isDeleteWithTransfer = true;
            }
            double oldFees = 0d;

            int vehicleMaxGrossWeight = 0;
            bool consideringWeightInKg = false;
            // A vehicle with zero months gets no credit calculation, and the credit stays 0.
            if(vehicle.getMonths() > 0 )
            {
                /// Take the current fee Computation date from vehicle bean and return it in the form of the Date object
                response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
                /// Get the number of days, this will calculate the number of days between the fee Computation date and fleet expiry date and 
                /// compute the no of days (isDeleteVehicle set to false means its not credit, for create this will happen)
                response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet, isDeleteWithTransfer).ToString() ?? "");
                if( Ilog.ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg") )
                {
                    vehicleMaxGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, vehicleMaxGrossWeight.ToString());
                    consideringWeightInKg = true;
                }
                else
                {
                    vehicleMaxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, vehicleMaxGrossWeight.ToString());
                }
                logger.Debug("MaximumGrossWeight = " + vehicleMaxGrossWeight + debugInfo);
                /// Take the supplement fee type from the query bean
                string supplementFeeType = query.getSupplementType();
                Boolean bCalcCanadianFeeInUSDollar = Ilog.ConfigManager.getBooleanValue(Ilog.ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if(bCalcCanadianFeeInUSDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }

                /// Take the vehicle purchase price in cad and store it in a variable called purchasePrice
                double purchasePrice = vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
                logger.Debug("purchasePrice = " + purchasePrice);

                /// yearsSincePurchase has an oddity which calculates the years since the purchase date
                int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate() ) +1;
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString() ?? "");

                /// After fetching from the jurisdiction object the getPercentTravelOld and assigning it to a new double variable
                /// called percentageMileage, its rounded in the next step using the roundPercentageTravel
                double percentageMileage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageMileage.ToString() ?? "");
                percentageMileage = roundPercentageTravel(percentageMileage);
                logger.Debug("After rounding Mileage Percentage = " + percentageMileage);

                double fees = 0;
                double newWeightInKg = 0;
                Boolean wgtChangeExists = false;
                /// Below is true for only amend vehicle(Truck) transactions
                if (equalsIgnoreCaseOr(supplementFeeType, Constants.SupplementServiceTypes.AMEND_VEHICLE) ||
                    (equalsIgnoreCase(supplementFeeType, Constants.SupplementServiceTypes.COMBINED) && equalsIgnoreCase(response.getServiceType(), Constants.SupplementServiceTypes.AMEND_VEHICLE)))
			    {
                    /// Get the weight from weight group by calling getWeight method by passing the weight group number from the vehicle 
                    /// bean and jurisdiction code. Then the new and old weights are compared using an if condition.
                    int newVehicleMaxGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(),
                          												  jurisdiction.getJurisdiction());
                    int oldVehicleMaxGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), 
                          												  jurisdiction.getJurisdiction());
                    if (!oldVehicleMaxGrossWeight.Equals(newVehicleMaxGrossWeight))
                    {
                        wgtChangeExists = true;
                    }
                }
                /// Get the number of days in a year by calling the below method, this has a check whether the year is leap or not
                int noOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int seats = vehicle.getSeats();
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
                            + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + vehicleMaxGrossWeight + 12 + false);
                    // consideringWeightInKg plays the same role as calcCanadianFeeInUSDollar in
                    // getNewFees.
                    fees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleMaxGrossWeight, 12, false, consideringWeightInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, fees.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, fees + "*" + getNumberOfDays(vehicle, fleet, isDeleteWithTransfer) + "/" + noOfDaysInYear);
                    // The credit is prorated from the remaining days, which exclude the effective
                    // day whenever isDeleteWithTransfer is set.
                    fees = fees * getNumberOfDays(vehicle, fleet, isDeleteWithTransfer) / noOfDaysInYear;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, fees.ToString() ?? "");
                    /* Convert Weight into kg */
                    if (consideringWeightInKg)
                    {
                        newWeightInKg = vehicleMaxGrossWeight;
                        response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, vehicleMaxGrossWeight);
                    }
                    else
                    {
                        newWeightInKg = vehicleMaxGrossWeight / 2.205;
                        response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, vehicleMaxGrossWeight + "/" + 2.205);
                    }

                    // The surcharge rule is the same as for the charge: 75 per 1000 kg over 32000
                    // kg, added after day proration and before the travel share.
                    if (newWeightInKg > 32000)
                    {
                        newWeightInKg = newWeightInKg - 32000;
                        newWeightInKg = newWeightInKg / 1000;
                        newWeightInKg = newWeightInKg * 75;
                        fees = fees + newWeightInKg;
                        fees = roundtoNearestDollar(fees * percentageMileage / 100)*exchangeRate;
                    }
                    else
                    {
                        if( bCalcCanadianFeeInUSDollar )
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, fees + "*(" + percentageMileage + "/" + 100 + ")*" + exchangeRate);
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, fees + "*(" + percentageMileage + "/" + 100 + ")");
                        }
                        fees = roundtoNearestDollar(fees * percentageMileage / 100)*exchangeRate;
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, fees.ToString () ?? "");
                    fees = roundFee(fees);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, fees.ToString() ?? "");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
                            + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + vehicleMaxGrossWeight + 12 + false);
                    fees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleMaxGrossWeight, 12, false, consideringWeightInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, fees.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, fees + "*" + getNumberOfDays(vehicle, fleet, isDeleteWithTransfer) + "/" + noOfDaysInYear );
                    fees = fees * getNumberOfDays(vehicle, fleet, isDeleteWithTransfer) / noOfDaysInYear;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, fees.ToString() ?? "");
                    if( bCalcCanadianFeeInUSDollar )
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, fees + "*(" + percentageMileage + "/" + 100 + ")*" 
                                                                                + exchangeRate);
                    } 
                    else 
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, fees + "*(" + percentageMileage + "/" + 100 + ")");
                    }
                    
                    // The rounding order matches the charge, so credit and charge for identical
                    // inputs round the same way.
                    fees = roundtoNearestDollar(fees * percentageMileage / 100);
                    fees = fees*exchangeRate;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, fees.ToString() ?? "");
                    fees = roundFee(fees);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, fees.ToString() ?? "");
                }
                // A combined transaction that includes a plate transfer gives no tax credit.
                bool isCombinedWithDeletePlate = (equalsIgnoreCaseOr(query.getSupplementType(),
                        new String[] { SupplementServiceTypes.COMBINED })
                        && equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new String[] { ServiceTypes.PLATE_TRANSFER }));
                double taxFee = 0;
                // The tax credit is given only when the transaction is not a weight change,
                // delete, amend, or combined delete or amend; when no weight change was found;
                // when it is not an add-with-transfer; and when it is not a combined transaction
                // with a plate transfer.
                if (!(equalsIgnoreCaseOr(supplementFeeType,
                          new String[] { Constants.SupplementServiceTypes.WEIGHT_CHANGE, Constants.SupplementServiceTypes.DELETE_VEHICLE,
                                                   Constants.SupplementServiceTypes.AMEND_VEHICLE })
                       							|| (equalsIgnoreCase(supplementFeeType, Constants.SupplementServiceTypes.COMBINED)
                                                   && equalsIgnoreCaseOr(response.getServiceType(),
                                                   new String[]{Constants.SupplementServiceTypes.DELETE_VEHICLE,Constants.SupplementServiceTypes.AMEND_VEHICLE}))) 
                       							&& !wgtChangeExists && !(equalsIgnoreCase(supplementFeeType,SupplementServiceTypes.ADD_WITH_TRANSFER)) && !isCombinedWithDeletePlate)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true)
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                + yrsSincePurchased + 12 + true);
                    taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true, consideringWeightInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxFee.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxFee + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentageMileage + "/" + 100 + ")");
                    // The formula is the same as the charge tax: price times rate per 1000, times
                    // months over 12, times the travel share.
                    taxFee = purchasePrice * taxFee / 1000 * vehicle.getMonths() / 12 * percentageMileage / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString() ?? ""); 
                    taxFee = roundFee(taxFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString() ?? "");
                }
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + fees);
                oldFees = taxFee + fees;
            }
            /// Not rounded
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString () ?? "");
            logger.Debug("oldFees = " + oldFees + debugInfo);
            logger.Debug("VehicleFeeResponse = " + response + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }
        
        /// <summary>
        ///  This method calculates the number of days for the first year between the effective date and 
        ///      fleet expiry date(maybe a rule that expiry date is the end of the month e.g. 3/31/2019)
        /// </summary>
        /// <param name="vehcile"></param>
        /// <param name="fleet"></param>
        /// <param name="isDeleteVehicle"></param>
        /// <returns></returns>
        protected override long getNumberOfDays(VehicleBase vehicle, FleetBase fleet, bool isDeleteVehicle)
        {
            // If the expiry lookup below fails, expiryDate keeps this default value and the day
            // count is taken from it.
            DateTime expiryDate = new DateTime();
            try
            {
                /// Get the number of days in the fleet expiry month(number of days in that particular month e.g. 30,31, etc)
                int expireMonthDays = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
                /// An expiry new Date is constructed by passing the fleet expiry Year, month and the days
                expiryDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), expireMonthDays);
            }
            catch (FormatException e)
            {
                logger.Error("Error in SK");
            }
            /// The difference between the effective and expiry dates are taken and added +1 (because we need to charge the customer 
            ///     for these days)
            TimeSpan dateDifference = expiryDate - fleet.getEffectiveDate();
            long days = dateDifference.Days + 1;
            // For a credit the effective day itself is not refunded, so the same 3/1 to 3/31 span
            // yields 30 days instead of 31.
            if (isDeleteVehicle)
            {
                days = dateDifference.Days;
            }
            return days;
        }
        /// <summary>
        ///  This method returns the total number of days in the first year. In order to achieve this its computation date 
        ///      (effective date) has to be between 1st Jan and 29th Feb (when leap is true that is if its a leap year totalDays will be 366.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="fleet"></param>
        /// <returns></returns>
        protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
        {
            Boolean leap = false;
            // The walk starts at the fleet effective date and runs to the last day of the expiry
            // month, the same end used by getNumberOfDays.
            DateTime startDate = fleet.FleetEffectiveDate;
            /// Get the expiry date (fleet expiry year, fleet expiry month and no. of days in that month)
            DateTime endDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));

            /// startDate month must fall between 02 and 12, same year for feb, next year for other months are matains condition
            while (startDate < endDate)
            {
                // if the startDate falls in feb and its a leap year then there will be 366 days in the year.
                // if its not a leap year the next year is assigned as start date's year so that the next iteration the same rule will be checked
                // wheher the next year is a leap
                if (startDate.Month == 2)
                {
                    if(DateTime.IsLeapYear(startDate.Year))
                    {
                        leap = true;
                        break;
                    }
                    else
                    {
                        // start date increased by 1 year
                        startDate = startDate.AddYears(1);
                    }
                }
                else if (startDate.Month < 2)
                {
                    // A January start moves to February 1st of the same year, so that year's
                    // February is still inside the span.
                    startDate = new DateTime(startDate.Year, 2, 1);
                }
                else
                {
                    // A start after February skips to February 1st of the next year, because this
                    // year's February already lies before the effective date.
                    startDate = new DateTime((startDate.Year + 1), 2, 1);
                }
            }
            if (leap)
            {
                return 366;
            }
            else
            {
                return 365;
            }
        }
    }
}
