/*
 * Computes a Calrario new fee and a credit fee for one vehicle. Each rate it looks up goes into
 * the response together with its lookup key and the formula that used it, so every figure can be
 * reproduced by hand. Both overrides follow the same path. They record the mileage and trailer
 * flags, then find the maximum gross weight and the years in service. BS vehicles add seat fees. A
 * rate lookup is turned into an ownership tax prorated by months, and table fees are summed and
 * scaled by a travel percentage. The new fee sums seven table fees and the credit fee sums three.
 * Neither method returns a value, and the only state they share is the static logger.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;
using System;

namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Calrario fee calculator that overrides the new-fee and credit-fee steps of
    /// CalrarioFeeCalculator10012010. Every rate it uses is also written to the response together
    /// with its lookup key and formula, so the result can be checked by hand.
    /// </summary>
    public class CalrarioFeeCalculator08012011 : CalrarioFeeCalculator10012010
    {
        /// <summary>
        /// A single logger shared by every instance; both fee methods log their inputs, each
        /// looked-up rate and each intermediate total at debug level.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator08012011));

        /// <summary>
        /// Fills the NEW_* entries of the response and leaves the unrounded total in
        /// NEW_FEE_BEFORE_ROUND; nothing is returned. Years in service come from getyrs, counted to
        /// the fleet's effective date, and the travel share comes from getPercentTravelNew. Each
        /// getFeeRate call is preceded by a response entry that joins the same arguments in the
        /// same order. A change to a call's arguments must therefore be repeated in its key string,
        /// or the recorded key will no longer match the rate that was used.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, dto.VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("Query = " + query);
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);
            logger.Debug("Test Log");
            // Any flag value other than "Y" is recorded as "N". The Calrario flag is read again
            // further down to choose the GF table for non-BS vehicles.
            if (vehicle.getCalrarioFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");
            }

            // The trailer flag matters below: with "N", vehicles up to 16000 unladen weight get
            // the reduced factory price and the unladen-weight fee table.
            if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
            }

            // The maximum gross weight comes from the vehicle's weight group for this
            // jurisdiction. It keys the GF or weight-fee lookup whenever the unladen-weight table
            // does not apply.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

            // Unlike getCreditFees, this count runs to the fleet's effective date and no year is
            // added to it.
            int yearsInService = getyrs(vehicle, fleet);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService.ToString());

            // Used as a percentage: every scaled amount below divides it by 100, so a value of 50
            // halves the table fees and the ownership tax.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            response.set(HandCalcKeys.PERCENTTRAVELNEW, mileagePercentage + "");
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

            // Stays 0 for any vehicle that is not BS, so only BS vehicles add a seat component to
            // newFees.
            double totalSeatFee = 0.0;
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Under 14 seats, the rate is looked up with the actual seat count and multiplied
                // by it; a 10-seat bus at a rate of 5 gives 50.
                if (vehicle.getSeats() < 14)
                {
                    // The key mirrors the getFeeRate arguments in order; C# renders the trailing
                    // bool as "True".
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + (true));

                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());

                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" + vehicle.getSeats().ToString() + " = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());
                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee + "");
                    logger.Debug("total Seat Fee = " + totalSeatFee.ToString()); 
                }
                else
                {
                    // With 14 or more seats, the first 14 are charged at the rate looked up with
                    // 14 and any further seats at a second rate. For 20 seats at rates 5 and 3,
                    // the total is 5*14 + 3*6 = 88.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + (true));

                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());

                    double totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + 14);
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" + "14" + " = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());

                    // Zero when the bus has exactly 14 seats. The second lookup is then skipped,
                    // and totalRemainingSeatFee stays 0.
                    int remainingSeats = vehicle.getSeats() - 14;
                    double totalRemainingSeatFee = 0.0;

                    if (remainingSeats > 0)
                    {
                        // The second seat rate is looked up with 999999 in place of the seat
                        // count, with every other argument the same as the 14-seat lookup.
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                            getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + (true));

                        double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee + "");
                        logger.Debug("moreSeatFee = " + moreSeatFee.ToString());

                        totalRemainingSeatFee = moreSeatFee * remainingSeats;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + remainingSeats);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee.ToString() + "*" + remainingSeats.ToString());
                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalRemainingSeatFee + "");
                        logger.Debug("totalSeat14Fee = " + totalRemainingSeatFee.ToString()); 
                    }

                    // Adds the two seat components; for 20 seats this is the 70 from the first 14
                    // plus the 18 from the remaining 6.
                    totalSeatFee = totalSeat14Fee + totalRemainingSeatFee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee + "");
                    logger.Debug("total Seat Fee = " + totalSeatFee.ToString()); 
                }
            }

            // Passed as the last getFeeRate argument of the rate lookup below, where every other
            // lookup passes true.
            bool moreThanNine = false;
            if (yearsInService > 9)
            {
                moreThanNine = true;
            }
			/*****************************************
             * LOOKING UP RATE FEE RE-USING 'AA'
             *****************************************/
			response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new") +
				VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
				+ yearsInService + 12 + moreThanNine);

			// The rate lookup always uses AA and a fixed 12 months, keyed by years in service;
			// proration by the vehicle's own months happens later in the ownership formula. The
			// fee type comes from getRateFeeType with "new", while getCreditFees passes "old".
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
				0, vehicle.getFeeComputationDate(), yearsInService, 12, moreThanNine);

			// Rates for fewer than 10 years are divided by 1000 before use, so a table value of 15
			// becomes 0.015 and is then multiplied by the factory price. From 10 years on, the
			// rate is kept as looked up.
			if (yearsInService < 10)
            {
                feeRate = feeRate / 1000;
            }
            response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
            logger.Debug("rateFee = " + feeRate.ToString());

            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
            // The factory price is cut to 75 percent for light vehicles: unladen weight up to
            // 10000, or up to 16000 when the trailer flag is "N". A price of 20000 becomes 15000,
            // while a 12000-weight vehicle with trailer flag "Y" keeps its full price.
            double vehicleFactoryPrice1 = 0.0;
            vehicleFactoryPrice1 = vehicle.getFactoryPrice();
            if (vehicle.getUnladenWeight() <= 10000 || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000))
                vehicleFactoryPrice1 = vehicleFactoryPrice1 * .75;
 
            double ownershipTaxFee = 0.0;
            double semiFinalOwnerShipTaxFee = 0.0;
            // RENAL_LESS_45DAYS carriers get no ownership tax, so semiFinalOwnerShipTaxFee stays 0
            // and adds nothing to newFees.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // Years 5 to 9 apply a floor: when rate times adjusted price is below 10, a flat
                // 10 is prorated by months instead. For example, 0.0005 * 15000 = 7.5 is under 10,
                // so 6 months gives 10*6/12 = 5.
                if (yearsInService > 4 && yearsInService < 10)
                {
                    if (feeRate * vehicleFactoryPrice1 < 10.00)
                    {
                        // The floor replaces both feeRate and the recorded NEW_RATE_FEE, and the
                        // price drops out of the formula.
                        feeRate = 10.00;
                        response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownershipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        // Above the floor the price stays in: 0.015 * 15000 = 225 a year, and 12
                        // months gives 225*12/12 = 225.
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" +
                            vehicleFactoryPrice1 + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownershipTaxFee = (feeRate * vehicleFactoryPrice1 * vehicle.getMonths()) / 12;
                    }
                }
                else
                {
                    // From 10 years on, a flat 3.00 a year is prorated by months, ignoring both
                    // the looked-up rate and the price; 6 months gives 1.50. Years below 5 use
                    // rate times price times months over 12, with no floor.
                    if (yearsInService > 9)
                    {
                        feeRate = 3.00;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownershipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" +
                        vehicleFactoryPrice1 + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownershipTaxFee = (feeRate * vehicleFactoryPrice1 * vehicle.getMonths()) / 12;
                    }
                }

                // Only the recorded value is formatted to two decimals; the unformatted
                // ownershipTaxFee is what the next step multiplies.
                String formattedOwnerShip = String.Format("{0:0.00}", ownershipTaxFee);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, formattedOwnerShip + "");
                logger.Debug("ownerShipTaxFee = " + ownershipTaxFee.ToString());

                // The ownership tax is scaled by the travel percentage here and is not scaled
                // again in newFees. With 225 at 50 percent the product is 112.5.
                semiFinalOwnerShipTaxFee = ownershipTaxFee * (mileagePercentage / 100.0);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + mileagePercentage + "/" + 100 + ")*" + formattedOwnerShip);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee.ToString());

                // The value returned by roundFee, not the raw product, is recorded as the final
                // ownership tax and enters newFees.
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
            }

            double ageFee = 0.0;
            double feeRate2 = 0.0;
            // Non-BS vehicles within the same light-weight limits used for the price reduction
            // take a UF rate keyed on unladen weight. BS vehicles and heavier ones are rated on
            // maximum gross weight instead.
            if ((vehicle.getUnladenWeight() <= 10000 && !(VehicleTypes.BS.Equals(vehicle.getVehicleType()))) ||
                (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !(VehicleTypes.BS.Equals(vehicle.getVehicleType()))))
            {
                // Keyed on unladen weight and the vehicle's own months, so the UF table is
                // expected to hold prorated amounts.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 +
                    CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + (true));

                feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                   0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), (true));

                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate2 + "");
            }
            else
            {
                // Non-BS vehicles whose Calrario flag is "N" use the GF table. BS vehicles, and
                // vehicles whose flag is not "N", take the fee type from getWeightFeeType.
                if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))

                {
                    // The GF lookup is keyed on maximum gross weight and always uses carrier ALL.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF +
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumGrossWeight + vehicle.getMonths() + (true));

                    feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                        0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), (true));

                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");
                    logger.Debug("feeRate = " + feeRate2.ToString());
                }
                else
                {
                    // Private carriers with non-BS vehicles are looked up under carrier "P", and
                    // all others under CarrierTypes.ALL. The same conditional appears in both the
                    // key and the call, and the two must change together.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) +
                        getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                        !(VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + (true));

                    feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !(VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), (true));

                    // Only the recorded rate is formatted to two decimals; the full feeRate2 feeds
                    // newFees.
                    string formattedWeightFeeRate = String.Format("{0:0.00}", feeRate2);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, formattedWeightFeeRate + "");
                    logger.Debug("feeRate = " + feeRate2.ToString());
                }
            }

            // The road, registration and bridge amounts all start at 0, so any step skipped for BS
            // vehicles or RENAL_LESS_45DAYS carriers adds nothing to newFees.
            double roadFee = 0.0;
            //-Changes for CO CAB Road and Bridge fee Rate
            double codeRate1 = 0;
            double codeRate3 = 0;
            // BS vehicles skip the age fee, the additional registration fee and the TT
            // road-and-bridge fee; each of these stays 0.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                logger.Debug("age fee is not calculated");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF +
                    VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                    yearsInService + vehicle.getMonths() + (true));

                // The age fee is keyed on years in service with the vehicle's own months rather
                // than 12, and is always looked up under AA.
                ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), (true));

                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
                logger.Debug("ageFee = " + ageFee.ToString());
            }

           
            // Same BS test as the age fee; BS vehicles keep codeRate1 at 0.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                logger.Debug("reg fee is not calculated");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF +
                     "TT" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                     vehicle.getUnladenWeight() + vehicle.getMonths() + (true));

                // Vehicle type "TT" is passed literally whatever the vehicle's type, and the
                // lookup is keyed on unladen weight. roadFee below also uses fee type RF; the two
                // lookups differ only in vehicle type.
                codeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, "TT", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), (true));
                string formattedAddRegFee = String.Format("{0:0.00}", codeRate1);
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE, formattedAddRegFee + "");
                logger.Debug("AddRegFee = " + codeRate1.ToString());
            }

            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                logger.Debug("road bridge reg fee is not calculated");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF +
                     "TT" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                     vehicle.getUnladenWeight() + vehicle.getMonths() + (true));

                // Also looked up under BF with "TT". feeRateBridge below uses BF as well, with BR
                // or AA, so both bridge amounts can be nonzero and both are added.
                codeRate3 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, "TT", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), (true));
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE, codeRate3 + "");
                logger.Debug("BridgeRegFee = " + codeRate3.ToString());

            }

            //- CO CAB bridgeFee
            double feeRateBridge = 0.0;
            // RENAL_LESS_45DAYS carriers skip both the bridge fee and the road fee, which leaves
            // both at 0 in the total.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {

                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF +
                    (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + (true));

                // BS vehicles are rated under "BR" and all others under "AA", keyed on unladen
                // weight and months.
                feeRateBridge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA"), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), (true));
                string formattedBridgeFee = String.Format("{0:0.00}", feeRateBridge);
                response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, formattedBridgeFee + "");
                logger.Debug("BridgeFee = " + feeRateBridge.ToString());


                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF +
                    getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                    vehicle.getUnladenWeight() + vehicle.getMonths() + (true));

                // Goes through getVehicleType, so BS stays BS and every other type is looked up as
                // AA.
                roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), (true));

                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee + "");
                logger.Debug("RoadFee = " + roadFee.ToString());

            }

			// The seven table fees are scaled by the travel percentage, then the rounded ownership
			// tax is added unscaled because it was already scaled. For example, 100+20+0+5+10+3+2
			// = 140 at 50 percent gives 70, and an ownership tax of 112.50 brings the total to
			// 182.50.
			double newFees = ((feeRate2 + ageFee + totalSeatFee + feeRateBridge + roadFee + codeRate1 + codeRate3) * (mileagePercentage / 100.0)) + semiFinalOwnerShipTaxFee;
            logger.Debug("NewFees = ((" + feeRate2.ToString() + "+" + ageFee.ToString() + "+" + totalSeatFee.ToString()
            + "+" + feeRateBridge.ToString() + "+" + roadFee.ToString() + "+" + codeRate1.ToString() + "+" + codeRate3.ToString()
            + ")*" + mileagePercentage.ToString() + "/100)+" + semiFinalOwnerShipTaxFee.ToString() + " = " + newFees.ToString());
            // The recorded formula shows the multiplier as a fraction, for example 0.5, while the
            // debug line shows the percentage over 100.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate2.ToString() + "+" + ageFee.ToString() + "+" + totalSeatFee.ToString()
            + "+" + feeRateBridge.ToString() + "+" + roadFee.ToString() + "+" + codeRate1.ToString() + "+" + codeRate3.ToString()
            + ")*" + (mileagePercentage / 100.0) + "+" + semiFinalOwnerShipTaxFee.ToString());
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees.ToString());

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Collapses every vehicle type except BS to AA, so the seat, UF, GF, weight-fee and road
        /// lookups only ever see BS or AA.
        /// </summary>
        private String getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {

                return VehicleTypes.BS;
            }
            return VehicleTypes.AA;
        }

        /// <summary>
        /// Fills the OLD_* and CREDIT_* entries of the response and leaves the unrounded credit in
        /// CREDIT_FEE_BEFORE_ROUND. It follows getNewFees step for step up to the age fee, then
        /// sums only the weight or unladen fee, the age fee and the seat fees, adding the ownership
        /// tax. Bridge, road and registration fees are not looked up here.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, dto.VehicleFeeResponse response)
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

            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

            // Years run from the model year to the fee computation date and are then increased by
            // one. A vehicle for which getYearsInService gives 4 is rated as 5 here, which puts it
            // in the floor band of the ownership tax.
            int yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            yearsInService = yearsInService + 1;
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(yearsInService));
            logger.Debug("YearsInService :: " + yearsInService.ToString());

            // Read from getPercentTravelOld; the same percentage scales the ownership tax and the
            // three table fees below.
            double mileagePercentage = jurisdiction.getPercentTravelOld();

            response.set(HandCalcKeys.PERCENTTRAVELOLD, mileagePercentage + "");
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

            double totalSeatFee = 0;
            // Seat fees follow the same rule as getNewFees: the actual count below 14, otherwise
            // 14 seats at one rate plus the excess at the rate looked up with 999999.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {

                if (vehicle.getSeats() < 14)
                {
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + (true));

                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), (true));

                    response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());

                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" + vehicle.getSeats().ToString() + " = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());
                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee + "");
                    logger.Debug("total Seat Fee = " + totalSeatFee.ToString()); 
                }
                else
                {
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                         getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + (true));

                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), (true));

                    response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee.ToString());

                    double totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*" + "14");
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" + "14" + " = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());

                    // For a 14-seat bus this is 0, which skips the second lookup and leaves
                    // totalRemainingSeatFee at 0.
                    int remainingSeats = vehicle.getSeats() - 14;
                    double totalRemainingSeatFee = 0;
                    if (remainingSeats > 0)
                    {
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF +
                             getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + (true));

                        double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), (true));

                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeatFee + "");
                        logger.Debug("moreSeatFee = " + moreSeatFee.ToString());

                        totalRemainingSeatFee = moreSeatFee * remainingSeats;
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + remainingSeats);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee.ToString() + "*" + remainingSeats.ToString());
                        response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, totalRemainingSeatFee + "");
                        logger.Debug("totalSeat14Fee = " + totalRemainingSeatFee.ToString());
                    }

                    totalSeatFee = totalSeat14Fee + totalRemainingSeatFee;
                    response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee + "");
                    logger.Debug("total Seat Fee = " + totalSeatFee.ToString());
                }

            }
            bool moreThanNine = false;
            if (yearsInService > 9)
            {
                moreThanNine = true;
            }

            /*****************************************
             * LOOKING UP RATE FEE
             *****************************************/
            response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "old")
                + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                + yearsInService + 12 + moreThanNine);

            // Same lookup as getNewFees, except the fee type comes from getRateFeeType with "old"
            // and the years include the added one. A vehicle at 9 years before the increment
            // becomes 10, so moreThanNine is true and the division by 1000 is skipped.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"),
                VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                yearsInService, 12, moreThanNine);
            if (yearsInService < 10)
            {
                feeRate = feeRate / 1000;
            }

            response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
            logger.Debug("feeRate = " + feeRate.ToString());
            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
            /******************OLD CALRARIO FLAG COMPUTATIONS************/

            double vehicleFactoryPrice1 = 0.0;
            vehicleFactoryPrice1 = vehicle.getFactoryPrice();
            // Same 75 percent price reduction rule as getNewFees, using the same unladen weight
            // limits and trailer flag.
            if (vehicle.getUnladenWeight() <= 10000 || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000))
                vehicleFactoryPrice1 = vehicleFactoryPrice1 * .75;

            double ownershipTaxFee = 0.0;
            double semiFinalOwnerShipTaxFee = 0.0;
            // The ownership tax uses the same bands as getNewFees: a floor of 10 for years 5 to 9,
            // a flat 3.00 from 10 on, and rate times price otherwise, all prorated by months over
            // 12.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                if (yearsInService > 4 && yearsInService < 10)
                {
                    if (feeRate * vehicleFactoryPrice1 < 10.00)
                    {
                        feeRate = 10.00;
                        response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
                        logger.Debug("feeRate = " + feeRate.ToString());
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownershipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" +
                            vehicleFactoryPrice1 + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownershipTaxFee = (feeRate * vehicleFactoryPrice1 * vehicle.getMonths()) / 12;
                    }
                }
                else
                {
                    if (yearsInService > 9)
                    {
                        feeRate = 3.00;
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownershipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" +
                        vehicleFactoryPrice1 + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownershipTaxFee = (feeRate * vehicleFactoryPrice1 * vehicle.getMonths()) / 12;
                    }
                }
                // Recorded with its full precision rather than formatted to two decimals.
                response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownershipTaxFee + "");
                logger.Debug("ownerShipTaxFee = " + ownershipTaxFee.ToString());

                // Scaled by the old travel percentage; with an ownership tax of 10 at 50 percent
                // this gives 5 before roundFee.
                semiFinalOwnerShipTaxFee = ownershipTaxFee * (mileagePercentage / 100.0);
                response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, (mileagePercentage / 100.0) + "*" + ownershipTaxFee);
                logger.Debug("semiFinalOwnerShipTaxFee = " + (mileagePercentage / 100.0) + "*" + ownershipTaxFee);
                response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee.ToString());

                // As in getNewFees, the amount returned by roundFee is what enters the credit
                // total.
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
            }

            double feeRate2 = 0.0;
            // Same choice as getNewFees: UF by unladen weight for light non-BS vehicles, otherwise
            // GF or the getWeightFeeType table by maximum gross weight.
            if ((vehicle.getUnladenWeight() <= 10000 && !(VehicleTypes.BS.Equals(vehicle.getVehicleType()))) ||
                (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !(VehicleTypes.BS.Equals(vehicle.getVehicleType()))))
            {
                response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 +
                     CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + (true));

                feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), (true));

                response.set(HandCalcKeys.OLD_FEE_RATE, feeRate2 + "");
            }
            else
            {
                if (vehicle.getCalrarioFlag().Equals("N") && !(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF +
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumGrossWeight + vehicle.getMonths() + (true));

                    feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                        0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), (true));

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");

                    logger.Debug("feeRate = " + feeRate2.ToString());
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) +
                        getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                            !(VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                             maximumGrossWeight + vehicle.getMonths() + (true));

                    // Private carriers with non-BS vehicles use carrier "P" here as well. BS
                    // vehicles always reach this branch, because both the UF test and the GF test
                    // exclude them.
                    feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle),
                         0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) &&
                             !(VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL), CommadityClasses.A, 0,
                              vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), (true));

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");

                    logger.Debug("feeRate = " + feeRate2.ToString());
                }
            }

            double ageFee1 = 0.0;
            // BS vehicles get no age fee, so their credit is the weight fee, the seat fees and any
            // ownership tax.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                logger.Debug("age fee is not calculated");
            }
            else
            {
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA +
                    0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + vehicle.getMonths() + (true));

                // Keyed on the incremented years in service, so the age fee can come from a
                // different row than the one getNewFees uses for the same vehicle.
                ageFee1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), (true));
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee1 + "");

                logger.Debug("ageFee = " + ageFee1.ToString());
            }

            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");

            // Only three fees enter the credit, scaled by the percentage, with the rounded
            // ownership tax added unscaled. For example, a weight fee of 100 and an age fee of 20
            // with no seats at 50 percent give 120*50/100 = 60, and a rounded ownership tax of 5
            // brings the credit to 65.
            double unRoundedNewFees = ((feeRate2 + ageFee1 + totalSeatFee) * mileagePercentage / 100.0) + semiFinalOwnerShipTaxFee;
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate2.ToString() + "+" + ageFee1.ToString()
                + "+" + totalSeatFee.ToString() + ")*" + (mileagePercentage / 100.0) + "+" + semiFinalOwnerShipTaxFee.ToString());
            logger.Debug("CreditFees = ((" + feeRate2.ToString() + "+" + ageFee1.ToString() + "+" + totalSeatFee.ToString() + ")*" +
                mileagePercentage.ToString() + "/100)+" + semiFinalOwnerShipTaxFee.ToString() + " = " + unRoundedNewFees.ToString());
            // The credit is left unrounded; no roundFee call is applied to the total here.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, unRoundedNewFees + "");
            logger.Debug("creditFees = " + unRoundedNewFees.ToString());

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        //- To calculate Commadity class according to CO business rules
        private String getCommadityClasse(FleetBase fleetbase, VehicleBase vehicle)
        {
            // Returns P only when the fleet's commodity class is P and the vehicle type is "TK";
            // any other combination gets A.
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
        /// Counts years from the model year to the fee computation date. The four listed carrier
        /// types and all other carriers get the same count, without the extra year that
        /// getCreditFees adds.
        /// </summary>
        public int getOldYrs(VehicleBase vehicle, FleetBase fleet)
        {
            if (CarrierTypes.PRIVATE_45DAYS.Equals(fleet.getCarrierType()) || CarrierTypes.INSTRATE_45DAYS.Equals(fleet.getCarrierType()) ||
                CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()) || CarrierTypes.RENAL_MORE_45DAYS.Equals(fleet.getCarrierType()))
            {
                return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
            else
            {
                return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
        }

        /// <summary>
        /// Counts years from the model year to the fleet's effective date rather than the fee
        /// computation date; getNewFees uses this count as its years in service.
        /// </summary>
        public int getyrs(VehicleBase vehicle, FleetBase fleet)
        {
            return getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
        }
    }
}
