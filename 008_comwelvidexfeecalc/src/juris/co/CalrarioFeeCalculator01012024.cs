/*
 * Computes the fee for a Calrario vehicle's new registration period and the credit for its
 * existing one, each built from weight, age, seat, bridge, road, road usage and ownership tax
 * parts. getNewFees and getCreditFees follow the same path. They look up rates through getFeeRate,
 * using the jurisdiction, fee type, vehicle class and fee computation date. They scale each part
 * by the jurisdiction's percent of travel, round it with roundFee and add the parts. The
 * VehicleFeeResponse is the state the two methods share. getCreditFees reads back the bridge, road
 * and road usage values that getNewFees stores there, and uses them as caps on its credit. When
 * those values are empty or zero, it grants no credit for that part.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Calrario fee calculator for fee computation dates from 2024 on. It overrides the new-fee and
    /// credit-fee steps of the earlier Calrario calculator. Both methods write every lookup key,
    /// rate, formula and result into the response so a fee can be checked by hand.
    /// </summary>
    public class CalrarioFeeCalculator01012024 : CalrarioFeeCalculator10012023
    {
        /// <summary>
        /// Shared by both methods; each input and intermediate value is also written to the debug
        /// log, alongside the values stored in the response.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator01012024));

        /// <summary>
        /// Builds the fee for the new registration period and stores the sum of its rounded parts
        /// under NEW_FEE_BEFORE_ROUND. Nothing is returned, so callers read every result from
        /// response. The steps run in a fixed order because later ones use earlier values.
        /// YearsInService drives the rate fee, ownership tax and age fee. The supplement flags gate
        /// the age, bridge, road and road usage parts. The bridge, road and road usage values
        /// stored here are later read back by getCreditFees on the same response.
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

            // The Calrario flags are compared with case-sensitive Equals against "Y", so any other
            // value, including "y", is recorded as "N"; a null flag throws here.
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

            // The special truck indicator is copied as it stands; further down, only an exact "Y"
            // selects the SU/S2 weight fee branch.
            response.set(HandCalcKeys.NEW_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

            // Maximum gross weight comes from the weight group table by the vehicle's group number
            // and jurisdiction; it is the lookup quantity for the GF, S2 and default weight fee
            // rates.
            int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight);

            // The getyrs result is incremented so that a vehicle in its first year counts as 1;
            // the unincremented value is recovered later as Age for the age fee. For example,
            // getyrs 4 gives YearsInService 5, which falls in the five-to-nine band of the
            // ownership tax.
            int YearsInService = getyrs(vehicle, fleet);
            YearsInService++;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, (YearsInService).ToString());
            logger.Debug("YearsInService :: " + YearsInService);

            // The new percent of travel is used exactly as returned and is stored under two keys;
            // every prorated part below is multiplied by percentTravelNEW / 100.
            double percentTravelNEW = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravelNEW).ToString());
            response.set(HandCalcKeys.PERCENTTRAVELNEW, (percentTravelNEW).ToString());

            logger.Debug("After rounding Mileage Percentage = " + percentTravelNEW);

            String supplementType = query.getSupplementType();
            bool gwtSuppChange = false;
            bool unlnWtSuppChange = false;

            // Only an amend-vehicle supplement compares the old and new vehicles, whether it is
            // given directly or as the amend-vehicle service inside a combined supplement. On this
            // path the response must carry both vehicles and both weight groups. For every other
            // supplement both change flags stay false.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                int newGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int oldtGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // A differing gross weight sets gwtSuppChange, which later leaves the age, bridge
                // and road fees at zero.
                if (oldtGrossWeight != newGrossWeight)
                {
                    gwtSuppChange = true;
                }

                int newUnlnWeight = response.getNewVehicle().getUnladenWeight();
                int oldUnlnWeight = response.getOldVehicle().getUnladenWeight();
                // A differing unladen weight sets unlnWtSuppChange, which later leaves the road
                // usage fee at zero.
                if (newUnlnWeight != oldUnlnWeight)
                {
                    unlnWtSuppChange = true;
                }
            }

            // Seat fees apply only to vehicles of type BS; for all others TotalSeatFee stays 0,
            // yet it still passes through proration and joins the total as 0.
            double TotalSeatFee = 0;
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Buses of 14 seats or more pay two rates. The first is looked up at quantity 14
                // and applied to the first 14 seats. The second is looked up at the fixed quantity
                // 999999 and applied to each seat beyond 14. For example, 20 seats with rates 5
                // and 3 give 5*14 + 3*6 = 88 before proration. A bus with exactly 14 seats has
                // vehicleseat 0 and pays only the first part.
                if (vehicle.getSeats() >= 14)
                {
                    // The key string joins, without separators, the same arguments passed to
                    // getFeeRate on the next line, so the hand-calculation record shows what was
                    // looked up. Each such key must be kept in step with its call whenever either
                    // changes.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + true);
                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, (seat14Fee).ToString());
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*14");
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, (totalSeat14Fee).ToString());
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                    int vehicleseat = vehicle.getSeats() - 14;
                    double totalSeatMore14Fee = 0;
                    if (vehicleseat > 0)
                    {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                        double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, (moreSeatFee).ToString());
                        logger.Debug("moreSeatFee = " + moreSeatFee);

                        totalSeatMore14Fee = moreSeatFee * vehicleseat;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + vehicleseat);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + vehicleseat);
                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, (totalSeatMore14Fee).ToString());
                        logger.Debug("totalSeat14Fee = " + totalSeatMore14Fee);
                    }

                    TotalSeatFee = totalSeat14Fee + totalSeatMore14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, (TotalSeatFee).ToString());
                    logger.Debug("total Seat Fee = " + TotalSeatFee);

                }
                else
                {
                    // Buses under 14 seats look up the rate by their own seat count and multiply
                    // it by that count, so 10 seats at rate 6 give 60. The result is stored under
                    // the same 14-seat keys used above.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + true);
                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, (seat14Fee).ToString());
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, (totalSeat14Fee).ToString());
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                    TotalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, (TotalSeatFee).ToString());
                    logger.Debug("total Seat Fee = " + TotalSeatFee);
                }
            }
            // feebywt is false only for vehicles within their first nine years; it is the last
            // argument of the rate lookup, while every other lookup in this class passes true.
            bool feebywt = false;
            if (YearsInService > 9)
            { feebywt = true; }
            // The rate fee lookup uses YearsInService as its quantity and a fixed 12 months, so
            // the rate is annual; proration by months happens in the ownership tax formula
            // instead.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new") + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService + 12 + feebywt);
            double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, 12, feebywt);
            // For the first nine years the table value is divided by 1000 to become a multiplier
            // on the price, so 25 becomes 0.025. From year ten on, the rate is replaced further
            // down by a flat 3, so no division is done.
            if (YearsInService < 10)
            { rateFee /= 1000; }
            response.set(HandCalcKeys.NEW_RATE_FEE, (rateFee).ToString());
            logger.Debug("rateFee = " + rateFee);

            logger.Debug("vehicle factory price = " + (vehicle.getFactoryPrice()).ToString());
            // The taxable price is the purchase price only for vehicles whose MCO flag is "Y" and
            // whose unladen weight is over 16000; all others start from the factory price.
            double purchasePrice = 0;
            if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000)
            {
                purchasePrice = vehicle.getPurchasePrice();
            }
            else
            {
                purchasePrice = vehicle.getFactoryPrice();

                // The factory price is multiplied by the query's exchange rate only when the
                // calc-canadian-fee-in-us-dollar setting is false and the base jurisdiction is
                // Manitoba; a purchase price is never converted.
                if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar")
                        && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                {
                    double exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    purchasePrice *= exchangeRate;
                }
            }

            // When no price is known, the price is taken from the fee driver's Calrario price
            // table. The table is keyed by a class, model year and axles: BS for buses, TT for
            // other vehicles over 16000 unladen, TK for the rest.
            if (purchasePrice == 0)
            {
                // The fee driver's price table is consulted only when the price so far is exactly
                // 0. That includes a converted price whose exchange rate was 0.
                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

                String vh = "";

                // The == comparison on strings is a value comparison in C#. Non-buses split on
                // unladen weight at 16000, so exactly 16000 selects TK.
                if (vehicle.getVehicleType() == VehicleTypes.BS)
                {
                    vh = VehicleTypes.BS;
                }
                else
                {
                    if (vehicle.getUnladenWeight() > 16000)
                    {
                        vh = VehicleTypes.TT;
                    }
                    else
                    {
                        vh = VehicleTypes.TK;
                    }
                }

                double fp = feeDriver.getFacPriceCO(vh, vehicle.getModelYear(), vehicle.getAxels());
                if (purchasePrice != fp)
                {
                    purchasePrice = fp;
                }
            }

            // The two price reductions never both apply. MCO vehicles with the listed electric or
            // hybrid fuels are halved and skip the 75 percent factor. Any other vehicle at or
            // under 16000 unladen, or with one of the alternate fuels, is taken at 75 percent. For
            // example, a price of 40000 becomes 20000 for an MCO electric vehicle. It becomes
            // 30000 for a vehicle of unladen weight 12000 whose fuel is outside the list.
            bool halfflag = false;
            if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "Y"))
            {
                if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                {
                    purchasePrice = purchasePrice * 0.5;
                    halfflag = true;
                }
            }
            if (!halfflag)
            {
                if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS, FuelTypes.GASOLINE_ELECTRIC))
                {
                    purchasePrice = purchasePrice * 0.75;
                }
            }


            double ownerShipTaxFee = 0;
            double semiFinalOwnerShipTaxFee = 0;

            // RENAL_LESS_45DAYS carriers pay no ownership tax: both values stay 0, no ownership
            // keys are written and the total adds 0.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // Ownership tax falls into three bands by YearsInService. Years five to nine
                // charge rate times price times months over 12, with a minimum of 10 a year. When
                // rate * price is under 10, the rate becomes 10 and the price is dropped, so 6
                // months give 10*6/12 = 5. Years ten and later charge a flat 3 a year, so 6 months
                // give 1.5. Years one to four charge rate times price times months over 12 with no
                // minimum: 0.025 * 30000 * 6 / 12 = 375.
                if (YearsInService > 4 && YearsInService < 10)
                {
                    if (rateFee * purchasePrice < 10)
                    {
                        rateFee = 10;
                        // The stored rate is overwritten with the minimum so that the recorded
                        // rate matches the formula beside it.
                        response.set(HandCalcKeys.NEW_RATE_FEE, (rateFee).ToString());
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + rateFee + "*" + vehicle.getMonths() + "/" + 12 + ")" ));
                        ownerShipTaxFee = rateFee * vehicle.getMonths() / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + rateFee + "*" + purchasePrice + "*" + vehicle.getMonths() + "/" + 12 + ")" ));
                        ownerShipTaxFee = rateFee * purchasePrice * vehicle.getMonths() / 12;
                    }
                }
                else
                {
                    if (YearsInService > 9)
                    {
                        // From year ten the looked-up rate is discarded in favour of a flat 3 a
                        // year that does not depend on price.
                        rateFee = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + rateFee + "*" + vehicle.getMonths() + "/" + 12 + ")" ));
                        ownerShipTaxFee = rateFee * vehicle.getMonths() / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + rateFee + "*" + purchasePrice + "*" + vehicle.getMonths() + "/" + 12 + ")" ));
                        ownerShipTaxFee = rateFee * purchasePrice * vehicle.getMonths() / 12;
                    }

                }

                // The two-decimal string serves only for display and for the formula text below;
                // the unformatted ownerShipTaxFee is what gets prorated.
                String tmpOwnerShipTaxFee = String.Format("{0:0.00}", ownerShipTaxFee);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, (tmpOwnerShipTaxFee).ToString());
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);
                // Ownership tax is prorated by percent of travel and then rounded by roundFee, so
                // 375 at 60 percent becomes roundFee(225). Only this rounded value enters the
                // total, and it is not prorated again with the other parts.
                semiFinalOwnerShipTaxFee = ownerShipTaxFee * (percentTravelNEW / 100);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + percentTravelNEW + "/" + 100 + ")*" + tmpOwnerShipTaxFee ));
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, (semiFinalOwnerShipTaxFee).ToString());
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, (semiFinalOwnerShipTaxFee).ToString());
            }
            // One of four weight fee rates is chosen, and buses always reach the last one because
            // the first three exclude type BS. Since && binds tighter than ||, the unladen-weight
            // UF rate covers two cases. The first is any non-bus at or under 10000 unladen. The
            // second is a non-bus at or under 16000 whose trailer flag is exactly "N". Otherwise a
            // non-bus with Calrario flag "N" uses GF by gross weight. A non-bus special truck over
            // 16000 uses SU plus S2. Everything else uses getWeightFeeType by gross weight.
            double feeRateWT = 0;
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // This branch records its rate under NEW_FEE_RATE, while the other branches use
                // NEW_VEHICLE_WEIGHT_FEE_RATE, and the special truck branch also uses
                // NEW_REG_FEE_RATE.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                feeRateWT = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, (feeRateWT).ToString());
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MaximumGrossWeight + vehicle.getMonths() + true);
                feeRateWT = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRateWT).ToString());
                logger.Debug("feeRate = " + feeRateWT);
            }
            else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000)
            {
                // Special trucks start from an SU rate looked up by unladen weight, then add
                // per-block S2 charges looked up by maximum gross weight.
                response.set(HandCalcKeys.NEW_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                feeRateWT = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_REG_FEE_RATE, (feeRateWT).ToString());
                logger.Debug("feeRate = " + feeRateWT);
                response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MaximumGrossWeight + vehicle.getMonths() + true);

                double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE2, (feeRate2).ToString());
                logger.Debug("new fee rate 2 = " + feeRate2);

                // The weight fee key holds the formula text here rather than a lookup key.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, feeRateWT + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate2);
                // Each started block of 100 over 16000 unladen adds one S2 rate. The subtraction
                // is done on integers and the division on doubles. So 16250 gives ceil(2.5) = 3
                // blocks, SU + 3 * S2, while 16200 gives exactly 2 blocks.
                feeRateWT += Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate2;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRateWT).ToString());
            }
            else
            {
                // Non-bus vehicles of private carriers look up with carrier type "P"; all others,
                // private buses included, use CarrierTypes.ALL. The two-decimal string is for
                // display only; the unformatted rate is prorated below.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MaximumGrossWeight + vehicle.getMonths() + true);
                feeRateWT = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths(), true);
                String feeRateWTStr = String.Format("{0:0.00}", feeRateWT);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRateWTStr).ToString());
                logger.Debug("feeRate = " + feeRateWT);
            }

            double ageFee = 0;
            double bridgeFee = 0;
            double roadFee = 0;
            // Age is the raw getyrs value, one less than YearsInService, and serves as the lookup
            // quantity for the AF age fee.
            int Age = YearsInService - 1;

            // The age fee is skipped for weight-change supplements and for amendments that change
            // gross weight. Vehicles over 16000 unladen use a single A2 rate looked up at quantity
            // 0, so their age has no effect. Lighter vehicles use AF looked up by Age.
            if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !gwtSuppChange)
            {
                if (vehicle.getUnladenWeight() > 16000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                    ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee).ToString());
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + Age + vehicle.getMonths() + true);
                    ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), Age, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee).ToString());
                }
                logger.Debug("ageFee = " + ageFee);
            }
            // No bridge or road fee is charged in two cases: for RENAL_LESS_45DAYS carriers, and
            // for for-hire rental fleets based in Velvania.
            if ((CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) || (StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA)))
            {
                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                // Inside the carrier exemption, bridge and road fees are also skipped on the same
                // weight-change conditions as the age fee.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && (!gwtSuppChange))
                {
                    
                    // Bridge fees use vehicle class "BR" for buses and "AA" for all others. Bridge
                    // and road lookups cap months at 12, so 15 months look up 12. The bridge value
                    // is stored with two decimals, and getCreditFees parses that stored string as
                    // the cap on its bridge credit.
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + true);
                    bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                    String bridgeFeeStr = String.Format("{0:0.00}", bridgeFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, (bridgeFeeStr).ToString());
                    logger.Debug("BridgeFee = " + bridgeFee);

                    // The road fee is stored unformatted under NEW_VEHICLE_ROAD_FEE, which
                    // getCreditFees reads back as the cap on its road credit.
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + true);
                    roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, (roadFee).ToString());
                    logger.Debug("RoadFee = " + roadFee);
                }
            }
            double roadUsageFee = 0;
            // Road usage fees apply only to the listed electric and hybrid fuels, and are skipped
            // after an unladen weight change or for a weight-change supplement. At or under 10000
            // unladen, the fee is the EF rate plus a second rate whose fee type comes from
            // getFeeTypeForElectricFuel. Heavier vehicles pay the EF rate alone. All these lookups
            // cap months at 12.
            if (!unlnWtSuppChange && !StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE))
            {
                if (vehicle.getUnladenWeight() <= 10000 && StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + true);
                    roadUsageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                    double roadUsageFee2TMP = 0;
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY_2, jurisdiction.getJurisdiction() + getFeeTypeForElectricFuel(vehicle.getFuelType()) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + true);
                    roadUsageFee2TMP = getFeeRate(jurisdiction.getJurisdiction(), getFeeTypeForElectricFuel(vehicle.getFuelType()), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE_2, (roadUsageFee2TMP).ToString());
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE_1, (roadUsageFee).ToString());
                    roadUsageFee += roadUsageFee2TMP;

                    // The combined value stored under NEW_VEHICLE_ROAD_USAGE_FEE_RATE is the one
                    // getCreditFees reads back as the cap on its road usage credit.
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE, (roadUsageFee).ToString());
                    logger.Debug("RoadFee = " + roadUsageFee);
                }
                else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + true);
                    roadUsageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE, (roadUsageFee).ToString());
                    logger.Debug("RoadFee = " + roadUsageFee);
                }
            }

            // Each remaining part is prorated by percent of travel and rounded on its own before
            // summing. The total can therefore differ from rounding the prorated sum once. At 60
            // percent, a weight fee of 201.25 becomes roundFee(120.75), while skipped parts stay
            // 0. Each formula string is recorded from the unprorated value before that value is
            // overwritten with its rounded result.
            double tmpNewFees = percentTravelNEW / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRateWT + "*" + percentTravelNEW + "/100");
            feeRateWT = roundFee(feeRateWT * tmpNewFees);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (feeRateWT).ToString());

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + percentTravelNEW + "/100");
            ageFee = roundFee(ageFee * tmpNewFees);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, (ageFee).ToString());

            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_FORMULA, bridgeFee + "*" + percentTravelNEW + "/100");
            bridgeFee = roundFee(bridgeFee * tmpNewFees);
            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_AFTER_ROUND, (bridgeFee).ToString());

            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, TotalSeatFee + "*" + percentTravelNEW + "/100");
            TotalSeatFee = roundFee(TotalSeatFee * tmpNewFees);
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, (TotalSeatFee).ToString());

            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_FORMULA, roadFee + "*" + percentTravelNEW + "/100");
            roadFee = roundFee(roadFee * tmpNewFees);
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_AFTER_ROUND, (roadFee).ToString());

            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_FORMULA, roadUsageFee + "*" + percentTravelNEW + "/100");
            roadUsageFee = roundFee(roadUsageFee * tmpNewFees);
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND, (roadUsageFee).ToString());

            // The total adds six rounded, prorated parts to the ownership tax that was prorated
            // and rounded earlier; the sum itself is not passed through roundFee here.
            double roundedTotalWithoutFlatfees = feeRateWT + ageFee + TotalSeatFee + bridgeFee + roadFee + semiFinalOwnerShipTaxFee + roadUsageFee;
            logger.Debug("NewFees = ((" + feeRateWT + "+" + ageFee + "+" + TotalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + roadUsageFee + "+" + semiFinalOwnerShipTaxFee + " = " + roundedTotalWithoutFlatfees);
            // The compute string lists the parts in the same order as the sum, with ownership tax
            // last.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRateWT + "+" + ageFee + "+" + TotalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + roadUsageFee + "+" + semiFinalOwnerShipTaxFee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (roundedTotalWithoutFlatfees).ToString());
            logger.Debug("newFees = " + roundedTotalWithoutFlatfees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Builds the credit for the months left on the existing registration and stores it under
        /// CREDIT_FEE_BEFORE_ROUND. When monthsCredit is zero or less, every part is skipped and
        /// the stored credit is 0. The steps mirror getNewFees, but lookups use monthsCredit and
        /// proration uses the rounded old percent of travel. The bridge, road and road usage
        /// credits are capped at the values getNewFees stored in the same response.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");

            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);

            // A plate transfer is recognised only as a combined supplement whose business service
            // is PLATE_TRANSFER. It shortens the credit by one month and blocks the bridge, road
            // and road usage credits.
            bool isPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
            // monthsCredit starts as the vehicle's months and is replaced only for "DEV"
            // supplements, adds with transfer and plate transfers.
            int monthsCredit = vehicle.getMonths();
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), "DEV"))
            {
                // For "DEV" supplements the credit counts months from the fee computation date to
                // the query's registration month and year. A computation date in November 2024
                // with registration month 2 of 2025 gives 2 + (2025 - 2024) * 12 - 11 = 3. A
                // registration month at or before the computation date gives zero or less, and so
                // no credit.
                monthsCredit = query.getRegMonth() + ((query.getRegYear() - vehicle.getFeeComputationDateAsDate().Year) * 12) - vehicle.getFeeComputationDateAsDate().Month;
            }
            else if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | isPlateTransfer)
            {
                // Adds with transfer and plate transfers credit one month less than the vehicle's
                // months, so a vehicle with 1 month gets 0 and no credit.
                monthsCredit = vehicle.getMonths() - 1;
            }

            double creditFee = 0;
            // Every step that builds the credit sits inside this guard. When it fails, only
            // CREDIT_FEE_BEFORE_ROUND is written, as 0, and no OLD_ keys are set.
            if (monthsCredit > 0)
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

                response.set(HandCalcKeys.OLD_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

                int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(MaximumGrossWeight));
                logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight);

                int YearsInService = getyrs(vehicle, fleet);
                YearsInService++;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(YearsInService));
                logger.Debug("YearsInService :: " + YearsInService);

                // The old percent of travel is passed through roundPercentageTravel before use,
                // and the rounded value prorates every credit part, ownership tax included.
                double percentTravelOLD = jurisdiction.getPercentTravelOld();
                percentTravelOLD = roundPercentageTravel(percentTravelOLD);
                response.set(HandCalcKeys.PERCENTTRAVELOLD, (percentTravelOLD).ToString());

                logger.Debug("After rounding Mileage Percentage = " + percentTravelOLD);

                String supplementType = query.getSupplementType();
                bool gwtSuppChange = false;
                bool unlnWtSuppChange = false;

                // The amend-vehicle comparison is the same as for the new fee. Here a gross weight
                // change suppresses only the age credit, and an unladen weight change suppresses
                // the road usage credit.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int newGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldtGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldtGrossWeight != newGrossWeight)
                    {
                        gwtSuppChange = true;
                    }

                    int newUnlnWeight = response.getNewVehicle().getUnladenWeight();
                    int oldUnlnWeight = response.getOldVehicle().getUnladenWeight();
                    if (newUnlnWeight != oldUnlnWeight)
                    {
                        unlnWtSuppChange = true;
                    }
                }

                // Seat credits follow the new fee's seat rules, including the split at 14 seats
                // and the 999999 lookup for extra seats, but every lookup uses monthsCredit.
                double TotalSeatFee = 0;
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (vehicle.getSeats() >= 14)
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + monthsCredit + true);
                        double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, monthsCredit, true);
                        response.set(HandCalcKeys.OLD_14SEAT_FEE, (seat14Fee).ToString());
                        logger.Debug("seat14Fee = " + seat14Fee);

                        double totalSeat14Fee = seat14Fee * 14;
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*14");
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, (totalSeat14Fee).ToString());
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                        int vehicleseat = vehicle.getSeats() - 14;
                        double totalSeatMore14Fee = 0;
                        if (vehicleseat > 0)
                        {
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + monthsCredit + true);
                            double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, monthsCredit, true);
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, (moreSeatFee).ToString());
                            logger.Debug("moreSeatFee = " + moreSeatFee);

                            totalSeatMore14Fee = moreSeatFee * vehicleseat;
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + vehicleseat);
                            logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + vehicleseat);
                            response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, (totalSeatMore14Fee).ToString());
                            logger.Debug("totalSeat14Fee = " + totalSeatMore14Fee);
                        }

                        TotalSeatFee = totalSeat14Fee + totalSeatMore14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, (TotalSeatFee).ToString());
                        logger.Debug("total Seat Fee = " + TotalSeatFee);

                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + monthsCredit + true);
                        double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), monthsCredit, true);

                        response.set(HandCalcKeys.OLD_14SEAT_FEE, (seat14Fee).ToString());
                        logger.Debug("seat14Fee = " + seat14Fee);

                        double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, (totalSeat14Fee).ToString());
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                        TotalSeatFee = totalSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, (TotalSeatFee).ToString());
                        logger.Debug("total Seat Fee = " + TotalSeatFee);
                    }
                }
                // The rate fee lookup and scaling match the new fee: an annual rate at 12 months,
                // divided by 1000 within the first nine years.
                bool feebywt = false;
                if (YearsInService > 9)
                { feebywt = true; }
                response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + YearsInService + 12 + feebywt);
                double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), YearsInService, 12, feebywt);
                if (YearsInService < 10)
                { rateFee /= 1000; }
                response.set(HandCalcKeys.OLD_RATE_FEE, (rateFee).ToString());
                logger.Debug("feeRate = " + rateFee);

                logger.Debug("vehicle factory price = " + (vehicle.getFactoryPrice()).ToString());
                // The taxable price is derived by the same steps as for the new fee: MCO purchase
                // price or factory price, exchange conversion, table fallback, then halving or the
                // 75 percent factor.
                double purchasePrice = 0;
                if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000)
                {
                    purchasePrice = vehicle.getPurchasePrice();
                }
                else
                {
                    purchasePrice = vehicle.getFactoryPrice();

                    if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar")
                            && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                    {
                        double exchangeRate = query.getExchangeRate();
                        logger.Debug("exchangeRate = " + exchangeRate);
                        purchasePrice *= exchangeRate;
                    }
                }

                if (purchasePrice == 0)
                {
                    FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

                    String vh = "";

                    if (vehicle.getVehicleType() == VehicleTypes.BS)
                    {
                        vh = VehicleTypes.BS;
                    }
                    else
                    {
                        if (vehicle.getUnladenWeight() > 16000)
                        {
                            vh = VehicleTypes.TT;
                        }
                        else
                        {
                            vh = VehicleTypes.TK;
                        }
                    }

                    double fp = feeDriver.getFacPriceCO(vh, vehicle.getModelYear(), vehicle.getAxels());
                    if (purchasePrice != fp)
                    {
                        purchasePrice = fp;
                    }
                }

                bool halfflag = false;
                if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "Y"))
                {
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        purchasePrice = purchasePrice * 0.5;
                        halfflag = true;
                    }
                }
                if (!halfflag)
                {
                    if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS, FuelTypes.GASOLINE_ELECTRIC))
                    {
                        purchasePrice = purchasePrice * 0.75;
                    }
                }


                double ownerShipTaxFee = 0;
                double semiFinalOwnerShipTaxFee = 0;

                if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
                {
                    logger.Debug("ownerShipTaxFee is not calculated");
                }
                else
                {
                    // The three ownership tax bands are the same as for the new fee but prorated
                    // by monthsCredit. For example, years five to nine with rate * price under 10
                    // and 4 months of credit give 10 * 4 / 12, about 3.33.
                    if (YearsInService > 4 && YearsInService < 10)
                    {
                        if (rateFee * purchasePrice < 10)
                        {
                            rateFee = 10;
                            response.set(HandCalcKeys.OLD_RATE_FEE, (rateFee).ToString());
                            logger.Debug("feeRate = " + rateFee);
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + rateFee + "*" + monthsCredit + "/" + 12 + ")" ));
                            ownerShipTaxFee = rateFee * monthsCredit / 12;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + rateFee + "*" + purchasePrice + "*" + monthsCredit + "/" + 12 + ")" ));
                            ownerShipTaxFee = (rateFee * purchasePrice * monthsCredit) / 12;
                        }
                    }
                    else
                    {
                        if (YearsInService > 9)
                        {
                            rateFee = 3;
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + rateFee + "*" + monthsCredit + "/" + 12 + ")" ));
                            ownerShipTaxFee = rateFee * monthsCredit / 12;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + rateFee + "*" + purchasePrice + "*" + monthsCredit + "/" + 12 + ")" ));
                            ownerShipTaxFee = (rateFee * purchasePrice * monthsCredit) / 12;
                        }

                    }

                    // The credit's ownership tax is stored unformatted, then prorated by the
                    // rounded old percent and rounded by roundFee before it joins the credit.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, (ownerShipTaxFee).ToString());
                    logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);
                    semiFinalOwnerShipTaxFee = (ownerShipTaxFee) * (percentTravelOLD / 100);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, ( "(" + percentTravelOLD + "/" + 100 + ")*" + ownerShipTaxFee ));
                    logger.Debug("semiFinalOwnerShipTaxFee = " + (percentTravelOLD / 100) + "*" + ownerShipTaxFee);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, (semiFinalOwnerShipTaxFee).ToString());
                    logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);
                    semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                    response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, (semiFinalOwnerShipTaxFee).ToString());
                }
                // The weight fee credit uses the same four-way branch as the new fee, with every
                // lookup using monthsCredit.
                double feeRateWT = 0;
                if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + monthsCredit + true);
                    feeRateWT = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), monthsCredit, true);
                    response.set(HandCalcKeys.OLD_FEE_RATE, (feeRateWT).ToString());
                }
                else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MaximumGrossWeight + monthsCredit + true);
                    feeRateWT = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, monthsCredit, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRateWT).ToString());
                    logger.Debug("feeRate = " + feeRateWT);
                }
                else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000)
                {
                    response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + monthsCredit + true);
                    feeRateWT = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), monthsCredit, true);

                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, (feeRateWT).ToString());
                    logger.Debug("feeRate = " + feeRateWT);
                    response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MaximumGrossWeight + monthsCredit + true);

                    double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, monthsCredit, true);
                    response.set(HandCalcKeys.OLD_FEE_RATE2, (feeRate2).ToString());
                    logger.Debug("new fee rate 2 = " + feeRate2);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, feeRateWT + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate2);
                    // This uses the same per-100 block charge over 16000 as the new fee: unladen
                    // 17050 gives ceil(10.5) = 11 blocks of S2.
                    feeRateWT += Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate2;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRateWT).ToString());
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MaximumGrossWeight + monthsCredit + true);
                    feeRateWT = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumGrossWeight, monthsCredit, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRateWT).ToString());
                    logger.Debug("feeRate = " + feeRateWT);
                }

                double ageFee = 0;
                double bridgeFee = 0;
                double roadFee = 0;
                int Age = YearsInService - 1;
                // The age credit is skipped for weight-change supplements and gross weight
                // amendments. Heavy vehicles use A2 at quantity 0, and lighter ones use AF by Age,
                // both looked up with monthsCredit.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !gwtSuppChange)
                {
                    if (vehicle.getUnladenWeight() > 16000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + monthsCredit + true);
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, monthsCredit, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee).ToString());
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + Age + monthsCredit + true);
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), Age, monthsCredit, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee).ToString());
                    }
                    logger.Debug("ageFee = " + ageFee);
                }
                // Bridge and road credits are not given for adds with transfer, vehicle deletions,
                // plate transfers, or Velvania-based for-hire rental fleets.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE) && !isPlateTransfer && !(StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA)))
                {
                    // The new bridge and road values are read back from the response as strings. A
                    // missing or empty value counts as 0, and a zero grants no credit for that
                    // part.
                    double newBridgeFee = 0d;
                    string newBridgeFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE);
                    if (!StringUtils.isEmpty(newBridgeFeeStr))
                    {
                        newBridgeFee = Convert.ToDouble(newBridgeFeeStr);
                    }

                    double newRoadFee = 0d;
                    string newRoadFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                    if (!StringUtils.isEmpty(newRoadFeeStr))
                    {
                        newRoadFee = Convert.ToDouble(newRoadFeeStr);
                    }

                    // The bridge credit is looked up with the vehicle's months and limited to the
                    // stored new bridge fee. The unprorated bridge credit therefore never exceeds
                    // the unprorated new bridge fee: a looked-up 40 against a new fee of 25
                    // credits 25.
                    if (newBridgeFee > 0.0d)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + monthsCredit + true);
                        bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                        if (bridgeFee > newBridgeFee)
                        {
                            bridgeFee = newBridgeFee;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE, (bridgeFee).ToString());
                    }

                    // The road credit follows the same rule: it is looked up with the vehicle's
                    // months and capped at the stored new road fee.
                    if (newRoadFee > 0.0d)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);
                        roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                        if (roadFee > newRoadFee)
                        {
                            roadFee = newRoadFee;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, (roadFee).ToString());
                    }
                }
                double roadUsageFee = 0;
                // Road usage credits are skipped after an unladen weight change and for adds with
                // transfer, vehicle deletions and plate transfers.
                if (!unlnWtSuppChange && !StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE) && !isPlateTransfer)
                {
                    if (vehicle.getUnladenWeight() <= 10000 && StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        // An empty or zero new road usage rate grants no credit. Otherwise the EF
                        // and fuel-specific rates are added and capped at it, so 50 + 30 = 80
                        // against a new rate of 70 credits 70.
                        double newFeeRate = 0d;
                        string newFeeRateStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE);
                        if (StringUtils.isNotEmpty(newFeeRateStr))
                        {
                            newFeeRate = Convert.ToDouble(newFeeRateStr);
                        }

                        if (newFeeRate > 0)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + true);
                            roadUsageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                            double roadUsageFee2TMP = 0;
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY_2, jurisdiction.getJurisdiction() + getFeeTypeForElectricFuel(vehicle.getFuelType()) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + true);
                            roadUsageFee2TMP = getFeeRate(jurisdiction.getJurisdiction(), getFeeTypeForElectricFuel(vehicle.getFuelType()), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_2, (roadUsageFee2TMP).ToString());
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_1, (roadUsageFee).ToString());
                            roadUsageFee += roadUsageFee2TMP;
                            if (roadUsageFee > newFeeRate)
                            {
                                roadUsageFee = newFeeRate;
                            }
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, (roadUsageFee).ToString());
                            logger.Debug("RoadFee = " + roadUsageFee);
                        }

                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        // Vehicles over 10000 unladen with the listed fuels credit the EF rate
                        // alone, capped at the stored new road usage rate.
                        double newFeeRate = 0d;
                        string newFeeRateStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE);
                        if (!StringUtils.isEmpty(newFeeRateStr))
                        {
                            newFeeRate = Convert.ToDouble(newFeeRateStr);
                        }

                        if (newFeeRate > 0)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + true);
                            roadUsageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                            if (roadUsageFee > newFeeRate)
                            {
                                roadUsageFee = newFeeRate;
                            }
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, (roadUsageFee).ToString());
                        }

                    }
                    else
                    {
                        // Other fuels record explicit zeros so the hand calculation shows no road
                        // usage credit; roadUsageFee is already 0 on this path.
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_2, (0).ToString());
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_1, (0).ToString());
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, (0).ToString());
                    }
                }

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravelOLD).ToString());
                // Each credit part is prorated by the rounded old percent and rounded separately,
                // in the same order as the new fee, with each formula recorded before rounding.
                double tmpOldefees = percentTravelOLD / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRateWT + "*" + percentTravelOLD + "/100");
                feeRateWT = roundFee(feeRateWT * tmpOldefees);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (feeRateWT).ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, (ageFee) + "*" + percentTravelOLD + "/100");
                ageFee = roundFee(ageFee * tmpOldefees);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, (ageFee).ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_FORMULA, (bridgeFee) + "*" + percentTravelOLD + "/100");
                bridgeFee = roundFee(bridgeFee * tmpOldefees);
                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_AFTER_ROUND, (bridgeFee).ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, TotalSeatFee + "*" + percentTravelOLD + "/100");
                TotalSeatFee = roundFee(TotalSeatFee * tmpOldefees);
                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, (TotalSeatFee).ToString());


                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_FORMULA, roadFee + "*" + percentTravelOLD + "/100");
                roadFee = roundFee(roadFee * tmpOldefees);
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_AFTER_ROUND, (roadFee).ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_FORMULA, roadUsageFee + "*" + percentTravelOLD + "/100");
                roadUsageFee = roundFee(roadUsageFee * tmpOldefees);
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND, (roadUsageFee).ToString());

                // The credit adds the six rounded parts and the ownership tax that was already
                // rounded; the sum is not rounded here.
                creditFee = feeRateWT + ageFee + TotalSeatFee + bridgeFee + roadFee + roadUsageFee + semiFinalOwnerShipTaxFee;
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRateWT + "+" + ageFee + "+" + TotalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + roadUsageFee + "+" + semiFinalOwnerShipTaxFee);


                logger.Debug("CreditFees = " + feeRateWT + "+" + ageFee + "+" + TotalSeatFee + "+" + semiFinalOwnerShipTaxFee + " = " + creditFee);

            }
            // This is written on every path, so a credit of 0 is recorded even when monthsCredit
            // is not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (creditFee).ToString());
            logger.Debug("creditFees = " + creditFee);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
    }
}
