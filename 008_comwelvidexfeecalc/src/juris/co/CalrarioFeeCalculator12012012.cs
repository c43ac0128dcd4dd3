/*
 * Computes a vehicle's new registration fee and its credit fee under these rules, writing each
 * step's lookup key, rate, formula text and result into the VehicleFeeResponse as it goes.
 * getNewFees and getCreditFees follow the same order of steps. Both set the mileage and trailer
 * flags, read the maximum gross weight and years in service, then work out percent of travel, seat
 * fee, ownership tax, a weight or unladen fee and an age fee. Every rate comes from the inherited
 * getFeeRate, keyed by jurisdiction, fee type, vehicle type, carrier type, commodity class, fee
 * computation date, a quantity and months. getNewFees also adds regulatory, bridge and road fees
 * and writes NEW_ keys, while getCreditFees writes OLD_, PERCENTTRAVELOLD and CREDIT_ keys. The
 * only field this class declares is the static logger, and the two methods write response keys
 * with different names.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// The Calrario calculator differentiates its calculations driven by the following:
    /// - Registration Period / Effective Date
    ///   Registration Period / Effective Date is broken down into renewal cycle [Sep 2011 to Aug 2012] and
    ///                         Sep 2012 onwards
    /// Hence there are 3 different calculators to meet the following calculation requirements
    /// 1) 9/1/2004 - 8/31/2005
    /// 2) 9/1/2005 - 8/31/2006
    /// 3) 9/1/2006 - 12/31/2010   ||  [EOR cycle - 12/31/2010 - 8/31/2011]
    /// 4) 1/1/2011 - 8/31/2011    |
    /// 5) 09/01/2011 - 11/30/2011 |
    /// 6) 12/01/2011 - 12/31/2011 ||
    /// 7) 1/1/2012 - Onwards || After rewrite
    /// </summary>
    public class CalrarioFeeCalculator12012012 : CalrarioFeeCalculator09012011
    {
        /// <summary>
        /// A single static logger is shared by every instance and by both fee methods, so their
        /// ENTRY and EXIT debug lines can interleave when calls overlap.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator12012012));

        /// <summary>
        /// Builds the new fee from scratch on every call and writes all of its steps into response.
        /// The last value written is NEW_FEE_BEFORE_ROUND. Every parameter is dereferenced without
        /// a null check, so a null fleet, jurisdiction, weight group or vehicle throws as soon as
        /// it is first used.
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

            #region variable desription
            // All accumulators start at zero so that a step a branch skips adds nothing to the sum
            // at the end. For example, a non-BS vehicle leaves totalSeatFee at 0, and a rental
            // fleet of less than 45 days leaves semiFinalfee, bridgeFee and roadFee at 0.
            int maximumGrossWeight = 0;
            double percentTravel = 0; 
            double totalSeatFee = 0;
            double totalSeat14Fee = 0;
            double totalMoreSeat14Fee = 0;
            double seat14Fee = 0;
            double moreSeat14Fee = 0;
            double rateFee = 0;
            bool moreThan9YearsVeh = false;
            double ownerShipTaxFee = 0;
            double semiFinalfee = 0;       
            double feeRate = 0;
            double ageFee = 0;
            double addtindlRegFee = 0;
            double addtindlRegFee2 = 0;
            double bridgeRegFee = 0;
            double bridgeFee = 0;
            double roadFee = 0;
            #endregion

            // Only an exact "Y" is written as "Y" and every other value, including "y", is written
            // as "N". The flag is the target of an instance Equals call, so a null flag throws
            // here.
            if (vehicle.getCalrarioFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE , "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE , "N");
            }

            #region Calling Special State Codes
            // The same exact-"Y" test as the mileage flag. The raw trailer flag is read again
            // further down, where only an exact "N" enables the 16000 unladen-weight allowance.
            if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
            }
            #endregion

            //End WEIGHT CALCULATION            
            //Maximum Gross Weight
            maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // The weight group number is resolved per jurisdiction. Of the fee steps below, only
            // the GF branch and the weight-fee branch use this weight as their lookup quantity.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

            // Years In Service
            int yearsInService = getyrs(vehicle, fleet);
            // The incremented count is what every later age test and lookup sees. For example, a
            // raw result of 9 becomes 10, which moves the vehicle out of the 5–9 ownership-tax
            // branch and into the fixed-rate branch, and also sets moreThan9YearsVeh.
            yearsInService++;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());

            logger.Debug("YearsInService :: " + yearsInService.ToString());

            //Percentage of Travel is rounded off upto 2 decimal places
            percentTravel = jurisdiction.getPercentTravelNew();
            // The value is stored as received with no rounding here. The later steps treat it as a
            // percentage and divide it by 100, so 75 scales the fees by 0.75.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravel.ToString() ?? ""));
            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

            //Seat Fee
            totalSeatFee = 0;
            // Seat fees apply only to BS vehicles, and every other type keeps totalSeatFee at 0.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Vehicles with 14 or more seats are split into a first block of 14 seats and any
                // seats beyond it, and each part is priced by its own lookup.
                if (vehicle.getSeats() >= 14)
                {
                    // Each *_KEY entry concatenates the same arguments as the getFeeRate call that
                    // follows, in the same order, with no separators and true rendered as "True".
                    // A maintainer changing a lookup argument must change its key string to match,
                    // or the response will show a key that was not used.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                    + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() +
                    (true));
                    // The quantity passed is the fixed 14, not the seat count, so every vehicle
                    // with 14 or more seats gets the same per-seat rate for its first 14 seats.
                    seat14Fee = getFeeRate(jurisdiction.getJurisdiction()
                            , FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14,
                            vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString() ?? "");
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());

                    // The first block is always priced as exactly 14 seats, for example a rate of
                    // 5 gives 70.
                    double per = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*14");
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*14" + " = " + per.ToString());
                    totalSeat14Fee = per;
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());

                    // A vehicle with exactly 14 seats gives 0 extra seats, so the second lookup is
                    // skipped and totalMoreSeat14Fee stays 0.
                    int xSeats = vehicle.getSeats() - 14;
                    totalMoreSeat14Fee = 0;
                    if (xSeats > 0)
                    {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() +
                        (true));
                        // The quantity passed is the fixed 999999 rather than the seat count, so
                        // one rate covers every seat past 14. For 20 seats with rates r14 and r,
                        // the total is 14·r14 + 6·r.
                        moreSeat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL
                        , CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);

                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeat14Fee.ToString() ?? "");
                        logger.Debug("moreSeatFee = " + moreSeat14Fee.ToString());

                        totalMoreSeat14Fee = moreSeat14Fee * xSeats;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeat14Fee.ToString() + "*" + xSeats.ToString());
                        logger.Debug("totalSeat14Fee formula = " + moreSeat14Fee.ToString() + "*" + xSeats.ToString());

                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee.ToString() ?? "");
                        logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee.ToString());
                    }

                    // For example, 20 seats with a 14-seat rate of 5 and an extra-seat rate of 3
                    // give 70 + 18 = 88.
                    totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
                    logger.Debug("total Seat Fee = " + totalSeatFee.ToString());
                }

                else
                {
                    // Under 14 seats, the rate is looked up by the actual seat count and
                    // multiplied by it, so 10 seats at a rate of 5 give 50, and there is no
                    // extra-seat part.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + vehicle.getSeats() + vehicle.getMonths() + true);
                    seat14Fee = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), vehicle.getSeats(),
                            vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString() ?? "");
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());

                    // A BS vehicle with 0 seats gives a total of 0 here whatever rate the lookup
                    // returns.
                    double per = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*" + vehicle.getSeats().ToString());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" + vehicle.getSeats().ToString() + " = " + per.ToString());

                    totalSeat14Fee = per;
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());
                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
                    logger.Debug("total Seat Fee = " + totalSeatFee.ToString());
                }
            }

            //Rate Fee Calculation
            moreThan9YearsVeh = false;
            // This flag is passed only to the rate-fee lookup, in the last argument where every
            // other lookup in the file passes true.
            if (yearsInService > 9)
            {
                moreThan9YearsVeh = true;
            }

            
            // The rate fee type is taken from getRateFeeType with "new", and AA is used as the
            // vehicle type whatever the actual type is.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction()
            + getRateFeeType(vehicle, fleet, "new") + (VehicleTypes.AA) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                vehicle.getFeeComputationDate() + yearsInService + 12 + moreThan9YearsVeh);
            // The quantity is yearsInService and the months position holds a fixed 12 instead of
            // the vehicle's months. The proration by months/12 happens later, in the ownership-tax
            // formulas.
            rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), (VehicleTypes.AA), 0, CarrierTypes.ALL, CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(), yearsInService, 12,
                            moreThan9YearsVeh);
            // Below 10 years the looked-up value is divided by 1000 before it is multiplied by the
            // price, so 15 becomes 0.015. From 10 years on, the raw value is stored here, but the
            // ownership tax replaces it with 3 (unless the fleet is a rental of less than 45
            // days).
            if (yearsInService < 10)
            {
                rateFee = rateFee / 1000;
            }
            response.set(HandCalcKeys.NEW_RATE_FEE, rateFee.ToString() ?? "");
            logger.Debug("rateFee = " + rateFee.ToString());

            //Ownership Tax Fee Calculations
            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice().ToString());
            // Despite its name, this holds the factory price itself, scaled by 0.75 in the case
            // below. It is the amount that rateFee multiplies.
            double unladenToFactoryPriceRatio = 0;
            unladenToFactoryPriceRatio = vehicle.getFactoryPrice();
            // The 0.75 applies when the unladen weight is 10000 or less, or when the trailer flag
            // is exactly "N" and the weight is 16000 or less. For example, a price of 40000 and a
            // weight of 8000 give 30000, while a weight of 12000 with trailer flag "Y" keeps
            // 40000.
            if (vehicle.getUnladenWeight() <= 10000 || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000))
            {
                unladenToFactoryPriceRatio = unladenToFactoryPriceRatio * 0.75;
            }


            ownerShipTaxFee = 0;
            semiFinalfee = 0;

            // For this carrier type, no ownership-tax keys are written and semiFinalfee stays 0,
            // so the tax adds nothing to newFees.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // The years split three ways. From 5 to 9 years a floor applies, from 10 years on
                // a fixed rate of 3 applies, and below 5 years rate times price is used with no
                // floor.
                if (yearsInService > 4 && yearsInService < 10)
                {
                    // The floor compares the annual amount before proration. For example, 0.0002 ×
                    // 30000 = 6 is under 10, so the floor applies.
                    if (rateFee * unladenToFactoryPriceRatio < 10)
                    {
                        // The floor replaces the rate with 10 and writes NEW_RATE_FEE again, so
                        // the response shows 10 rather than the looked-up rate.
                        rateFee = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE, rateFee.ToString() ?? "");
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                        // With the floor, the price drops out of the formula, so 10 × 6 months /
                        // 12 = 5.
                        ownerShipTaxFee = (rateFee * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + unladenToFactoryPriceRatio.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                        // For example, 0.002 × 30000 × 12 / 12 = 60 (60 is at least 10, so the
                        // floor does not apply).
                        ownerShipTaxFee = (rateFee * unladenToFactoryPriceRatio * vehicle.getMonths()) / 12;
                    }
                }
                else
                {
                    // Above 9 years the price is ignored and the rate becomes a flat 3, so 6
                    // months give 3 × 6 / 12 = 1.5.
                    if (yearsInService > 9)
                    {
                        rateFee = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                        ownerShipTaxFee = (rateFee * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + unladenToFactoryPriceRatio.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                        // This branch is reached below 5 years. For example, 0.015 × 30000 × 12 /
                        // 12 = 450.
                        ownerShipTaxFee = (rateFee * unladenToFactoryPriceRatio * vehicle.getMonths()) / 12;
                    }
                }

                //COLO-2400, as server is returning exact value instead round value;
                // update ownerShipTaxFee
                string temp = string.Format("{0:0.00}", ownerShipTaxFee);
                // Only the stored text is cut to two decimals, using the current culture's format.
                // The unrounded double is what the next multiplication uses.
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, temp ?? "");
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee.ToString());

                // For example, 450 × 60 / 100 = 270. The formula text shows the two-decimal tax,
                // while the product uses the full value.
                semiFinalfee = ownerShipTaxFee * (percentTravel / 100);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + percentTravel.ToString() + "/" + 100.ToString() + ")*" + temp);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalfee.ToString() ?? "");
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalfee.ToString());
                // The value after the inherited roundFee is what enters newFees. The value written
                // before it is kept as the semi-final figure.
                semiFinalfee = roundFee(semiFinalfee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, semiFinalfee.ToString() ?? "");
            }

            //Fee Rate
            feeRate = 0;
            // This reduces to a non-BS vehicle with an unladen weight of 10000 or less, or a
            // non-BS vehicle with trailer flag exactly "N" and a weight of 16000 or less. BS
            // vehicles never take this branch.
            if (!(vehicle.getUnladenWeight() > 10000 
                || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                || (vehicle.getCalrarioTrailerFlag().Equals("N")
                && vehicle.getUnladenWeight() <= 16000
                && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {

                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.UF 
                        + getVehicleType(vehicle) 
                        + 0 
                        + CarrierTypes.ALL 
                        + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() 
                        + vehicle.getUnladenWeight() 
                        + vehicle.getMonths() 
                        + true);

                   // This branch prices by unladen weight under UF and stores the result under
                   // NEW_FEE_RATE, not the weight-fee keys.
                   feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                        vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // This branch is reached by non-BS vehicles that failed the unladen test and whose
                // mileage flag is exactly "N". For example, a weight of 12000 with trailer flag
                // "Y" and mileage flag "N" is priced by maximum gross weight under GF.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                  feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate.ToString());
            }
            else
            {
                // This branch takes every BS vehicle, and every non-BS vehicle outside the unladen
                // test whose mileage flag is not "N". The fee type comes from getWeightFeeType,
                // and the carrier type is "P" only for a PRIVATE fleet with a non-BS vehicle.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) 
                + getVehicleType(vehicle) + 0 + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
            
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                // Of the three fee-rate branches, only this one stores its rate as two-decimal
                // text. The unrounded feeRate still goes into newFees.
                var tempFee = string.Format("{0:0.00}", feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (tempFee ?? ""));
                logger.Debug("feeRate = " + feeRate.ToString());
            }


            #region Additional Reg Fee
            // These are reset before their lookups, so each one holds exactly what its getFeeRate
            // call returns.
            addtindlRegFee = 0;
            addtindlRegFee2 = 0;
            bridgeRegFee = 0;

            //Age Fee
            ageFee = 0;
            // In the new calculation the age fee is looked up for every vehicle type, BS included,
            // with AA as the vehicle type and yearsInService as the quantity.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY,
                       jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 +
                       CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + vehicle.getMonths() + true);
            ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    yearsInService, vehicle.getMonths(), true);

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
            logger.Debug("ageFee = " + ageFee.ToString());

            //Additional Regulatory Fee1 
            response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.RF + "TT" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);

            // Both regulatory lookups pass a literal vehicle type ("TT" here, "TR" next) and the
            // unladen weight, whatever the vehicle's own type is.
            addtindlRegFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, "TT", 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
            // Only the stored text is cut to two decimals. The unrounded addtindlRegFee enters
            // newFees.
            string test = string.Format("{0:0.00}", addtindlRegFee);
            response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE, test ?? "");

            logger.Debug("AddRegFee = " + addtindlRegFee.ToString());

            //Additional Regulatory Fee2 
            response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + "TR" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);

            // This second regulatory fee is written to the response but is not one of the terms
            // added into newFees below.
            addtindlRegFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, "TR", 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);

            // Updated based on new request
            var tempAddRegFee2 = string.Format("{0:0.00}", addtindlRegFee2);
            response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2, tempAddRegFee2 ?? "");

            logger.Debug("AddRegFee2 = " + addtindlRegFee2.ToString());

            //Bridge Regulatory Fee1
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.BF + "TT" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);

            // This lookup runs even for the rental carrier type that skips bridgeFee and roadFee,
            // so bridgeRegFee always enters newFees.
            bridgeRegFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, "TT", 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);

            //BugFix-COLO-1475 Updated based on requirement
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE, bridgeRegFee .ToString() ?? "");

            logger.Debug("BridgeRegFee = " + bridgeRegFee.ToString());

            // Both fees start at 0 so that the rental case adds nothing to newFees.
            bridgeFee = 0;
            roadFee = 0;

            // For this carrier type, the BF and RF lookups below are skipped and no bridge or road
            // keys are written.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                //Bridge Fee
                response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.BF
                        + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR"
                                : VehicleTypes.AA)
                        + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        +  vehicle.getUnladenWeight()  + vehicle.getMonths() + true);

                // BS vehicles are looked up as "BR" and all others as AA, priced by unladen
                // weight.
                bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF,
                        VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR"
                                : VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                //BugFix-1381, Updated based on requirement
                var temp = string.Format("{0:0.00}", bridgeFee);
                // The text is stored with two decimals, while the unrounded bridgeFee enters
                // newFees.
                response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, temp ?? "");

                logger.Debug("BridgeFee = " + bridgeFee.ToString());
                //Road Fee
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY,
                        jurisdiction.getJurisdiction()
                    + FeeTypes.RF
                    + getVehicleType(vehicle)
                    + 0
                    + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate()
                    + vehicle.getUnladenWeight()
                    + vehicle.getMonths()
                    + true);
                // The road fee uses the same RF fee type as the regulatory fees but with the
                // mapped vehicle type instead of a literal, so it is a separate lookup.
                roadFee = getFeeRate(jurisdiction.getJurisdiction()
                    , FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate()
                    , vehicle.getUnladenWeight()
                    , vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee.ToString() ?? "");
                logger.Debug("RoadFee = " + roadFee.ToString());                
            }
            #endregion


            // The seven fees are scaled by travel percent and the rounded ownership tax is added
            // unscaled, because that tax was already scaled at its own step. For example, with
            // terms summing to 200, 50 percent and a tax of 270, the result is 200 × 0.5 + 270 =
            // 370.
            double newFees = (feeRate + ageFee + totalSeatFee + bridgeFee + roadFee + addtindlRegFee + bridgeRegFee) * (percentTravel / 100) + semiFinalfee;

            logger.Debug("NewFees = ((" + feeRate.ToString() + "+" + ageFee.ToString() + "+" + totalSeatFee.ToString() + bridgeFee.ToString() + roadFee.ToString() + ")*" + percentTravel.ToString() + "/100)+" + semiFinalfee.ToString() + " = " + newFees.ToString());
            // The formula text is built from the raw double values with their default formatting,
            // so it can show more decimals than the two-decimal fields stored above.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate.ToString()
                + "+" + ageFee.ToString() + "+"
                + totalSeatFee.ToString() + "+" + bridgeFee.ToString() 
                + "+" + roadFee.ToString()+ "+" + addtindlRegFee.ToString() + "+" + bridgeRegFee.ToString()
                                                                         + ")*" + (percentTravel / 100).ToString() + "+"
                + semiFinalfee.ToString());

            // The result is stored unrounded, as its key says. This method applies no rounding to
            // the total.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees.ToString());

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }//setNewStructure - NEW

        /// <summary>
        /// Collapses every vehicle type other than BS to AA, so the lookups that use it only ever
        /// see these two types.
        /// </summary>
        private string getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }//getVehicleType


        /// <summary>
        /// Builds the credit fee from the OLD_ inputs (old percent of travel, years counted to the
        /// fee computation date) using the same steps as getNewFees. It adds no regulatory, bridge
        /// or road fees, and it skips the age fee for BS vehicles.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);

            // This stays 0 when months is zero or negative, and that 0 is still written as
            // CREDIT_FEE_BEFORE_ROUND at the end.
            double creditFees = 0;

                // When months is zero or negative, none of the OLD_ keys are written, only the
                // zero credit.
                if (vehicle.getMonths() > 0)
                {
                    #region variable desription

                    int maximumGrossWeight = 0;
                    double percentTravel = 0;
                    double ownerShipTaxFee = 0;
                    double semiFinalfee = 0;
                    double totalSeatFee = 0;
                    double totalSeat14Fee = 0;
                    double totalMoreSeat14Fee = 0;
                    double seat14Fee = 0;
                    double moreSeat14Fee = 0;
                    double rateFee = 0;
                    bool moreThan9YearsVeh = false;
                    double feeRate = 0;
                    double ageFee = 0;
                    #endregion


                    if (vehicle.getCalrarioFlag().Equals("Y"))
                    {
                        response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE , "Y");
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE , "N");
                    }

                    #region Calling Special State Codes
                    if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
                    {
                        response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "Y");
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "N");
                    }
                    #endregion

                    //End WEIGHT CALCULATION

                    // Maximum Gross Weight
                    maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    // Same lookup as in getNewFees, stored under the OLD_ key with
                    // Convert.ToString.
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

                    // Years In Service
                    int yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
                    // Unlike getNewFees, years are counted to the vehicle's fee computation date
                    // rather than the fleet's effective date, then incremented in the same way.
                    // The two methods can therefore use different ages for the same vehicle.
                    yearsInService++;
                    response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(yearsInService));
                    logger.Debug("YearsInService :: " + yearsInService.ToString());

                    // Percentage of Travel is rounded off upto 2 decimal places
                    percentTravel = jurisdiction.getPercentTravelOld();
                    // The old percent of travel is written here and again under
                    // OLD_VEHICLE_PERCENT_TRAVEL further down.
                    response.set(HandCalcKeys.PERCENTTRAVELOLD, percentTravel.ToString() ?? "");
                    logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

                    // Seat Fee
                    totalSeatFee = 0;
                    // The seat rules match getNewFees: a first block of 14 seats priced at the
                    // 14-seat rate, seats beyond 14 priced at the rate looked up with 999999, and
                    // under 14 seats priced by the seat count.
                    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        if (vehicle.getSeats() >= 14)
                        {
                            response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() +
                            (true));
                            seat14Fee = getFeeRate(jurisdiction.getJurisdiction()
                                    , FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14,
                                    vehicle.getMonths(), true);

                            response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee.ToString() ?? "");
                            logger.Debug("seat14Fee = " + seat14Fee.ToString());

                            double per = seat14Fee * 14;
                            response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*14");
                            logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*14" + " = " + per.ToString());
                            totalSeat14Fee = per;
                            response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
                            logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());

                            int xSeats = vehicle.getSeats() - 14;
                            totalMoreSeat14Fee = 0;
                            if (xSeats > 0)
                            {
                                response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths()
                                    +  true);
                                moreSeat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL
                                   , CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);

                                response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeat14Fee.ToString() ?? "");
                                logger.Debug("moreSeatFee = " + moreSeat14Fee.ToString());

                                totalMoreSeat14Fee = moreSeat14Fee * xSeats;
                                response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeat14Fee.ToString() + "*" + xSeats.ToString());
                                logger.Debug("totalSeat14Fee formula = " + moreSeat14Fee.ToString() + "*" + xSeats.ToString());

                                response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee.ToString() ?? "");
                                logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee.ToString());
                            }

                            totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
                            response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
                            logger.Debug("total Seat Fee = " + totalSeatFee.ToString());
                        }

                        else
                        {
                            response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + vehicle.getSeats() + vehicle.getMonths() + true);
                            seat14Fee = getFeeRate(jurisdiction.getJurisdiction(),
                                    FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), vehicle.getSeats(),vehicle.getMonths(), true);
                            response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee.ToString() ?? "");
                            logger.Debug("seat14Fee = " + seat14Fee.ToString());

                            double per = seat14Fee * vehicle.getSeats();
                            response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*" + vehicle.getSeats().ToString());
                            logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" + vehicle.getSeats().ToString() + " = " + per.ToString());

                            totalSeat14Fee = per;
                            response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
                            logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());
                            totalSeatFee = totalSeat14Fee;
                            response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
                            logger.Debug("total Seat Fee = " + totalSeatFee.ToString());
                        }
                    }


                    // Rate Fee Calculation
                    moreThan9YearsVeh = false;
                    if (yearsInService > 9)
                    {
                        moreThan9YearsVeh = true;
                    }
                    // The rate fee type comes from getRateFeeType with "old", so it can differ
                    // from the type used in getNewFees.
                    response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction()
                    + getRateFeeType(vehicle, fleet, "old") + (VehicleTypes.AA) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + yearsInService + 12 + moreThan9YearsVeh);
                    rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"), (VehicleTypes.AA), 0, CarrierTypes.ALL, CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(), yearsInService, 12,
                            moreThan9YearsVeh);
                    // The same scaling as the new calculation, so a raw 15 becomes 0.015 below 10
                    // years.
                    if (yearsInService < 10)
                    {
                        rateFee = (rateFee / 1000);
                    }
                    response.set(HandCalcKeys.OLD_RATE_FEE, rateFee.ToString() ?? "");
                    logger.Debug("feeRate = " + rateFee.ToString());

                    //Ownership Tax Fee Calculations
                    logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice().ToString());
                    // As in getNewFees, this holds the factory price, scaled by 0.75 under the
                    // same weight and trailer-flag rule.
                    double unladenToFactoryPriceRatio = 0;
                    unladenToFactoryPriceRatio = vehicle.getFactoryPrice();
                    if (vehicle.getUnladenWeight() <= 10000 || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000))
                    {
                        unladenToFactoryPriceRatio = unladenToFactoryPriceRatio * 0.75;
                    }

                    ownerShipTaxFee = 0;
                    semiFinalfee = 0;

                    // As in getNewFees, the rental carrier type gets no ownership tax, and
                    // semiFinalfee stays 0.
                    if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
                    {
                        logger.Debug("ownerShipTaxFee is not calculated");
                    }
                    else
                    {
                        // The same three-way split by years: from 5 to 9 years with a floor of 10,
                        // from 10 years on at a flat 3, and below 5 years at rate times price.
                        if (yearsInService > 4 && yearsInService < 10)
                        {
                            if (rateFee * unladenToFactoryPriceRatio < 10)
                            {
                                rateFee = 10;
                                response.set(HandCalcKeys.OLD_RATE_FEE, rateFee.ToString() ?? "");
                                logger.Debug("feeRate = " + rateFee.ToString());
                                response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                                ownerShipTaxFee = (rateFee * vehicle.getMonths()) / 12;
                            }
                            else
                            {
                                response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + unladenToFactoryPriceRatio.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                                ownerShipTaxFee = (rateFee * unladenToFactoryPriceRatio * vehicle.getMonths()) / 12;
                            }
                        }
                        else
                        {
                            if (yearsInService > 9)
                            {
                                rateFee = 3;
                                response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                                ownerShipTaxFee = (rateFee * vehicle.getMonths()) / 12;
                            }
                            else
                            {
                                response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + unladenToFactoryPriceRatio.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                                ownerShipTaxFee = (rateFee * unladenToFactoryPriceRatio * vehicle.getMonths()) / 12;
                            }
                        }

                        // Unlike getNewFees, the tax is stored unformatted here, and the formula
                        // text that follows puts the fraction before the tax.
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownerShipTaxFee.ToString() ?? "");
                        logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee.ToString());
                        semiFinalfee = ownerShipTaxFee * (percentTravel / 100);
                        response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, (percentTravel / 100).ToString() + "*" + ownerShipTaxFee.ToString());
                        logger.Debug("semiFinalOwnerShipTaxFee = " + (percentTravel / 100).ToString() + "*" + ownerShipTaxFee.ToString());
                        response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalfee.ToString() ?? "");
                        logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalfee.ToString());
                        // The rounded semi-final tax is the value added into creditFees.
                        semiFinalfee = roundFee(semiFinalfee);
                        response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, semiFinalfee.ToString() ?? "");
                    }

                    // Fee Rate
                    feeRate = 0;
                    // The same branch rule as getNewFees: UF by unladen weight for light non-BS
                    // vehicles, GF by maximum gross weight for the rest of the non-BS vehicles
                    // with mileage flag "N", and the weight-fee type otherwise.
                    if (!(vehicle.getUnladenWeight() > 10000
                        || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                        || (vehicle.getCalrarioTrailerFlag().Equals("N")
                        && vehicle.getUnladenWeight() <= 16000
                        && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                    {
                        response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() +
                                (true));
                           feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                                vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_FEE_RATE, feeRate.ToString() ?? "");
                    }
                    else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        // GF pricing by maximum gross weight, written to the OLD_ weight-fee keys.
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() 
                                + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() +
                                (true));
                          feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                maximumGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");
                        logger.Debug("feeRate = " + feeRate.ToString());
                    }
                    else
                    {
                        // This branch stores its rate unformatted, unlike the matching branch in
                        // getNewFees.
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle)
                                + getVehicleType(vehicle) + 0 + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                    
                        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");
                        logger.Debug("feeRate = " + feeRate.ToString());
                    }

                    // Age Fee
                    ageFee = 0;
                    // BS vehicles get no age fee in the credit calculation, though getNewFees
                    // charges them one.
                    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        logger.Debug("age fee is not calculated");
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 +
                                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + vehicle.getMonths() + true);
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                yearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
                        logger.Debug("ageFee = " + ageFee.ToString());
                    }

                    // This writes the same old percent of travel a second time, under
                    // OLD_VEHICLE_PERCENT_TRAVEL.
                    response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL , percentTravel.ToString() ?? "");


                    // The credit uses only three scaled terms plus the rounded tax. For example,
                    // terms of 100, 20 and 0 at 50 percent with a tax of 30 give 60 + 30 = 90.
                    creditFees = (feeRate + ageFee + totalSeatFee) * percentTravel / 100 + semiFinalfee;
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate.ToString()
                    + "+" + ageFee.ToString() + "+" +
                    totalSeatFee.ToString() + ")*" + (percentTravel / 100).ToString() + "+" + semiFinalfee.ToString());
                    logger.Debug("CreditFees = ((" + feeRate.ToString() + "+" + ageFee.ToString() + "+"
                    + totalSeatFee.ToString() + ")*" + percentTravel.ToString() + "/100)+" + semiFinalfee.ToString() + " = " + creditFees.ToString());
                }
                // This is written on both paths, so a months value of zero or less still yields an
                // explicit 0 credit.
                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString() ?? "");
                logger.Debug("creditFees = " + creditFees.ToString());
                logger.Debug("VehicleFeeResponse = " + response);
                logger.Debug("EXIT");
        }//setOldStructure - Existing

        /// <summary>
        /// Returns P only when the fleet's commodity class is P and the vehicle type is exactly
        /// "TK". Every other case, a P fleet with another vehicle type included, gets A.
        /// </summary>
        private string getCommadityClasse(FleetBase fleetbase, VehicleBase vehicle)
        {
            if (CommadityClasses.P.Equals(fleetbase.getCommadityClass()) && "TK".Equals(vehicle.getVehicleType()))
            {
                return CommadityClasses.P;
            }
            else
            {
                return CommadityClasses.A;
            }
        }

        /// <summary>
        /// Counts years to the vehicle's fee computation date, as getCreditFees does inline,
        /// without the increment applied there.
        /// </summary>
        public int getOldYrs(VehicleBase vehicle, FleetBase fleet)
        {
                return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
        }

        /// <summary>
        /// Counts years to the fleet's effective date. getNewFees calls this and then adds 1
        /// itself.
        /// </summary>
        public int getyrs(VehicleBase vehicle, FleetBase fleet)
        {
            return getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
        }
    }
}
