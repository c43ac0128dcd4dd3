/*
 * Computes a vehicle's new fee total and a credit amount in one fee calculator that extends
 * CalrarioFeeCalculator05012014 and overrides its two fee entry points. getNewFees and
 * getCreditFees follow the same path: read the Calrario flags and the maximum gross weight, derive
 * years in service, look up each fee component through getFeeRate, then scale the summed
 * components by the travel percentage and add an ownership tax that has already been scaled and
 * rounded. Each getFeeRate call is preceded by a response entry that holds its arguments joined
 * into one string, so the VehicleFeeResponse carries the lookup inputs, rates and formulas as well
 * as the totals. Neither method rounds its final sum; each stores it under a BEFORE_ROUND key.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;

namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// getFeeRate, getRateFeeType, getWeightFeeType, getYearsInService, roundFee and
    /// roundPercentageTravel are not declared here and come from the base class chain; this class
    /// replaces the two fee methods and adds getVehicleType, getCommadityClasse, getOldYrs and
    /// getyrs.
    /// </summary>
    public class CalrarioFeeCalculator03012015 : CalrarioFeeCalculator05012014
    {
        /// <summary>
        /// A single static logger is shared by all instances; both fee methods send their
        /// ENTRY/EXIT markers and every intermediate value through it at Debug level.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator03012015));

        /// <summary>
        /// Fills only NEW_* response keys, plus PERCENTTRAVELNEW, in a fixed order. The ownership
        /// tax must be computed before the total because it is added outside the percentage
        /// scaling, and feeRate is overwritten in some ownership branches, so later code must not
        /// rely on it holding the table rate.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("Query = " + query);
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);

            logger.Debug("Test Log");

            // Equals is called on the flag, so the flag must be non-null. Any value other than "Y"
            // is recorded as "N".
            if (vehicle.getCalrarioFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");

            }
            // The trailer flag is also tested directly against "N" further down. A value that is
            // neither "Y" nor "N" is reported as "N" here but does not satisfy those later "N"
            // tests.
            if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");

            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");

            }

            // The weight is resolved from the vehicle's weight group number for this jurisdiction.
            // It is reused below as the lookup value for the GF and fleet-specific weight fees.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

            // getyrs measures from the fleet's effective date. Adding 1 gives the value used by
            // every age rule below. For example, a result of 4 becomes 5 and falls into the 5–9
            // ownership band.
            int yearsInService = getyrs(vehicle, fleet);
            yearsInService = yearsInService + 1;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService);

            // The new travel percentage is used as given, with no roundPercentageTravel call
            // (getCreditFees does round its old percentage). It is written under two keys with the
            // same value.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            response.set(HandCalcKeys.PERCENTTRAVELNEW, mileagePercentage + "");
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            string supplementType = query.getSupplementType();
            Boolean supplementTypeWeight = false;

            // The flag is set only for an amend-vehicle supplement, or a combined supplement whose
            // service type is amend-vehicle, and only when the new and old weight groups resolve
            // to different weights. When it is set, the age fee and the three registration fee
            // lookups below are skipped, just as they are for a WEIGHT_CHANGE supplement.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldWeight != newWeight)
                {
                    supplementTypeWeight = true;
                }

            }

            // Non-bus vehicles keep 0 here, so the seat term adds nothing to the total.
            double seats = 0.0;
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Fourteen seats are charged at the rate looked up for 14 seats. Any seats beyond
                // that are charged at a second rate looked up with the fixed value 999999.
                if (vehicle.getSeats() >= 14)
                {
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + true);
                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee);

                    // For example, a rate of 2.0 gives 2.0 * 14 = 28.
                    double totalSeat14Fee = seat14Fee * 14;

                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*14");
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);

                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                    // For example, with 20 seats and a second rate of 1.5, the extra charge is 1.5
                    // * 6 = 9, so the total seat fee is 28 + 9 = 37. With exactly 14 seats,
                    // moreSeats is 0, the second lookup is skipped and the extra charge stays 0.
                    int moreSeats = vehicle.getSeats() - 14;
                    double totalMoreSeat14Fee = 0.0;
                    if (moreSeats > 0)
                    {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                        double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);


                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee + "");
                        logger.Debug("moreSeatFee = " + moreSeatFee);
                        totalMoreSeat14Fee = moreSeatFee * moreSeats;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + moreSeats);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeats);
                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee + "");
                        logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee);
                    }

                    seats = totalSeat14Fee + totalMoreSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, seats + "");
                    logger.Debug("total Seat Fee = " + seats);

                }
                else
                {
                    // With fewer than 14 seats, the rate is looked up by the actual seat count and
                    // multiplied by it. The same OLD/NEW 14SEAT keys are reused. For example, 10
                    // seats at 3.0 gives 30.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + true);
                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();

                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);

                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                    seats = totalSeat14Fee;


                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, seats + "");
                    logger.Debug("total Seat Fee = " + seats);

                }

            }

            // The flag is true from 10 years in service upward, matching the yearsInService < 10
            // test below. It is passed as the final getFeeRate argument, where the other lookups
            // pass true.
            Boolean moreThan10Years = false;
            if (yearsInService > 9)
            {
                moreThan10Years = true;

            }
            // The rate lookup is fixed at vehicle type AA and a months value of 12, so it does not
            // vary with the vehicle's own months.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new") + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + moreThan10Years);
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, moreThan10Years);

            // Below 10 years the table value is divided by 1000 before being multiplied by the
            // factory price. For example, 15 becomes 0.015, which gives 600 on a 40000 price.
            if (yearsInService < 10)
            {
                feeRate = feeRate / 1000;
            }

            response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
            logger.Debug("rateFee = " + feeRate);

            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
            double factoryPrice = 0.0;
            factoryPrice = vehicle.getFactoryPrice();


            // The exchange rate is considered only when this configuration value is false.
            Boolean useUSFactoryPrice = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 0.0;
            if (!useUSFactoryPrice)
            {
                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                double facPriceCO = feeDriver.getFacPriceCO(vehicle.OriginalVehicleType, vehicle.getModelYear(), vehicle.getAxels());
                // This is an exact floating-point comparison. The price is converted only when it
                // differs from the value getFacPriceCO returns for the vehicle's original type,
                // model year and axles. When the two are equal, the price is left unconverted.
                if (factoryPrice != facPriceCO)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    factoryPrice = factoryPrice * exchangeRate;
                }
            }
            // The 0.75 factor is applied after any exchange-rate conversion. Unlike the weight-fee
            // condition below, this test does not exclude buses. For example, 40000 becomes 30000.
            if (vehicle.getUnladenWeight() <= 10000 || (vehicle.getCalrarioTrailerFlag().Equals("N") && (vehicle.getUnladenWeight() <= 16000)))
            {
                factoryPrice = factoryPrice * 0.75;
            }
            double ownerShipTaxFee = 0.0;
            double semiFinalOwnerShipTaxFee = 0.0;
            // For this carrier type, ownerShipTaxFee and semiFinalOwnerShipTaxFee stay 0 and none
            // of the ownership keys are written.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");

            }
            else
            {
                // The 5–9 year band applies a minimum: if the yearly product of rate and price is
                // under 10, a flat 10 per year is charged instead.
                if (yearsInService > 4 && yearsInService < 10)
                {
                    // For example, with months 6 the result is 10 * 6 / 12 = 5. NEW_RATE_FEE is
                    // rewritten to 10, and the formula no longer includes the price.
                    if ((feeRate * factoryPrice) < 10)
                    {
                        feeRate = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        // For example, a rate of 0.015, a price of 30000 and months 6 give 0.015 *
                        // 30000 * 6 / 12 = 225.
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + factoryPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = ((feeRate * factoryPrice) * vehicle.getMonths()) / 12;
                    }
                }
                else
                {
                    // From 10 years in service, the looked-up rate is discarded and a flat 3 per
                    // year is prorated by months. For example, months 12 gives 3. NEW_RATE_FEE is
                    // not rewritten on this path.
                    if (yearsInService > 9)
                    {
                        feeRate = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        // This branch is reached only for 1 to 4 years in service, and it uses the
                        // plain prorated product with no minimum.
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + factoryPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = ((feeRate * factoryPrice) * vehicle.getMonths()) / 12;
                    }
                }
                // The two-decimal string is used only for display in NEW_OWNERSHIP_TAX_FEE and the
                // semi-final formula text. The arithmetic continues with the unformatted double.
                string value2 = string.Format("{0:0.00}", ownerShipTaxFee);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, value2 + "");
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);
                // The tax is scaled by the travel percentage here, before the total. For example,
                // 225 at 80 percent gives 180. roundFee is then applied, and only the rounded
                // value is added to newFees.
                semiFinalOwnerShipTaxFee = ownerShipTaxFee * (mileagePercentage / 100);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + mileagePercentage + "/" + 100 + ")*" + value2);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
            }
            double ageFee = 0.00;
            double feeRate2 = 0.0;

            // Exactly one weight-type fee is chosen. Non-bus units at or under 10000 unladen, or
            // non-trailer non-buses at or under 16000, use the unladen-weight table (UF).
            // Otherwise a unit with the Calrario flag "N" that is not a bus uses the gross-weight
            // table (GF). Buses and the remaining units use the fleet-specific weight fee type.
            // All of these write to feeRate2.
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !(VehicleTypes.BS.Equals(vehicle.getVehicleType()))))
            {
                // This UF branch stores its result under NEW_FEE_RATE. The GF and fleet-specific
                // branches use NEW_VEHICLE_WEIGHT_FEE_RATE, so readers of the response must check
                // both keys.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate2 + "");
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && !(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                // The GF lookup uses the maximum gross weight, not the unladen weight.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");
                logger.Debug("feeRate = " + feeRate2);

            }
            else
            {
                // A PRIVATE fleet carrier with a non-bus vehicle passes carrier "P" to both the
                // key and the lookup. Every other case passes CarrierTypes.ALL. The key and the
                // lookup call must stay in step.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                string value = string.Format("{0:0.00}", feeRate2);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, value + "");
                logger.Debug("feeRate = " + feeRate2);

            }

            // These defaults matter because each component is conditional. Any component whose
            // lookup is skipped contributes 0 to newFees.
            double bridgeFee = 0.0;
            double roadFee = 0.0;
            double addRegFee = 0.0;
            double roadBridgeRegFee = 0.0;
            double addRegFee2 = 0.0;
            // Subtracting 1 undoes the earlier increment, so the age fee is looked up with the raw
            // getyrs value.
            int modelYear = yearsInService - 1;
            // This guard is repeated unchanged for the age fee and the three registration fees.
            // All four are skipped together for a WEIGHT_CHANGE supplement or a changed amend
            // weight.
            if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && !(supplementTypeWeight))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + modelYear + vehicle.getMonths() + true);
                ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), modelYear, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
                logger.Debug("ageFee = " + ageFee);

            }

            if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && !(supplementTypeWeight))
            {

                // This RF lookup uses the fixed vehicle type "TT" with the unladen weight. The
                // next block repeats it with "TR", and both results are added to the total.
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + "TT" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                addRegFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, "TT", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                string value9 = string.Format("{0:0.00}", addRegFee);
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE, value9 + "");
                logger.Debug("AddRegFee = " + addRegFee);
            }
            if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && !(supplementTypeWeight))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + "TR" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                addRegFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, "TR", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                string value10 = string.Format("{0:0.00}", addRegFee2);
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2, value10 + "");
                logger.Debug("AddRegFee2 = " + addRegFee2);
            }
            if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && !(supplementTypeWeight))
            {
                // This BF lookup uses fixed type "TT" and goes into roadBridgeRegFee. It is
                // separate from the BF bridgeFee lookup below, which is also skipped for the
                // carrier type checked at that point.
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + "TT" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                roadBridgeRegFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, "TT", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE, roadBridgeRegFee + "");
                logger.Debug("BridgeRegFee = " + roadBridgeRegFee);

            }

            // Bridge and road fees need both conditions: the carrier type is not excluded, and the
            // supplement is not a weight change.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("bridgeFee is not calculated");

            }
            else
            {
                if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && !(supplementTypeWeight))
                {
                    // Buses look up the bridge fee under "BR", and all other vehicles under "AA".
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                    bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                    string value1 = string.Format("{0:0.00}", bridgeFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, value1 + "");
                    logger.Debug("BridgeFee = " + bridgeFee);

                    // The road fee uses the same RF fee type as the registration fees above, but
                    // with the collapsed vehicle type from getVehicleType.
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                    roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee + "");
                    logger.Debug("RoadFee = " + roadFee);
                }
            }
            // Every fee except the ownership tax is scaled by the percentage. The tax was already
            // scaled and rounded. For example, components summing to 500 at 80 percent plus a tax
            // of 180 give 500 * 0.8 + 180 = 580.
            double newFees = ((feeRate2 + ageFee + seats + bridgeFee + roadFee + addRegFee + addRegFee2 + roadBridgeRegFee) * (mileagePercentage / 100)) + semiFinalOwnerShipTaxFee;
            logger.Debug("NewFees = ((" + feeRate2 + "+" + ageFee + "+" + seats + "+" + bridgeFee + "+" + roadFee + "+" + addRegFee + "+" + roadBridgeRegFee + ")*" + mileagePercentage + "/100)+" + semiFinalOwnerShipTaxFee + " = " + newFees);

            // The formula text shows the percentage already divided by 100, for example 0.8. That
            // differs from the debug line above, which shows the raw percentage.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate2 + "+" + ageFee + "+" + seats + "+" + bridgeFee + "+" + roadFee + "+" + addRegFee + "+" + addRegFee2 + "+" + roadBridgeRegFee + ")*" + (mileagePercentage / 100) + "+" + semiFinalOwnerShipTaxFee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Collapses every vehicle type to BS for buses and AA for everything else. This keeps rate
        /// lookups to those two vehicle columns.
        /// </summary>
        protected string getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            return VehicleTypes.AA;
        }

        /// <summary>
        /// This is the counterpart of getNewFees for the old registration, using OLD_* keys, the
        /// old travel percentage and the "old" rate fee type. Its total includes only the weight
        /// fee, the age fee, the seat fee and the ownership tax. No bridge, road or registration
        /// fees are looked up or added here.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);




            double creditFees = 0.0;
            // When months is 0 or negative, nothing but CREDIT_FEE_BEFORE_ROUND is written, and it
            // holds 0.
            if (vehicle.getMonths() > 0)
            {
                if (vehicle.getCalrarioFlag().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "N");

                }
                if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "Y");

                }
                else
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "N");

                }

                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maximumGrossWeight));
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

                // This also measures from the fleet's effective date through getyrs, not from the
                // fee computation date that getOldYrs uses.
                int yearsInService = getyrs(vehicle, fleet);
                yearsInService = yearsInService + 1;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, System.Convert.ToString(yearsInService));
                logger.Debug("YearsInService :: " + yearsInService);

                // Unlike getNewFees, the old percentage is passed through roundPercentageTravel
                // before any use. The rounded value is what scales both the ownership tax and the
                // credit total.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                response.set(HandCalcKeys.PERCENTTRAVELOLD, mileagePercentage + "");

                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                string supplementType = query.getSupplementType();
                Boolean supplementTypeWeight = false;

                // This is the same weight-change test as in getNewFees. Here it suppresses only
                // the age fee, because no registration fees are computed on the credit side.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldWeight != newWeight)
                    {
                        supplementTypeWeight = true;
                    }

                }

                double seats = 0.0;
                // The seat fee logic mirrors getNewFees: a 14-seat rate for the first 14 seats and
                // a 999999 lookup for the rest, or the seat-count rate when there are fewer than
                // 14 seats.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (vehicle.getSeats() >= 14)
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + true);
                        double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);

                        response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");
                        logger.Debug("seat14Fee = " + seat14Fee);

                        double totalSeat14Fee = seat14Fee * 14;

                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*14");
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);

                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                        int moreSeats = vehicle.getSeats() - 14;
                        double totalMoreSeat14Fee = 0.0;
                        if (moreSeats > 0)
                        {
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                            double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);


                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeatFee + "");
                            logger.Debug("moreSeatFee = " + moreSeatFee);
                            totalMoreSeat14Fee = moreSeatFee * moreSeats;
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + moreSeats);
                            logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeats);
                            response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee + "");
                            logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee);
                        }

                        seats = totalSeat14Fee + totalMoreSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, seats + "");
                        logger.Debug("total Seat Fee = " + seats);

                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + true);
                        double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);

                        response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");
                        logger.Debug("seat14Fee = " + seat14Fee);

                        double totalSeat14Fee = seat14Fee * vehicle.getSeats();

                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);

                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                        seats = totalSeat14Fee;


                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, seats + "");
                        logger.Debug("total Seat Fee = " + seats);

                    }

                }

                Boolean moreThan10Years = false;
                if (yearsInService > 9)
                {
                    moreThan10Years = true;

                }
                // This mirrors the new-side rate lookup but passes "old" to getRateFeeType. The
                // same divide-by-1000 rule below 10 years follows.
                response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + moreThan10Years);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, moreThan10Years);

                if (yearsInService < 10)
                {
                    feeRate = feeRate / 1000;
                }

                response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate);

                logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
                double factoryPrice = 0.0;
                factoryPrice = vehicle.getFactoryPrice();


                // The exchange-rate and 0.75 adjustments repeat the new-side logic and must be
                // kept identical for the two sides to match.
                Boolean useUSFactoryPrice = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0.0;
                if (!useUSFactoryPrice)
                {
                    FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    double facPriceCO = feeDriver.getFacPriceCO(vehicle.OriginalVehicleType, vehicle.getModelYear(), vehicle.getAxels());
                    if (factoryPrice != facPriceCO)
                    {
                        exchangeRate = query.getExchangeRate();
                        logger.Debug("exchangeRate = " + exchangeRate);
                        factoryPrice = factoryPrice * exchangeRate;
                    }
                }
                if (vehicle.getUnladenWeight() <= 10000 || (vehicle.getCalrarioTrailerFlag().Equals("N") && (vehicle.getUnladenWeight() <= 16000)))
                {
                    factoryPrice = factoryPrice * 0.75;
                }
                double ownerShipTaxFee = 0.0;
                double semiFinalOwnerShipTaxFee = 0.0;
                if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
                {
                    logger.Debug("ownerShipTaxFee is not calculated");

                }
                else
                {
                    // These ownership bands match getNewFees: a minimum of 10 per year for 5–9
                    // years, a flat 3 for 10 or more years, and the plain product otherwise. Only
                    // the minimum path rewrites OLD_RATE_FEE.
                    if (yearsInService > 4 && yearsInService < 10)
                    {
                        if (feeRate * factoryPrice < 10)
                        {
                            feeRate = 10;

                            response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
                            logger.Debug("feeRate = " + feeRate);

                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                            ownerShipTaxFee = feeRate * vehicle.getMonths() / 12;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + factoryPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
                            ownerShipTaxFee = (feeRate * factoryPrice) * vehicle.getMonths() / 12;
                        }
                    }
                    else
                    {
                        if (yearsInService > 9)
                        {
                            feeRate = 3;
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                            ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + factoryPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
                            ownerShipTaxFee = ((feeRate * factoryPrice) * vehicle.getMonths()) / 12;
                        }
                    }


                    // The old ownership tax is stored unformatted, while the new side shows two
                    // decimals. The formula text uses the same raw value.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownerShipTaxFee + "");
                    logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);
                    semiFinalOwnerShipTaxFee = ownerShipTaxFee * (mileagePercentage / 100);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + mileagePercentage + "/" + 100 + ")*" + ownerShipTaxFee);
                    logger.Debug("semiFinalOwnerShipTaxFee = " + (mileagePercentage / 100) + "*" + ownerShipTaxFee);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
                    logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);
                    semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                    response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");

                }


                // Despite its name, roadFee holds the UF, GF or fleet-specific weight fee, chosen
                // by the same three-way condition as feeRate2 in getNewFees.
                double roadFee = 0.0;
                if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !(VehicleTypes.BS.Equals(vehicle.getVehicleType()))))
                {
                    response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                    roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_FEE_RATE, roadFee + "");
                }
                else if (vehicle.getCalrarioFlag().Equals("N") && !(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                    roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, roadFee + "");
                    logger.Debug("feeRate = " + roadFee);
                }
                else
                {

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                    roadFee = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, roadFee + "");
                    logger.Debug("feeRate = " + roadFee);
                }

                // As on the new side, this returns to the raw getyrs value for the age fee lookup.
                int modelYear = yearsInService - 1;
                double ageFee = 0.00;
                if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && !(supplementTypeWeight))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + modelYear + vehicle.getMonths() + true);
                    ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), modelYear, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                    logger.Debug("ageFee = " + ageFee);

                }

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
                // For example, a weight fee of 300, an age fee of 50 and no seats at 80 percent,
                // plus a tax of 180, give 350 * 80 / 100 + 180 = 460.
                creditFees = ((roadFee + ageFee + seats) * mileagePercentage / 100) + semiFinalOwnerShipTaxFee;
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + roadFee + "+" + ageFee + "+" + seats + ")*" + mileagePercentage + "/ 100+" + semiFinalOwnerShipTaxFee);
                logger.Debug("CreditFees = (" + roadFee + "+" + ageFee + "+" + seats + ")*" + mileagePercentage + "/100)+" + semiFinalOwnerShipTaxFee + " = " + creditFees);


            }
            // This is written whether or not months was positive, so the key is always present
            // after a call.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");
            logger.Debug("creditFees = " + creditFees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Returns class P only when the fleet's commodity class is P and the vehicle type is
        /// exactly "TK". Every other combination gets class A.
        /// </summary>
        private string getCommadityClasse(FleetBase fleetbase, VehicleBase vehicle)
        {
            if (CommadityClasses.P.Equals(fleetbase.getCommadityClass()) && "TK".Equals(vehicle.getVehicleType()))
            {
                return CommadityClasses.P;
            }
            return CommadityClasses.A;
        }

        /// <summary>
        /// Measures years in service up to the vehicle's fee computation date instead of the
        /// fleet's effective date. The fleet argument is not read.
        /// </summary>
        public int getOldYrs(VehicleBase vehicle, FleetBase fleet)
        {
            return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
        }

        /// <summary>
        /// Both fee methods call this and then add 1 to the result. It measures from the vehicle's
        /// model year to the fleet's effective date.
        /// </summary>
        public int getyrs(VehicleBase vehicle, FleetBase fleet)
        {
            return getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
        }
    }
}
