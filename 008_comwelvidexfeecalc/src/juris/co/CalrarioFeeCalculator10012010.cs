/*
 * Computes two fee totals for one vehicle in one jurisdiction and writes each step into a
 * VehicleFeeResponse so the result can be checked by hand. getNewFees and getCreditFees run the
 * same pipeline: record the Calrario flags, look up the maximum gross weight and years in service,
 * then build seat fees, an ownership tax and a weight-based fee. Each amount comes from the
 * inherited getFeeRate, and each lookup's key is first written to the response as a concatenation
 * of the same arguments. getNewFees also adds bridge, road and registration fees; getCreditFees
 * does not. Each method scales its subtotal by its own travel percentage and adds the rounded
 * ownership tax.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Calrario fee calculator used from the 10/01/2010 rules onward. It overrides the new-fee and
    /// credit-fee computations of the 07/01/2009 calculator. Every rate it uses is recorded in the
    /// response together with its lookup key and formula, so the result can be checked by hand.
    /// </summary>
    public class CalrarioFeeCalculator10012010 : CalrarioFeeCalculator07012009
    {
        /// <summary>
        /// Shared by every instance and both fee methods; the steps are logged at Debug level only,
        /// while the figures a reader can check are written to the response.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator10012010));

        public CalrarioFeeCalculator10012010()
        {
        }

        /// <summary>
        /// Fills the NEW_* and PERCENTTRAVELNEW entries of the response and ends by storing the
        /// unrounded total in NEW_FEE_BEFORE_ROUND; it returns nothing. Years in service come from
        /// getyrs, which uses the fleet's effective date. The travel share comes from
        /// getPercentTravelNew. Each part that does not apply keeps its default of 0, so it drops
        /// out of the sum.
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

            // The comparison is exact and case-sensitive, so any value other than "Y" is recorded
            // as "N".
            if (vehicle.getCalrarioFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");
            }

            if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
            }

            // Looked up once by weight group number and jurisdiction. Only the two gross-weight
            // branches of the weight-fee step use it, and it is also recorded for the hand check.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);
            // getyrs measures from the model year to the fleet's effective date. getCreditFees
            // measures to the fee computation date instead, so the two totals can be based on
            // different ages.
            int yearsInService = this.getyrs(vehicle, fleet);
            // Every later table lookup and age test uses this bumped value. For example, if
            // getYearsInService returns 4, the vehicle is treated as 5 years in service and falls
            // into the 5 to 9 year ownership-tax band.
            yearsInService += 1;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService);

            // Treated as a whole-number percentage and divided by 100 wherever it is applied. For
            // example, 75 scales a fee by 0.75.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            response.set(HandCalcKeys.PERCENTTRAVELNEW, mileagePercentage.ToString() ?? "");
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            // Stays 0 for every vehicle type except BS, so only BS vehicles carry a seat fee into
            // the total.
            double totalSeatFee = 0;
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Applies at 14 seats or more. The first 14 seats are priced at the rate found for
                // the value 14; any remaining seats are priced at a second rate.
                if (!(vehicle.getSeats() < 14))
                {
                    // This key is the lookup's arguments run together with no separators. A C#
                    // bool is written as "True", so the key ends that way.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) +
                            0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + true);
                    double seat14Fee = this.getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString() ?? "");
                    logger.Debug("seat14Fee = " + seat14Fee);
                    double totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA,
                            seat14Fee + "*" + 14);
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + 14 + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                    // Zero when the vehicle has exactly 14 seats. In that case the second lookup
                    // is skipped, its total stays 0, and no MORE14 entries are written.
                    int moreSeatsCount = vehicle.getSeats() - 14;
                    double mostSeatFeeTotal = 0;
                    if (moreSeatsCount > 0)
                    {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.SF +
                                getVehicleType(vehicle) + 0 + CarrierTypes.ALL +
                                CommadityClasses.A + 0 +
                                vehicle.getFeeComputationDate() + 999999 +
                                vehicle.getMonths() + true);
                        double moreSeatFee = this.getFeeRate(
                                jurisdiction.getJurisdiction(), FeeTypes.SF,
                                getVehicleType(vehicle), 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee.ToString() ?? "");
                        logger.Debug("moreSeatFee = " + moreSeatFee);
                        // Example: 20 seats give 6 extra seats. With a table rate of 2.5 this is
                        // 15, added to 14 times the 14-seat rate.
                        mostSeatFeeTotal = moreSeatFee * moreSeatsCount;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA,
                                moreSeatFee + "*" + moreSeatsCount);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeatsCount);
                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, mostSeatFeeTotal.ToString() ?? "");
                        logger.Debug("totalSeat14Fee = " + mostSeatFeeTotal);
                    }
                    totalSeatFee = totalSeat14Fee + mostSeatFeeTotal;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
                else
                {
                    // Below 14 seats, one rate is looked up by the actual seat count and applied
                    // to every seat. For example, 10 seats at a rate of 3 give 30, and no MORE14
                    // entries are written.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF +
                            getVehicleType(vehicle) + 0 + CarrierTypes.ALL +
                            CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                            vehicle.getSeats() + vehicle.getMonths() + true);
                    double seat14Fee = this.getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.SF, getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString() ?? "");
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();

                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
            }
            // Passed as the last lookup argument. For this lookup it is true only when
            // yearsInService is 10 or more, whereas every other getFeeRate call in this class
            // passes true.
            var logical = false;
            if (yearsInService > 9)
            {
                logical = true;
            }
            // The fee type comes from the inherited getRateFeeType with the "new" selector. The
            // value looked up is years in service, with 12 in the months position rather than the
            // vehicle's months.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, 
                    jurisdiction.getJurisdiction() + this.getRateFeeType(vehicle, fleet, "new") + VehicleTypes.AA + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + yearsInService + 12 + logical);
            double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this
                            .getRateFeeType(vehicle, fleet, "new"),
                    VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yearsInService, 12, logical);
            // Under 10 years the table value is divided by 1000 before use. For example, 15
            // becomes 0.015, which is then multiplied by a price. At 10 years or more the value is
            // kept as found, but the ownership-tax step below replaces it.
            if (yearsInService < 10)
            {
                feeRate = feeRate / 1000;
            }
            response.set(HandCalcKeys.NEW_RATE_FEE, feeRate.ToString() ?? "");
            logger.Debug(string.Concat("rateFee = ", feeRate));
            logger.Debug(string.Concat("vehicle factory price = ", vehicle
                                                                           .getFactoryPrice()));

            // The vehicle's factory price is used in full unless the next test cuts it to three
            // quarters.
            double factoryPriceRate = 0;
            factoryPriceRate = vehicle.getFactoryPrice();
            // Unlike the weight-fee test further down, this test does not exclude BS vehicles.
            // Example: unladen weight 12000, trailer flag "N" and price 20000 give 15000.
            if (vehicle.getUnladenWeight() <= 10000
                    || vehicle.getCalrarioTrailerFlag().Equals("N") && !(vehicle.getUnladenWeight() > 16000))
            {
                factoryPriceRate = (3.0 / 4.0) * factoryPriceRate;
            }

            double ownerShipTaxFee = 0;
            double semiFinalOwnerShipTaxFee = 0;
            // For this carrier type no ownership-tax entries are written and
            // semiFinalOwnerShipTaxFee stays 0, so the total gets no tax part.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            } else {
                // In the 5 to 9 year band the tax is rate times price, prorated by months over 12.
                // A minimum applies when rate times price comes to less than 10.
                if ((yearsInService > 4) && (yearsInService < 10))
                {
                    // Example: a rate of 0.015 and a price of 15000 give 225, so the price formula
                    // is used. With 6 months that is 0.015*15000*6/12 = 112.5. A price of 500
                    // gives 7.5, so the minimum branch applies.
                    if (((feeRate*factoryPriceRate) < 10 ))
                    {
                        // In this branch the rate is replaced by the flat amount 10 and the price
                        // is dropped. The earlier NEW_RATE_FEE entry is overwritten, so the
                        // response shows 10. With 6 months the tax is 10*6/12 = 5.
                        feeRate = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE, feeRate.ToString() ?? "");
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() +
                                                        "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + factoryPriceRate +
                                                         "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * factoryPriceRate * vehicle.getMonths()) / 12;
                    }
                }
                else
                {
                    // At 10 years or more a fixed 3 replaces the table value and the price is not
                    // used. With 12 months the tax is 3, with 6 months 1.5. NEW_RATE_FEE is not
                    // updated here and keeps the looked-up value.
                    if (yearsInService > 9)
                    {
                        feeRate = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                                "(" + feeRate.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        // Reached only for 4 years or less. It uses the same price formula as the
                        // 5 to 9 year band but has no minimum of 10.
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + factoryPriceRate +
                                                        "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * factoryPriceRate * vehicle.getMonths()) / 12;
                    }
                }
                // Shown with two decimals. The semi-final formula below quotes this string, but
                // the multiplication uses the unformatted double.
                var ownerShipTaxFeeString = String.Format("{0:0.00}", ownerShipTaxFee);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, ownerShipTaxFeeString ?? "");
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);


                // Example: a tax of 112.5 at 80 percent travel gives 90. That value is stored
                // unrounded, then passed through the inherited roundFee; the rounded value is what
                // enters the total.
                semiFinalOwnerShipTaxFee = ownerShipTaxFee * (mileagePercentage / 100);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA,
                        "(" + mileagePercentage + "/" + 100 + ")*" + ownerShipTaxFeeString);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString() ?? "");
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString() ?? "");
            }
            // Both start at 0. ageFee stays 0 for BS vehicles. feeRateFee is always set by one of
            // the three branches below.
            double ageFee = 0;
            double feeRateFee = 0;
            // Light vehicles (unladen weight at most 10000) and non-BS vehicles with the trailer
            // flag "N" and unladen weight at most 16000 use the unladen-weight table. Other non-BS
            // vehicles without the Calrario flag use the gross-weight table. BS vehicles and
            // everything else fall to the last branch.
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))) {
                // Priced by unladen weight. This branch writes NEW_FEE_RATE_KEY and NEW_FEE_RATE,
                // while the other two branches write the NEW_VEHICLE_WEIGHT_FEE entries, so a
                // reader of the response must check both pairs.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                feeRateFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF,
                        getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRateFee.ToString() ?? "");
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Priced by the maximum gross weight found at the start, under fee type GF with
                // carrier ALL.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.GF
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A
                        + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                        + vehicle.getMonths() + true);
                feeRateFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF,
                        getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRateFee.ToString() ?? "");
                logger.Debug("feeRate = " + feeRateFee);
            }
            else
            {
                // The fee type comes from the inherited getWeightFeeType. The carrier part is "P"
                // only for a PRIVATE fleet with a vehicle type other than BS; BS vehicles always
                // use ALL. The key and the lookup below compute this choice separately and must be
                // kept in step.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + this
                                .getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                feeRateFee = this.getFeeRate(jurisdiction.getJurisdiction(), this
                                .getWeightFeeType(fleet, vehicle),
                        getVehicleType(vehicle), 0,
                            CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                            !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL, CommadityClasses.A,
                        0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                        vehicle.getMonths(), true);
                // Only the displayed rate is cut to two decimals. The total below uses the
                // unformatted feeRateFee.
                var feeRateFeeString = String.Format("{0:0.00}", feeRateFee);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRateFeeString ?? "");
                logger.Debug("feeRate = " + feeRateFee);
            }

            // These default to 0, so any fee skipped below for BS vehicles or for the
            // RENAL_LESS_45DAYS carrier type adds nothing to the sum.
            double bridgeFee = 0;
            double roadFee = 0;
            double addRegFee = 0;
            double bridgeRegFee = 0;

            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // agefee is not calculated if the vehicle type is BS
                logger.Debug("age fee is not calculated");
            }
            else
            {

                // Looked up by the bumped years in service with the vehicle's months, always under
                // vehicle type AA.
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.AF +
                        VehicleTypes.AA + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + yearsInService +
                        vehicle.getMonths() + true);
                ageFee = this.getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        yearsInService, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
                logger.Debug("ageFee = " + ageFee);
            }

            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                logger.Debug("reg fee is not calculated");
            }
            else
            {
                // Looked up by unladen weight with the fixed vehicle type "TT" for every vehicle
                // type except BS. It shares fee type RF with the road fee below, which uses
                // getVehicleType instead.
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.RF + "TT" + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                addRegFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, "TT", 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle
                                .getMonths(), true);
                var addRegFeeString = String.Format("{0:0.00}", addRegFee);

                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE, addRegFeeString ?? "");
                logger.Debug("AddRegFee = " + addRegFee);
            }

            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                logger.Debug("road bridge reg fee is not calculated");
            }
            else
            {
                // Uses fee type BF with vehicle type "TT". The bridge fee below uses the same fee
                // type with "BR" or "AA", so the two are separate rows of the same table.
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.BF + "TT" + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                bridgeRegFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF,
                        "TT", 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                        vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE, bridgeRegFee.ToString() ?? "");

                logger.Debug("BridgeRegFee = " + bridgeRegFee);
            }

            // This test depends only on the fleet's carrier type, not on the vehicle type, so a BS
            // vehicle still gets the bridge and road fees unless its fleet has this carrier type.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                // The vehicle-type part is "BR" for BS vehicles and "AA" for all others, chosen
                // the same way in the key and in the lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.BF +
                        (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate()
                        + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                bridgeFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF,
                        VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                        vehicle.getMonths(), true);
                var bridgeFeeString = String.Format("{0:0.00}", bridgeFee);
                response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, bridgeFeeString ?? "");
                logger.Debug("BridgeFee = " + bridgeFee);

                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.RF +
                        getVehicleType(vehicle) + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                roadFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                        vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee.ToString() ?? "");
                logger.Debug("RoadFee = " + roadFee);
            }

            // Only the ownership tax is added after scaling, because it was already scaled by the
            // travel percentage. Example: parts summing to 500 at 80 percent with a rounded tax of
            // 90 give 500*0.8+90 = 490. The total is not rounded here.
            double newFees = (feeRateFee + ageFee + totalSeatFee + bridgeFee
                    + roadFee + addRegFee + bridgeRegFee)
                    * (mileagePercentage / 100)
                    + semiFinalOwnerShipTaxFee;
            logger.Debug("NewFees = " + "((" + feeRateFee + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + addRegFee + "+" + bridgeRegFee + ")*" + mileagePercentage + "/100)+" + semiFinalOwnerShipTaxFee + " = " + newFees);
            // This stores the travel factor as a fraction, for example 0.8. The Debug line above
            // writes the percentage and "/100" instead.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRateFee + "+" + ageFee +
                                                   "+" + totalSeatFee + "+" + bridgeFee + "+"
                                                   + roadFee + "+" + addRegFee + "+"
                                                   + bridgeRegFee + ")*" + (mileagePercentage / 100) +
                                                   "+" + semiFinalOwnerShipTaxFee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees);

            logger.Debug("VehicleFeeResponse = " + response);

            logger.Debug("EXIT");

        }

        /// <summary>
        /// Every type other than BS maps to AA, so any other vehicle type shares AA's rows in the
        /// seat, weight and road lookups.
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
        }

        /// <summary>
        /// The credit counterpart of getNewFees. It fills OLD_* and CREDIT_* entries, uses
        /// getPercentTravelOld, and ages the vehicle to its fee computation date. Its total
        /// includes only the weight-based, age and seat fees plus the ownership tax; bridge, road
        /// and registration fees are not computed.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);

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

            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maximumGrossWeight));
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

            // This is the same calculation as getOldYrs, and it is then bumped by one exactly as
            // in getNewFees.
            int yearsInService = this.getYearsInService(
                    vehicle.getModelYear(), vehicle
                            .getFeeComputationDateAsDate());
            yearsInService += 1;
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, System.Convert.ToString(yearsInService));
            logger.Debug("YearsInService :: " + yearsInService);

            // The old travel percentage, also recorded as OLD_VEHICLE_PERCENT_TRAVEL near the end.
            double mileagePercentage = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.PERCENTTRAVELOLD, mileagePercentage.ToString() ?? "");
            logger.Debug("After rounding Mileage Percentage = "
                    + mileagePercentage);
            double totalSeatFee = 0;
            // The seat-fee steps match getNewFees and write the OLD_ keys instead: 14 seats at one
            // rate plus any extra seats at a second rate, or the actual seat count priced at one
            // rate.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                if (!(vehicle.getSeats() < 14))
                {
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF +
                            getVehicleType(vehicle) + 0 + CarrierTypes.ALL +
                            CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                            14 + vehicle.getMonths() + true);
                    double seat14Fee = this.getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            14, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee.ToString() ?? "");
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA,
                            seat14Fee + "*" + 14);
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + 14 + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                    int moreSeatCount = vehicle.getSeats() - 14;
                    double moreSeatFeeTotal = 0;
                    if (moreSeatCount > 0)
                    {
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.SF +
                                getVehicleType(vehicle) + 0 + CarrierTypes.ALL +
                                CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                                999999 + vehicle.getMonths() + true);
                        double moreSeatFee = this.getFeeRate(
                                jurisdiction.getJurisdiction(), FeeTypes.SF,
                                getVehicleType(vehicle), 0, CarrierTypes.ALL,
                                CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeatFee.ToString() ?? "");
                        logger.Debug("moreSeatFee = " + moreSeatFee);
                        moreSeatFeeTotal = moreSeatFee * moreSeatCount;
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA,
                                moreSeatFee + "*" + moreSeatCount);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeatCount);
                        response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, moreSeatFeeTotal.ToString() ?? "");
                        logger.Debug("totalSeat14Fee = " + moreSeatFeeTotal);
                    }
                    totalSeatFee = totalSeat14Fee + moreSeatFeeTotal;
                    response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
                else
                {
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF +
                            getVehicleType(vehicle) + 0 + CarrierTypes.ALL +
                            CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                            vehicle.getSeats() + vehicle.getMonths() + true);
                    double seat14Fee = this.getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            vehicle.getSeats(), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee.ToString() ?? "");
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA,
                            seat14Fee + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
            }
            var logical = false;
            if (yearsInService > 9)
            {
                logical = true;
            }
            response.set(HandCalcKeys.OLD_RATE_FEE_KEY,
                    jurisdiction.getJurisdiction() + this.getRateFeeType(vehicle, fleet, "old") +
                    VehicleTypes.AA + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + yearsInService + 12 + logical);
            // Same fee-type lookup as in getNewFees, but getRateFeeType is given the "old"
            // selector. The division by 1000 under 10 years follows.
            double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this
                            .getRateFeeType(vehicle, fleet, "old"),
                    VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yearsInService, 12, logical);
            if (yearsInService < 10)
            {
                feeRate = feeRate / 1000;
            }
            response.set(HandCalcKeys.OLD_RATE_FEE, feeRate.ToString() ?? "");
            logger.Debug("feeRate = " + feeRate);
            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());

            var factoryPriceRate = 0.0;
            factoryPriceRate = vehicle.getFactoryPrice();
            // Same three-quarter price rule as in getNewFees, so both totals start from the same
            // adjusted price.
            if (vehicle.getUnladenWeight() <= 10000
                    || vehicle.getCalrarioTrailerFlag().Equals("N") && !(vehicle.getUnladenWeight() > 16000))
            {
                factoryPriceRate = (3.0 / 4.0) * factoryPriceRate;
            }
            var ownerShipTaxFee = 0.0;
            var semiFinalOwnerShipTaxFee = 0.0;
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            } else {
                // The bands and the minimum are the same as in getNewFees. Example: 0.02 times 400
                // is 8, under 10, so with 12 months the tax is 10*12/12 = 10.
                if ((yearsInService > 4) && (yearsInService < 10))
                {
                    if (((feeRate*factoryPriceRate) < 10))
                    {
                        feeRate = 10;
                        response.set(HandCalcKeys.OLD_RATE_FEE, feeRate.ToString() ?? "");
                        logger.Debug("feeRate = " + feeRate);
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() +
                                                                 "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + factoryPriceRate +
                                                                 "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * factoryPriceRate * vehicle.getMonths()) / 12;
                    }
                }
                else
                {
                    if (yearsInService > 9)
                    {
                        feeRate = 3;
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                "(" + feeRate.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + factoryPriceRate +
                                                                 "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = feeRate*factoryPriceRate*vehicle.getMonths()/12;
                    }
                }
                // Unlike getNewFees, the tax is stored unformatted, and the semi-final formula
                // below quotes the unformatted value.
                response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownerShipTaxFee.ToString() ?? "");
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);
                semiFinalOwnerShipTaxFee = ownerShipTaxFee * (mileagePercentage / 100);

                response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA,
                        (mileagePercentage / 100) + "*" + ownerShipTaxFee);
                logger.Debug("semiFinalOwnerShipTaxFee = " + (mileagePercentage / 100) + "*" + ownerShipTaxFee);
                response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString() ?? "");
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);
                // The rounded value replaces the unrounded one before it is added to the credit
                // total.
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString() ?? "");
            }
            double ageFee = 0;
            double feeRateFee = 0;
            // Same three-way branch as getNewFees, with the same table choice and the same "P"
            // carrier rule in the last branch.
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                response.set(HandCalcKeys.OLD_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.UF
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                feeRateFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF,
                        getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_FEE_RATE, feeRateFee.ToString() ?? "");
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.GF +
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL +
                        CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumGrossWeight + vehicle.getMonths() + true);
                feeRateFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF,
                        getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRateFee.ToString() ?? "");
                logger.Debug("feeRate = " + feeRateFee);
            }
            else
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + this
                                .getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                feeRateFee = this.getFeeRate(jurisdiction.getJurisdiction(), this
                                .getWeightFeeType(fleet, vehicle),
                        getVehicleType(vehicle), 0,
                            CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                            !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumGrossWeight,
                        vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRateFee.ToString() ?? "");
                logger.Debug("feeRate = " + feeRateFee);
            }

            // BS vehicles get no age fee, so their credit consists of seat fees, the weight-based
            // fee and the ownership tax.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // agefee is not calculated if the vehicle type is BS
                logger.Debug("age fee is not calculated");
            }
            else
            {
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.AF +
                        VehicleTypes.AA + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + yearsInService +
                        vehicle.getMonths() + true);
                ageFee = this.getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        yearsInService, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
                logger.Debug("ageFee = " + ageFee);
            }
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");

            // Despite its name, this variable holds the credit total. Example: parts summing to
            // 300 at 60 percent with a rounded tax of 10 give 300*60/100+10 = 190, stored
            // unrounded as CREDIT_FEE_BEFORE_ROUND.
            double newFees = (feeRateFee + ageFee + totalSeatFee)
                    * mileagePercentage / 100
                    + semiFinalOwnerShipTaxFee;
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRateFee + "+" + ageFee +
                                                   "+" + totalSeatFee + ")*" + (mileagePercentage / 100) +
                                                   "+" + semiFinalOwnerShipTaxFee);
            logger.Debug("CreditFees = " + "((" + feeRateFee + "+" + ageFee + "+" + totalSeatFee + ")*" + mileagePercentage + "/100)+" + semiFinalOwnerShipTaxFee + " = " + newFees);
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("creditFees = " + newFees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Returns P only when the fleet's class is P and the vehicle type is exactly "TK"; every
        /// other case gets A.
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
        /// Ages the vehicle to its fee computation date; the fleet argument is not read.
        /// </summary>
        public int getOldYrs(VehicleBase vehicle, FleetBase fleet)
        {
            return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
        }

        /// <summary>
        /// Ages the vehicle to the fleet's effective date. getNewFees calls this and adds one to
        /// the result.
        /// </summary>
        public int getyrs(VehicleBase vehicle, FleetBase fleet)
        {
            return getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
        }
    }
}
