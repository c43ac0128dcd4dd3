namespace com.welvidex.feecalc.juris.vt
{
    using System;
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.dto;
    using com.welvidex.feecalc.util;
 
    /// <summary>
    /// VermontFeeCalculator class extends VehicleFeeCalculator to provide Vermont specific fee calculations.
    /// </summary>
    public abstract class VermontFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Creates a logger for this class. </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VermontFeeCalculator));

        /// <summary>
        /// No jurisdiction specific base fee is calculated for this jurisdiction.
        /// 
        /// 
        /// </summary>
        /// <param name="request">
        ///            VehicleFeeRequest request object. </param>
        /// <param name="response">
        ///            VehicleFeeResponse response object. </param>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds the given fee to two decimal points.
        /// </summary>
        /// <param name="r">
        ///            Fee to be rounded. </param>
        /// <returns> Rounded fee value. </returns>
        public override double roundFee(double r)
        {
            int decimalPlaces = 2;
            // Converting to decimal first avoids binary rounding drift, so 2.345 rounds to 2.35
            // and -2.345 to -2.35 (midpoints go away from zero). A NaN, infinite or out-of-range
            // double throws OverflowException on the cast.
            decimal rounded = decimal.Round((decimal)r, decimalPlaces, MidpointRounding.AwayFromZero);
            return (double)rounded;
        }

        /// <summary>
        /// This method will used to round the value to drop fractions.
        /// 
        /// </summary>
        /// <param name="r"> </param>
        /// <returns> </returns>
        public int roundToDropFraction(double r)
        {
            // Truncation is toward zero, so 3.9 gives 3 and -3.9 gives -3. A value outside the int
            // range throws OverflowException on the cast.
            decimal truncated = decimal.Truncate((decimal)r);
            return (int)truncated;
        }


        /// <summary>
        /// This method used to retrieve FeeType for the given vehicle type. V=Vehicle BS=BUS. From the database, vehicle
        /// type can be F (Farm Vehicles), V (Vehicles), B (Bus), P (Prorate - Tax exempted), WF (Private Farm Vehicle),
        /// WV (Private Vehicles), WB (Private Bus). returns "BF" for vehicletype = BS and non-diesel fuel, otherwise "DF"
        /// for a bus... returns "CF" for other vehicles with fuel type = N
        /// </summary>
        /// <param name="vehicle">
        ///            for vehicle details. </param>
        /// <returns> corresponding FeeType for the vehicle. </returns>
        public string getFeeType(VehicleBase vehicle)
        {
            // A bus gets BF when its fuel is NON_DIESEL and DF for any other fuel. A non-bus maps
            // NON_DIESEL to CF, DIESEL to DF and PETROL to OF, and any other fuel falls back to
            // CF.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                //Bus Type
                if (vehicle.getFuelType().Equals(FuelTypes.NON_DIESEL) || vehicle.getFuelType().Equals(FuelTypes.NON_DIESEL) && !(vehicle.getSeats() > 20))
                {
                    //NonDiesel
                    return FeeTypes.BF;
                }
                else
                {
                    return FeeTypes.DF;
                }
            }
            else
            {
                if (vehicle.getFuelType().Equals(FuelTypes.NON_DIESEL))
                {
                    //Non-Diesel
                    return FeeTypes.CF;
                }
                else if (vehicle.getFuelType().Equals(FuelTypes.DIESEL))
                {
                    //Diesel
                    return FeeTypes.DF;
                }
                else if (vehicle.getFuelType().Equals(FuelTypes.PETROL))
                {
                    //Petrol
                    return FeeTypes.OF;
                }
                //Non-Diesel
                else
                {
                    // Any fuel type not listed above is treated as non-diesel.
                    return FeeTypes.CF;
                }
            }
        }

        /// <summary>
        /// This method used to retrieve VehicleType for the given vehicle type. V=Vehicle BS=Bus, F=Farm, R=Prorate,
        /// WF=Private Farm, WV=Private Vehicle, WB=Private Bus, P=Prorate. return VehicleType.AA for all except "BS"
        /// </summary>
        /// <param name="vehicle">
        ///            for vehicle details. </param>
        /// <returns> VehicleType. </returns>
        public string getVehicleType(VehicleBase vehicle)
        {
            // Only BS is passed through. Every other vehicle type collapses to AA, so the rate
            // lookup sees just these two groups.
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
        /// Credit is not allowed when a vehicle is deleted.
        /// </summary>
        /// <returns> false. </returns>
        public override bool isCreditAllowedOnDelete()
        {
            // Deleting a vehicle never yields a credit in this jurisdiction.
            return false;
        }

        /// <summary>
        /// Fleet to fleet transfer is allowed.
        /// </summary>
        /// <returns> true. </returns>
        public override bool isFleetToFleetTransferAllowed()
        {
            // Vehicles may be moved between fleets.
            return true;
        }

        /// <summary>
        /// The base jurisdiction allows credit on fleet transfer.
        /// </summary>
        /// <returns> true. </returns>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            // A transfer between fleets keeps the right to a credit.
            return true;
        }

        /// <summary>
        /// For New Vehicle calculates "newFees" for newly added vehicle or new amount of weight. newFees = weightFee *
        /// mileagePercentage/100. If vehicle is Bus type then calculates Seat Fee * weight factor * mileagePercentage/100
        /// instead.
        /// </summary>
        /// <param name="query">
        ///            for query set </param>
        /// <param name="fleet">
        ///            for fleet set </param>
        /// <param name="jurisdiction">
        ///            for jurisdication set </param>
        /// <param name="weightGroup">
        ///            for weightgroup set </param>
        /// <param name="vehicle">
        ///            for vehicle set </param>
        /// <param name="response">
        ///            for VehicleFeeResponse set </param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string logHeader = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logHeader);
            logger.Debug("Query = " + query + logHeader);
            logger.Debug("FleetBase = " + fleet + logHeader);
            logger.Debug("Jurisdiction = " + jurisdiction + logHeader);
            logger.Debug("WeightGroup = " + weightGroup + logHeader);
            logger.Debug("VehicleBase = " + vehicle + logHeader);
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The travel percentage is recorded before rounding. The rounded value is the one used
            // in the formula and shown in NEW_FEE_COMPUTE.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            // All later arithmetic uses the rounded percentage.
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            double weightFeeRate = 0;
            // Only bus type BS is charged by seats and weight factor. Every other type is charged
            // by the maximum gross weight of its weight group.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {

                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + logHeader);

                // The key string is built from the same arguments as the getFeeRate call below it.
                // Keep the two in step so the hand check shows the key that was actually looked
                // up.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +

                CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());

                logger.Debug("weightFeeRate = " + weightFeeRate + logHeader);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, (weightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")"));

                // The fee is left unrounded here, so a rate of 1200 at 37.5 percent stores 450. A
                // rate of 1000 at 33.3 percent stores 333, subject to double precision.
                double newFees = weightFeeRate * mileagePercentage / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                logger.Debug("newFees = " + newFees + logHeader);
                logger.Debug("VehicleFeeResponse = " + response + logHeader);
                logger.Debug("EXIT" + logHeader);
            }
            //VehicleType is "BS"
            else
            {

                //Calculate For "newFees"
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);

                int unladenWeight = vehicle.getUnladenWeight();
                logger.Debug("unladenWeight = " + unladenWeight);

                response.set(HandCalcKeys.NEW_SEATS, numberOfSeats.ToString() ?? "");
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");

                // Each seat counts as 150 added to the unladen weight to give the bus gross
                // weight.
                int totalWeight = numberOfSeats * 150 + unladenWeight;
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "(" + numberOfSeats + "*" + 150 + ") +" + unladenWeight);
                logger.Debug("totalWeight = " + totalWeight);
                // totalWeight / 100 is integer division, so the hundreds are already dropped
                // before roundToDropFraction runs. For example, 40 seats and an unladen weight of
                // 20000 give 40*150+20000 = 26000, which yields a factor of 260. With 30 seats and
                // 20050, the total is 24550 and the factor is 245.
                int totalWeightFactor = roundToDropFraction(totalWeight / 100);
                logger.Debug("totalWeightFactor = " + totalWeightFactor);


                // The key string is built from the same arguments as the getFeeRate call below it.
                // Keep the two in step, or the hand check will show a key that does not match the
                // rate used.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +

                CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);

                // For a bus the seat count goes in the slot that carries the maximum gross weight
                // for other vehicles, so the rate is looked up by seats, not weight.
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightFeeRate.ToString());

                logger.Debug("seatFeeRate = " + weightFeeRate + logHeader);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, (weightFeeRate + "*" + totalWeightFactor + "*(" + mileagePercentage + "/" + 100 + ")"));

                // For example, a seat rate of 10 with a factor of 260 at 50 percent gives
                // 10*260*50/100 = 1300, stored unrounded.
                double newFees = weightFeeRate * totalWeightFactor * mileagePercentage / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

                logger.Debug("newFees = " + newFees + logHeader);
                logger.Debug("VehicleFeeResponse = " + response + logHeader);
                logger.Debug("EXIT" + logHeader);
            }
        }

        /// <summary>
        /// For Credit Vehicle calculates the credit fees when the vehicle has months remaining. Credit fees =
        /// weightFee * mileagePercentage / 100, or for a Bus, Seat Fee * weight factor * mileagePercentage / 100, using
        /// the old percentage of travel.
        /// </summary>
        /// <param name="query">
        ///            for query set </param>
        /// <param name="fleet">
        ///            for fleet set </param>
        /// <param name="jurisdiction">
        ///            for jurisdication set </param>
        /// <param name="weightGroup">
        ///            for weightgroup set </param>
        /// <param name="vehicle">
        ///            for vehicle set </param>
        /// <param name="response">
        ///            for VehicleFeeResponse set </param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string logHeader = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logHeader);
            logger.Debug("Query = " + query + logHeader);
            logger.Debug("FleetBase = " + fleet + logHeader);
            logger.Debug("Jurisdiction = " + jurisdiction + logHeader);
            logger.Debug("WeightGroup = " + weightGroup + logHeader);
            logger.Debug("VehicleBase = " + vehicle + logHeader);
            // Credit is only computed when months remain. At zero or fewer months nothing is
            // written to the response, so no credit keys appear.
            if (vehicle.getMonths() > 0)
            {
                // Credits use the old travel percentage, while new fees in getNewFees use the new
                // one.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
                // All later credit arithmetic uses the rounded percentage.
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                double weightFeeRate = 0;
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {

                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + logHeader);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +

                    CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                    weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());

                    logger.Debug("weightFeeRate = " + weightFeeRate + logHeader);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (weightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")"));

                    double newFees = weightFeeRate * mileagePercentage / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                    logger.Debug("newFees = " + newFees + logHeader);
                    logger.Debug("VehicleFeeResponse = " + response + logHeader);
                    logger.Debug("EXIT" + logHeader);
                }
                //VehicleType is "BS"
                else
                {

                    //Calculate For "newFees"
                    int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);

                    int unladenWeight = vehicle.getUnladenWeight();
                    logger.Debug("unladenWeight = " + unladenWeight);

                    response.set(HandCalcKeys.OLD_SEATS, numberOfSeats.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");

                    int totalWeight = numberOfSeats * 150 + unladenWeight;
                    logger.Debug("totalWeight = " + totalWeight);

                    // The same integer division applies here, so the factor is the whole hundreds
                    // of the bus gross weight.
                    int totalWeightFactor = roundToDropFraction(totalWeight / 100);
                    logger.Debug("totalWeightFactor = " + totalWeightFactor);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +

                    CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);

                    // As with new fees, the seat count takes the place of the weight in the rate
                    // lookup.
                    weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightFeeRate.ToString());

                    logger.Debug("seatFeeRate = " + weightFeeRate + logHeader);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (weightFeeRate + "*" + totalWeightFactor + "*(" + mileagePercentage + "/" + 100 + ")"));

                    // The credit is left unrounded, in the same form as the new-fee value.
                    double newFees = weightFeeRate * totalWeightFactor * mileagePercentage / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

                    logger.Debug("newFees = " + newFees + logHeader);
                    logger.Debug("VehicleFeeResponse = " + response + logHeader);
                    logger.Debug("EXIT" + logHeader);
                }
            }
        }
    }

}
