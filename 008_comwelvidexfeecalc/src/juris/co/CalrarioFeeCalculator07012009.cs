/*
 * Computes one jurisdiction's vehicle fees in two passes that follow the same steps: getNewFees
 * fills the NEW_ entries of a VehicleFeeResponse, and getCreditFees fills the OLD_ and CREDIT_
 * entries. Each pass records the vehicle's flags, gross weight, years in service and travel
 * percentage. It then looks up, through getFeeRate, a seat fee for BS vehicles, an ownership-tax
 * rate, a weight or unladen fee plus an age fee, and, in the new pass only, bridge and road fees.
 * Before each lookup it stores a ..._KEY entry built from the same arguments, so the response
 * shows which table row was read. The fees are scaled by the travel percentage and added to a
 * rounded ownership tax. The two passes share nothing but the static logger and write only to the
 * response passed in.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Overrides the two fee passes of CalrarioFeeCalculator01012006 and uses the helpers
    /// getFeeRate, getYearsInService, getRateFeeType, getWeightFeeType and roundFee, none of which
    /// this class redefines.
    /// </summary>
    public class CalrarioFeeCalculator07012009: CalrarioFeeCalculator01012006
    {
        /// <summary>
        /// One logger shared by all instances; both passes log each intermediate value at Debug
        /// level, so the log follows the response entries step by step.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof (CalrarioFeeCalculator07012009));

        /// <summary>
        /// Builds the new-fee total step by step, writing each intermediate value to response as
        /// soon as it is known. Later steps read locals, not the response, so yrs, maxGrossWeight
        /// and percentTravel must be set before the lookups that use them. The query argument is
        /// only logged.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("Query = " + query);
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);
            logger.Debug("Test Log");
            // Any flag value other than exactly "Y" is recorded as "N"; the comparison is
            // case-sensitive.
            if (vehicle.getCalrarioFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");
            }

            // The trailer flag is read again further down, where only the exact value "N" lowers
            // the price factor and can select the unladen-fee branch.
            if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
            }

            // Gross weight comes from the weight-group table for the vehicle's group number in
            // this jurisdiction. It is the lookup value for the GF and weight-fee branches below,
            // not for the unladen branch.
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString());
            // Years are counted against the fleet's effective date (see getyrs) and then raised by
            // one. Every later age test uses the raised value, so a count of 9 from
            // getYearsInService becomes 10 and falls in the over-9 band.
            int yrs = getyrs(vehicle, fleet);
            yrs++;

            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrs.ToString());

            logger.Debug("YearsInService :: " + yrs.ToString());

            // Every use divides this value by 100, so 80 scales a fee by 0.8. It is stored under
            // two keys.
            double percentTravel = jurisdiction.getPercentTravelNew();
            
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
            response.set(HandCalcKeys.PERCENTTRAVELNEW, percentTravel.ToString());
            
            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

            // Stays 0 for every vehicle type other than BS, so only BS vehicles add a seat fee to
            // the total.
            double seatFee = 0;

            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // At 14 seats or more the charge splits in two. The first 14 seats use the rate
                // looked up at seat count 14, and each seat beyond that uses the rate looked up at
                // 999999. For 20 seats this gives 14 × rate14 + 6 × rateMore.
                if (vehicle.getSeats() >= 14)
                {
                    // The key joins, with no separators, the same values passed to getFeeRate and
                    // in the same order; the trailing bool turns into the text "True".
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                                                                  getVehicleType(vehicle) + 0.ToString() +
                                                                  CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                                  vehicle.getFeeComputationDate() + 14.ToString() +
                                                                  vehicle.getMonths() + true.ToString());
                    var seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString());
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());
                    var totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*14");
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*14 = " +
                                          totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString());
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());
                    // moreSeat is 0 at exactly 14 seats. In that case no second lookup is made and
                    // totalMoreSeat14Fee stays 0.
                    var moreSeat = vehicle.getSeats() - 14;

                    double totalMoreSeat14Fee = 0;

                    if (moreSeat > 0)
                    {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                                                                           getVehicleType(vehicle) + 0.ToString() +
                                                                           CarrierTypes.ALL +
                                                                           CommadityClasses.A + 0.ToString() +
                                                                           vehicle.getFeeComputationDate() +
                                                                           999999.ToString() +
                                                                           vehicle.getMonths() + true.ToString());

                        // The rate for the extra seats is read with 999999 in the seat position
                        // and then multiplied by the number of extra seats.
                        var moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999,
                            vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee.ToString());
                        logger.Debug("moreSeatFee = " + moreSeatFee.ToString());
                        totalMoreSeat14Fee = moreSeatFee * moreSeat;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA,
                            moreSeatFee.ToString() + "*" + moreSeat);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee.ToString() + "*" +
                                              moreSeat);
                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee.ToString());
                        logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee.ToString());
                    }
                   // With 16 seats, rate14 of 2 and rateMore of 1.5, the seat fee is 2 × 14 + 1.5
                   // × 2 = 31.
                   seatFee = totalSeat14Fee + totalMoreSeat14Fee;

                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, seatFee.ToString());
                    logger.Debug("total Seat Fee = " + seatFee.ToString());
                }
                else
                {
                    // Under 14 seats the rate is looked up at the actual seat count and multiplied
                    // by that count, so 10 seats at a rate of 3 gives 30. A seat count of 0 gives
                    // 0 whatever the rate.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                                                                  getVehicleType(vehicle) + 0.ToString() +
                                                                  CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                                  vehicle.getFeeComputationDate() + vehicle.getSeats() +
                                                                  vehicle.getMonths() + true.ToString());
                    var seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(),
                        vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString());
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());
                    var totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA,
                        seat14Fee.ToString() + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" +
                                          vehicle.getSeats() + " = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString());
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());
                    seatFee = totalSeat14Fee;

                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, seatFee.ToString());
                    logger.Debug("total Seat Fee = " + seatFee.ToString());
                }
            }

            // number is true only when yrs is 10 or more. It is passed as getFeeRate's last
            // argument for the rate lookup alone (every other lookup passes true) and appears in
            // the key as "True" or "False".
            var number = false;
            if (yrs > 9)
            {
                number = true;
            }

            // The fee type comes from getRateFeeType with "new". The lookup value is yrs, and the
            // months argument is fixed at 12, unlike the other lookups, which pass the vehicle's
            // months.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() +
                                                        getRateFeeType(vehicle, fleet, "new") + VehicleTypes.AA +
                                                        0.ToString() + CarrierTypes.ALL + CommadityClasses.A +
                                                        0.ToString() + vehicle.getFeeComputationDate() + yrs +
                                                        12.ToString() + number);
            var feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), yrs, 12, number);
            // Under 10 years the looked-up rate is divided by 1000 before it is applied to a
            // price, so 25 becomes 0.025. From 10 years on the value is kept, but the over-9 band
            // below replaces it with 3 unless the carrier type skips the ownership tax.
            if (yrs < 10)
                feeRate = feeRate / 1000;
            response.set(HandCalcKeys.NEW_RATE_FEE, feeRate.ToString());
            logger.Debug("rateFee = " + feeRate.ToString());
            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice().ToString());
            // priceFactor starts at the factory price. It is cut to 75% when the unladen weight is
            // at most 10000, or when the trailer flag is exactly "N" and the weight is at most
            // 16000. At 12000 unladen, a price of 20000 becomes 15000 with flag "N" and stays
            // 20000 with flag "Y".
            double priceFactor = 0;
            priceFactor = vehicle.getFactoryPrice();
            if ((vehicle.getUnladenWeight() <= 10000) ||
                (vehicle.getCalrarioTrailerFlag().Equals("N") && !(vehicle.getUnladenWeight() > 16000)))
            {
                priceFactor = priceFactor * 0.75;
            }
            // Both values stay 0 for RENAL_LESS_45DAYS carriers, so that carrier type adds no
            // ownership tax to the total.
            double ownerShipTaxFee = 0;
           
            double semiFinalOwnerShipTaxFee = 0;

            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // There are three age bands. From 5 to 9 years a minimum applies; from 10 years a
                // flat rate of 3 is used with no price; at 4 years or fewer the tax is rate times
                // price. Each result is prorated by months divided by 12.
                if (yrs > 4 && yrs < 10)
                {
                    // When the priced rate is under 10, the rate is replaced by 10 and the price
                    // is dropped. For example, 0.0004 × 15000 = 6, which is under 10, so with 6
                    // months the tax is 10 × 6 / 12 = 5. The stored rate entry is overwritten with
                    // 10.
                    if ((feeRate*priceFactor) < 10)
                    {
                        feeRate = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE, feeRate.ToString());
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate +
                                                                                 "*" + vehicle.getMonths() + "/" +
                                                                                 12.ToString() + ")");
                        ownerShipTaxFee = (feeRate*vehicle.getMonths())/12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate +
                                                                                 "*" + priceFactor + "*" +
                                                                                 vehicle.getMonths() + "/" +
                                                                                 12.ToString() + ")");
                        // Example: rate 0.025, priceFactor 15000 and 12 months give 0.025 × 15000
                        // × 12 / 12 = 375.
                        ownerShipTaxFee =
                            (feeRate*priceFactor*vehicle.getMonths())/12;
                    }
                }
                else
                {
                    if (yrs > 9)
                    {
                        // From 10 years on the tax is a flat 3 per year prorated by months; the
                        // looked-up rate and the price are ignored. Six months gives 1.5.
                        feeRate = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate +
                                                                                 "*" + vehicle.getMonths() + "/" +
                                                                                 12.ToString() + ")");
                        ownerShipTaxFee = (feeRate*vehicle.getMonths())/12;
                    }
                    else
                    {
                        // Up to 4 years there is no minimum, so a low price can give a tax well
                        // under 10.
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate +
                                                                                 "*" + priceFactor + "*" +
                                                                                 vehicle.getMonths() + "/" +
                                                                                 12.ToString() + ")");
                        ownerShipTaxFee =
                            (feeRate*priceFactor*vehicle.getMonths())/12;
                    }
                }
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, ownerShipTaxFee.ToString());
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee.ToString());

                // The tax is scaled by the travel share, so 375 at 80 percent gives 300, and is
                // then passed through roundFee. The rounded value, not the unrounded one, is what
                // enters the total.
                semiFinalOwnerShipTaxFee = ownerShipTaxFee * (percentTravel/100);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + percentTravel +
                                                                                     "/100)*" +
                                                                                     ownerShipTaxFee);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString());
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee.ToString());
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString());
            }

            // feeRateNew holds whichever weight-based fee the branch below selects. ageFee is set
            // only in the first branch and otherwise adds 0.
            double ageFee = 0;
            double feeRateNew = 0;
            // The first branch covers non-BS vehicles with an unladen weight up to 10000, or up to
            // 16000 when the trailer flag is exactly "N". A BS vehicle can match neither this
            // branch nor the next, so every BS vehicle takes the last one. A non-BS vehicle at
            // 14000 with trailer flag "Y" falls through to the second or third branch.
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) ||
                (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 &&
                 !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                // Unladen fee (UF), looked up by unladen weight and the vehicle's months.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                                                            FeeTypes.UF +
                                                            getVehicleType(vehicle) +
                                                            0.ToString() + CarrierTypes.ALL +
                                                            CommadityClasses.A +
                                                            0.ToString() +
                                                            vehicle.getFeeComputationDate() +
                                                            vehicle.getUnladenWeight() +
                                                            vehicle.getMonths() + true.ToString());
                feeRateNew = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRateNew.ToString());

                // The age fee (AF) uses the AA vehicle type for every vehicle and yrs as the
                // lookup value.
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF +
                                                                   VehicleTypes.AA + 0.ToString() +
                                                                   CarrierTypes.ALL +
                                                                   CommadityClasses.A + 0.ToString() +
                                                                   vehicle.getFeeComputationDate() + yrs +
                                                                   vehicle.getMonths() + true.ToString());
                ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString());
                logger.Debug("ageFee = " + ageFee.ToString());
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Reached by non-BS vehicles outside the first branch whose first flag is exactly
                // "N". It reads a GF fee keyed by maximum gross weight.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                                      FeeTypes.GF + getVehicleType(vehicle) +
                                                                      0.ToString() + CarrierTypes.ALL +
                                                                      CommadityClasses.A + 0.ToString() +
                                                                      vehicle.getFeeComputationDate() + maxGrossWeight +
                                                                      vehicle.getMonths() + true.ToString());
                feeRateNew = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRateNew.ToString());
                logger.Debug("feeRate = " + feeRateNew.ToString());
            }
            else
            {
                // Covers the remaining vehicles, including every BS vehicle. The fee type comes
                // from getWeightFeeType. The carrier position is "P" for a PRIVATE fleet with a
                // non-BS vehicle and ALL otherwise, and the key repeats the same conditional so it
                // matches the lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                                      getWeightFeeType(fleet, vehicle) +
                                                                      getVehicleType(vehicle) +
                                                                      0.ToString() +
                                                                      (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                                                                       !VehicleTypes.BS.Equals(vehicle.getVehicleType())
                                                                          ? "P"
                                                                          : CarrierTypes.ALL) +
                                                                      CommadityClasses.A + 0.ToString() +
                                                                      vehicle.getFeeComputationDate() + maxGrossWeight +
                                                                      vehicle.getMonths() + true.ToString());
                feeRateNew = getFeeRate(jurisdiction.getJurisdiction(),
                    getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0,
                    CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                    !VehicleTypes.BS.Equals(vehicle.getVehicleType())
                        ? "P"
                        : CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(),
                    true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRateNew.ToString());
                logger.Debug("feeRate = " + feeRateNew.ToString());
            }


            // Both fees stay 0 for RENAL_LESS_45DAYS carriers.
            double unladenFee = 0;

            double adjustedUnladenFee = 0;

            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                // Bridge fee (BF), looked up by unladen weight. The vehicle type is the literal
                // "BR" for BS vehicles and "AA" otherwise, instead of the code getVehicleType
                // returns.
                response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF +
                                                                      (VehicleTypes.BS.Equals(vehicle.getVehicleType())
                                                                          ? "BR"
                                                                          : "AA") + 0.ToString() + CarrierTypes.ALL +
                                                                      CommadityClasses.A + 0.ToString() +
                                                                      vehicle.getFeeComputationDate() +
                                                                      vehicle.getUnladenWeight() + vehicle.getMonths() +
                                                                      true.ToString());
                unladenFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF,
                    VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, unladenFee.ToString());
                logger.Debug("BridgeFee = " + unladenFee.ToString());
                // Road fee (RF), looked up by unladen weight with the usual BS or AA type from
                // getVehicleType.
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF +
                                                                    getVehicleType(vehicle) + 0.ToString() +
                                                                    CarrierTypes.ALL + CommadityClasses.A +
                                                                    0.ToString() + vehicle.getFeeComputationDate() +
                                                                    vehicle.getUnladenWeight() + vehicle.getMonths() +
                                                                    true.ToString());
                adjustedUnladenFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    vehicle.getUnladenWeight(), vehicle.getMonths(), true);
              response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, adjustedUnladenFee.ToString());
                logger.Debug("RoadFee = " + adjustedUnladenFee.ToString());
            }


            // Every fee except the ownership tax is scaled by the travel share here. The tax was
            // already scaled and rounded above, so it is added unchanged. For example, 100 + 20 +
            // 0 + 10 + 30 = 160 at 80 percent gives 128, and a tax of 300 brings the total to 428.
            double newFees = ((feeRateNew + ageFee + seatFee + unladenFee + adjustedUnladenFee)*(percentTravel/100)) +
                             semiFinalOwnerShipTaxFee;
            logger.Debug("NewFees = ((" + feeRateNew + "+" + ageFee + "+" + seatFee + unladenFee +
                                  adjustedUnladenFee + ")*" +
                                  percentTravel + "/100)+" + semiFinalOwnerShipTaxFee + " = " + newFees);
            // The formula string shows the share as a fraction such as 0.8, while the debug line
            // above shows the raw percent.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRateNew + "+" + ageFee + "+" + seatFee + "+" +
                                                        unladenFee + "+" +
                                                        adjustedUnladenFee + ")*" + (percentTravel/100) +
                                                        "+" + semiFinalOwnerShipTaxFee);
            // The total is stored unrounded; this method does no rounding of it.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees.ToString());
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Reduces any vehicle type to BS or AA, so every lookup that uses it sees only those two
        /// codes; "TK", for example, maps to AA.
        /// </summary>
        string getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            return VehicleTypes.AA;
        }

        /// <summary>
        /// Repeats the new-fee steps with OLD_ keys and the old travel percentage, with three
        /// differences. It counts years from the model year to the vehicle's fee computation date
        /// rather than the fleet's effective date, it passes "old" to getRateFeeType, and it leaves
        /// out bridge and road fees.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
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

            // System.Convert.ToString on an int gives the same text as the ToString calls used
            // elsewhere.
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maxGrossWeight));
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString());
            // Years are computed inline from the model year and the fee computation date, the same
            // value getOldYrs returns, then raised by one as in the new pass.
            int yrs = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());

            yrs++;
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, System.Convert.ToString(yrs));
            logger.Debug("YearsInService :: " + yrs.ToString());

            // The old travel percentage is used both for the ownership-tax share and for the
            // credit total.
            double percentTravel = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.PERCENTTRAVELOLD, percentTravel.ToString());
            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
            double seatFee = 0;

            // Seat fee for BS vehicles, with the same 14-seat split and 999999 extra-seat lookup
            // as the new pass, stored under OLD_ keys.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                if (vehicle.getSeats() >= 14)
                {
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                                                                  getVehicleType(vehicle) + 0.ToString() +
                                                                  CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                                  vehicle.getFeeComputationDate() + 14.ToString() +
                                                                  vehicle.getMonths() + true.ToString());
                    var seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee.ToString());
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());
                    var totalSeat14Fee = seat14Fee*14;
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*14");
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*14 = " +
                                          totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString());
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());
                    var moreSeat = vehicle.getSeats() - 14;

                    double totalMoreSeat14Fee = 0;

                    // Skipped at exactly 14 seats, leaving the extra-seat total at 0.
                    if (moreSeat > 0)
                    {
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                                                                           getVehicleType(vehicle) + 0.ToString() +
                                                                           CarrierTypes.ALL + CommadityClasses.A +
                                                                           0.ToString() +
                                                                           vehicle.getFeeComputationDate() +
                                                                           999999.ToString() +
                                                                           vehicle.getMonths() + true.ToString());
                        var moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF,
                            getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999,
                            vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeatFee.ToString());
                        logger.Debug("moreSeatFee = " + moreSeatFee.ToString());
                        totalMoreSeat14Fee = moreSeatFee*moreSeat;
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA,
                            moreSeatFee.ToString() + "*" + moreSeat);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee.ToString() + "*" +
                                              moreSeat);
                        response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee.ToString());
                        logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee.ToString());
                    }
                    seatFee = totalSeat14Fee + totalMoreSeat14Fee;
                    response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, seatFee.ToString());
                    logger.Debug("total Seat Fee = " + seatFee.ToString());
                }
                else
                {
                    // Under 14 seats the rate at the actual seat count is multiplied by that
                    // count.
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                                                                  getVehicleType(vehicle) + 0.ToString() +
                                                                  CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                                  vehicle.getFeeComputationDate() + vehicle.getSeats() +
                                                                  vehicle.getMonths() + true.ToString());
                    var seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(),
                        vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee.ToString());
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());
                    var totalSeat14Fee = seat14Fee*vehicle.getSeats();
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA,
                        seat14Fee.ToString() + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" +
                                          vehicle.getSeats() + " = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString());
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());
                    seatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, seatFee.ToString());
                    logger.Debug("total Seat Fee = " + seatFee.ToString());
                }
            }
            // Same age flag for the rate lookup: true only at 10 years or more.
            bool number = false;
            if (yrs > 9)
            {
                number = true;
            }

            response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() +
                                                        getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA +
                                                        0.ToString() + CarrierTypes.ALL + CommadityClasses.A +
                                                        0.ToString() + vehicle.getFeeComputationDate() + yrs +
                                                        12.ToString() + number);
            // Rate lookup with "old" passed to getRateFeeType; the division by 1000 below applies
            // only under 10 years.
            var feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), yrs, 12, number);
            if (yrs < 10)
                feeRate = feeRate/1000;
            response.set(HandCalcKeys.OLD_RATE_FEE, feeRate.ToString());
            logger.Debug("feeRate = " + feeRate.ToString());
            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice().ToString());
            // Same 75% price cut as the new pass: unladen weight at most 10000, or at most 16000
            // with trailer flag exactly "N".
            double priceFactor = 0;
            priceFactor = vehicle.getFactoryPrice();
            if ((vehicle.getUnladenWeight() <= 10000) ||
                (vehicle.getCalrarioTrailerFlag().Equals("N") && !(vehicle.getUnladenWeight() > 16000)))
            {
                priceFactor = priceFactor*0.75;
            }
            double ownerShipTaxFee = 0;
            double semiFinalOwnerShipTaxFee = 0;

            // No ownership tax is computed for RENAL_LESS_45DAYS carriers, so both values stay 0.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // Same three age bands as the new pass: a minimum of 10 from 5 to 9 years, a flat
                // 3 from 10 years, and rate times price up to 4 years.
                if (yrs > 4 && yrs < 10)
                {
                    // The threshold test and the band below use priceFactor, as the recorded
                    // formulas show.
                    if ((feeRate*priceFactor) < 10)
                    {
                        // The stored old rate is overwritten with 10, so with 12 months the tax is
                        // exactly 10.
                        feeRate = 10;
                        response.set(HandCalcKeys.OLD_RATE_FEE, feeRate.ToString());
                        logger.Debug("feeRate = " + feeRate.ToString());
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate +
                                                                                 "*" + vehicle.getMonths() + "/" +
                                                                                 12.ToString() + ")");
                        ownerShipTaxFee = (feeRate*vehicle.getMonths())/12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate +
                                                                                 "*" + priceFactor + "*" +
                                                                                 vehicle.getMonths() + "/" +
                                                                                 12.ToString() + ")");
                        ownerShipTaxFee =
                            (feeRate*priceFactor*vehicle.getMonths())/12;
                    }
                }
                else
                {
                    // A flat 3 per year prorated by months, so 4 months gives 1.
                    if (yrs > 9)
                    {
                        feeRate = 3;
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate +
                                                                                 "*" + vehicle.getMonths() + "/" +
                                                                                 12.ToString() + ")");
                        ownerShipTaxFee = (feeRate*vehicle.getMonths())/12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate +
                                                                                 "*" + priceFactor + "*" +
                                                                                 vehicle.getMonths() + "/" +
                                                                                 12.ToString() + ")");
                        // This computes rate times priceFactor times months over 12.
                        ownerShipTaxFee =
                            (feeRate*priceFactor*vehicle.getMonths())/12;
                    }
                }
                response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownerShipTaxFee.ToString());
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee.ToString());
                // Scaled by the old travel share and then rounded. Unlike the new pass, the
                // formula string has no parentheses around the share.
                semiFinalOwnerShipTaxFee = ownerShipTaxFee*(percentTravel/100);
                response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, (percentTravel/100) +
                                                                                     "*" + ownerShipTaxFee);
                logger.Debug("semiFinalOwnerShipTaxFee = " + (percentTravel/100) + "*" + ownerShipTaxFee);
                response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString());
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee.ToString());
                // The rounded tax is the value added to the credit total.
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString());
            }

            double ageFee = 0;
            double feeRateNew = 0;
            // Same branch choice as the new pass. The first branch takes non-BS vehicles at 10000
            // or under, or at 16000 or under with trailer flag "N"; BS vehicles always end in the
            // last branch.
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) ||
                (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 &&
                 !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                // Unladen fee and age fee as in the new pass, stored under OLD_ keys.
                response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                                                            FeeTypes.UF +
                                                            getVehicleType(vehicle) + 0.ToString() +
                                                            CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                            vehicle.getFeeComputationDate() +
                                                            vehicle.getUnladenWeight() + vehicle.getMonths() +
                                                            true.ToString());
                feeRateNew = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_FEE_RATE, feeRateNew.ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF +
                                                                   VehicleTypes.AA + 0.ToString() +
                                                                   CarrierTypes.ALL + CommadityClasses.A +
                                                                   0.ToString() + vehicle.getFeeComputationDate() +
                                                                   yrs +
                                                                   vehicle.getMonths() + true.ToString());
                ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString());
                logger.Debug("ageFee = " + ageFee.ToString());
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // GF fee keyed by maximum gross weight, for non-BS vehicles whose first flag is
                // exactly "N".
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                                      FeeTypes.GF + getVehicleType(vehicle) +
                                                                      0.ToString() + CarrierTypes.ALL +
                                                                      CommadityClasses.A + 0.ToString() +
                                                                      vehicle.getFeeComputationDate() + maxGrossWeight +
                                                                      vehicle.getMonths() + true.ToString());
                feeRateNew = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRateNew.ToString());
                logger.Debug("feeRate = " + feeRateNew.ToString());
            }
            else
            {
                // Weight fee through getWeightFeeType, with the same PRIVATE-and-non-BS carrier
                // rule as the new pass.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                                      getWeightFeeType(fleet, vehicle) +
                                                                      getVehicleType(vehicle) +
                                                                      0.ToString() +
                                                                      (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                                                                       !VehicleTypes.BS.Equals(vehicle.getVehicleType())
                                                                          ? "P"
                                                                          : CarrierTypes.ALL) +
                                                                      CommadityClasses.A + 0.ToString() +
                                                                      vehicle.getFeeComputationDate() + maxGrossWeight +
                                                                      vehicle.getMonths() + true.ToString());
                feeRateNew = getFeeRate(jurisdiction.getJurisdiction(),
                    getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0,
                    CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                    !VehicleTypes.BS.Equals(vehicle.getVehicleType())
                        ? "P"
                        : CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(),
                    true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRateNew.ToString());
                logger.Debug("feeRate = " + feeRateNew.ToString());
            }
            // Stored only after the fee lookups; it repeats the value already stored under
            // PERCENTTRAVELOLD.
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());

            // Only the weight, age and seat fees are scaled, and no bridge or road fee enters the
            // credit. The product is taken before the division, which gives the same value: (100 +
            // 20 + 0) × 80 / 100 = 96, plus a tax of 300 gives 396.
            double newFees = ((feeRateNew + ageFee + seatFee)*percentTravel/100) + semiFinalOwnerShipTaxFee;
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRateNew + "+" + ageFee + "+" + seatFee +
                                                           ")*" + (percentTravel/100) + "+" +
                                                           semiFinalOwnerShipTaxFee);
            logger.Debug("CreditFees = ((" + feeRateNew + "+" + ageFee + "+" + seatFee + ")*" +
                                  percentTravel + "/100)+" + semiFinalOwnerShipTaxFee + " = " + newFees);
            // Stored unrounded, like the new-fee total.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("creditFees = " + newFees.ToString());
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Returns P only when the fleet's commodity class is P and the vehicle type is exactly
        /// "TK"; every other combination, including a P fleet with a BS vehicle, gives A. The
        /// lookups in this class pass CommadityClasses.A directly instead of calling it.
        /// </summary>
        string getCommadityClasse(com.welvidex.feecalc.busobj.FleetBase fleetbase, com.welvidex.feecalc.busobj.VehicleBase vehicle)
        {
            if (CommadityClasses.P.Equals(fleetbase.getCommadityClass()) && "TK".Equals(vehicle.getVehicleType()))
            {
                return CommadityClasses.P;
            }
            return CommadityClasses.A;
        }

        /// <summary>
        /// Years from the model year to the fee computation date, without the one that
        /// getCreditFees adds; the fleet argument is not read.
        /// </summary>
        public int getOldYrs(com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.busobj.FleetBase fleet)
        {
            return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
        }

        /// <summary>
        /// Years from the model year to the fleet's effective date, without the one that getNewFees
        /// adds after calling this.
        /// </summary>
        public int getyrs(com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.busobj.FleetBase fleet)
        {
            return getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
        }
    }
}
