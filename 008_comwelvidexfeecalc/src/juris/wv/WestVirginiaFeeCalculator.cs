/*
 * Works out a vehicle's fee for one jurisdiction, and the credit for its earlier fee, as a
 * weight-based fee plus a tax on the purchase price, scaled by the vehicle's travel percentage.
 * getNewFees and getCreditFees follow the same path. They read the travel percentage, the purchase
 * price and the years since purchase, and take a gross weight from the weight group (or, for type
 * BS, from seats and unladen weight). They then look up two rates through the inherited getFeeRate
 * and combine them. Most intermediate values and both lookup keys are written into the response
 * under HandCalcKeys entries, so the calculation can be shown step by step. The rate lookups get
 * their fee-type codes from getFeeType and their vehicle type from getVehicleType.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.wv
{
    /// <summary>
    /// Abstract base for this jurisdiction's calculators; WestVirginiaFeeCalculator01012000
    /// declares no members of its own, so it inherits everything here unchanged.
    /// </summary>
    public abstract class WestVirginiaFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// A single static logger for the type, shared by every subclass, so their messages appear
        /// under this base class's name rather than the subclass's.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator));

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        public override double roundFee(double r)
        {
            int decimals = 2;
            // Rounding goes through decimal rather than double so that midpoints round away from
            // zero as written: 12.345 becomes 12.35 and -12.345 becomes -12.35. The explicit cast
            // to decimal throws OverflowException for NaN, infinity or values outside decimal's
            // range.
            decimal rounded = decimal.Round((decimal)r, decimals, MidpointRounding.AwayFromZero);
            return (double)rounded;
        }

        /// <summary>
        /// Maps the flag to the fee-type code used in rate lookups: true gives FeeTypes.TR for the
        /// tax-rate lookup, false gives FeeTypes.CF for the weight-fee lookup.
        /// </summary>
        public string getFeeType(bool isTax)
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

        /// <summary>
        /// For WV : Fees consider all types of vehicles either in terms of tonnage/capacity, 
        /// which is 'AA' in the FeeRepository.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            // Returns the same code whatever vehicle is passed, so every weight and tax lookup key
            // below carries AA, even for type BS vehicles.
            return VehicleTypes.AA;
        }

        /// <summary>
        /// These three flags are fixed for every vehicle: no credit when a vehicle is deleted,
        /// transfers between fleets allowed, and the base jurisdiction allowing credit on such
        /// transfers.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }

        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }


        /// <summary>
        ///  This method calculates new fee values for a vehicle, and stores it to the response.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            // The value from debugKey is appended to most debug lines below so that each message
            // can be matched to this vehicle and jurisdiction.
            string logData = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logData);
            logger.Debug("Query = " + query + logData);
            logger.Debug("FleetBase = " + fleet + logData);
            logger.Debug("Jurisdiction = " + jurisdiction + logData);
            logger.Debug("WeightGroup = " + weightGroup + logData);
            logger.Debug("VehicleBase = " + vehicle + logData);

            double percentageTravel = jurisdiction.getPercentTravelNew();
            // The unrounded percentage is what gets recorded; only the value returned by
            // roundPercentageTravel enters the fee formula further down.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

            // The price is held as decimal for the recorded text and converted back to double when
            // the tax is multiplied out.
            decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
            logger.Debug("purchasePrice = " + purchasePrice);

            // Years are counted from purchase to the fleet's effective date and then increased by
            // one, so a helper result of 0 is looked up as 1. getCreditFees counts to the fee
            // computation date instead.
            int yearsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(),
                    fleet.getEffectiveDate()) + 1;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsSincePurchase);
            logger.Debug("YearsInService :: " + yearsSincePurchase);

            // Type BS derives its weight from seats and unladen weight; every other type reads the
            // weight-group table for this jurisdiction. After that, both branches use identical
            // lookups and arithmetic.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {

                int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);
                logger.Debug("MaximumRegisteredWeight = " + maxGrossWeight + logData);

                // The recorded key is the concatenation of exactly the arguments passed to
                // getFeeRate on the next line, in the same order, with the bool rendered as
                // "True". Change the two together, or the shown key will no longer match the
                // lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                // Weight-fee lookup: the gross weight fills the slot where the tax lookup below
                // puts yearsSincePurchase. The other arguments are the same, apart from fee type
                // CF instead of TR.
                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + logData);

                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yearsSincePurchase + vehicle.getMonths() + true);
                double taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), yearsSincePurchase, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + taxRate);

                // The looked-up rate is divided by 100000 before it is multiplied by the price.
                // For example, a rate of 2500 becomes 0.025, and on a price of 40000 that gives a
                // tax of 1000.00 after roundFee.
                taxRate = taxRate / 100000;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);

                // Only the tax amount is rounded before it is summed; the weight fee is used
                // exactly as getFeeRate returned it.
                double taxFees = roundFee((taxRate * (double)purchasePrice));
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFees);
                logger.Debug("taxFees = " + taxFees);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + percentageTravel + "/" + 100 + ")");
                // Worked example: a weight fee of 500, a tax of 1000 and 25 percent travel give
                // (500 + 1000) * 0.25 = 375. The sum is stored under the before-round key and is
                // not passed through roundFee in this method.
                double newFees = ((weightFee + taxFees) * (percentageTravel / 100d));
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                logger.Debug("newFees = " + newFees + logData);

                logger.Debug("VehicleFeeResponse = " + response + logData);
                logger.Debug("EXIT" + logData);

            }
            else
            { //BS

                // seats
                int noOfSeats = vehicle.getSeats();
                // The seat count is only logged, not written to the response, unlike the unladen
                // weight on the next lines.
                logger.Debug("noOfSeats = " + noOfSeats);

                // unladen weight
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
                logger.Debug("unladenWeight = " + unladenWeight);

                // weight
                int maxGrossWeight = (noOfSeats + 1) * 150 + unladenWeight;
                // Gross weight is (seats + 1) * 150 plus unladen weight: 40 seats and 20000
                // unladen give 41 * 150 + 20000 = 26150. The formula is recorded as text, and this
                // branch writes no NEW_VEHICLE_MAX_GROSS_WEIGHT entry.
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                logger.Debug("weight = " + maxGrossWeight);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                // From here the BS branch repeats the other branch's lookups, key strings and
                // arithmetic, using the derived weight, so any change to one branch has to be made
                // to both.
                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + logData);

                //taxRate
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yearsSincePurchase + vehicle.getMonths() + true);
                double taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), yearsSincePurchase, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + taxRate);

                taxRate = taxRate / 100000;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);

                // The tax is scaled and rounded the same way as in the other branch, so for the
                // same rate and price the two branches give the same tax.
                double taxFees = roundFee((taxRate * (double)purchasePrice));
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFees);
                logger.Debug("taxFees = " + taxFees);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + percentageTravel + "/" + 100 + ")");
                double newFees = ((weightFee + taxFees) * (percentageTravel / 100d));
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                logger.Debug("newFees = " + newFees + logData);

                logger.Debug("VehicleFeeResponse = " + response + logData);
                logger.Debug("EXIT" + logData);
            }
        }



        /// <summary>
        ///  This method calculates credit fee for a vehicle, and stores the values to response.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string logData = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logData);
            logger.Debug("Query = " + query + logData);
            logger.Debug("FleetBase = " + fleet + logData);
            logger.Debug("Jurisdiction = " + jurisdiction + logData);
            logger.Debug("WeightGroup = " + weightGroup + logData);
            logger.Debug("VehicleBase = " + vehicle + logData);

            // A credit is computed only when the vehicle has a positive month count. Otherwise the
            // method returns having written nothing to the response and logged no EXIT line.
            if (vehicle.getMonths() > 0)
            {

                // Reads the old travel percentage and writes OLD_ keys, so new and credit values
                // can sit side by side in one response; the combined credit figures go under the
                // CREDIT_ keys.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

                percentageTravel = roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

                decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
                logger.Debug("purchasePrice = " + purchasePrice);

                // Years run to the vehicle's fee computation date, not to the fleet effective date
                // used in getNewFees, and are then increased by one.
                int yearsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(),
                        vehicle.getFeeComputationDateAsDate()) + 1;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsSincePurchase);
                logger.Debug("YearsInService :: " + yearsSincePurchase);

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {

                    int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);
                    logger.Debug("MaximumRegisteredWeight = " + maxGrossWeight + logData);

                    // As in getNewFees, the recorded key must mirror the getFeeRate arguments; the
                    // vehicle's month count is passed to both the weight and tax lookups.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                    double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                        vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                    logger.Debug("weightFee = " + weightFee + logData);

                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yearsSincePurchase + vehicle.getMonths() + true);
                    double taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), yearsSincePurchase, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxRate);

                    taxRate = taxRate / 100000;
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                    logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);

                    // The tax rate was scaled by 100000 on the line before, so a rate of 1500 on a
                    // price of 20000 gives 0.015 * 20000 = 300.00.
                    double taxFees = roundFee((taxRate * (double)purchasePrice));
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxFees);
                    logger.Debug("taxFees = " + taxFees);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + percentageTravel + "/" + 100 + ")");
                    // Same combination as the new fee: a weight fee of 400, a tax of 600 and 50
                    // percent travel give 500. The value stays unrounded here.
                    double newFees = ((weightFee + taxFees) * (percentageTravel / 100d));
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + newFees);
                    logger.Debug("newFees = " + newFees + logData);

                    logger.Debug("VehicleFeeResponse = " + response + logData);
                    logger.Debug("EXIT" + logData);

                }
                else
                {

                    // seats
                    int noOfSeats = vehicle.getSeats();
                    logger.Debug("noOfSeats = " + noOfSeats);

                    // unladen weight
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
                    logger.Debug("unladenWeight = " + unladenWeight);

                    // weight
                    int maxGrossWeight = (noOfSeats + 1) * 150 + unladenWeight;
                    // Same derived weight as in getNewFees: 20 seats and 12000 unladen give 21 *
                    // 150 + 12000 = 15150.
                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                    logger.Debug("weight = " + maxGrossWeight);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                    double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                    vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                    logger.Debug("weightFee = " + weightFee + logData);

                    //taxRate
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yearsSincePurchase + vehicle.getMonths() + true);
                    double taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yearsSincePurchase, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxRate);

                    taxRate = taxRate / 100000;
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                    logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);

                    double taxFees = roundFee((taxRate * (double)purchasePrice));
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxFees);
                    logger.Debug("taxFees = " + taxFees);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + percentageTravel + "/" + 100 + ")");
                    // The variable is named newFees but holds the credit amount, which is stored
                    // under CREDIT_FEE_BEFORE_ROUND.
                    double newFees = ((weightFee + taxFees) * (percentageTravel / 100d));
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + newFees);
                    logger.Debug("oldFees = " + newFees + logData);

                    logger.Debug("VehicleFeeResponse = " + response + logData);
                    logger.Debug("EXIT" + logData);
                }
                
            }
        }
    }
}
