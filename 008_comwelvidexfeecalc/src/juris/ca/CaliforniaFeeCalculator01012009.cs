/*
 * Computes two fee amounts for a vehicle, a new-registration fee and a credit for the old
 * registration, for the jurisdiction this calculator is registered under. Each method follows the
 * same path: it reads weights, age and purchase price, runs several getFeeRate lookups whose
 * choice depends on the maximum gross weight and the query's service type, and sums the results.
 * It then scales the sum by a travel percentage, lifts small results up to 1 and rounds. Each
 * input, lookup key and intermediate value is written to the VehicleFeeResponse under a
 * HandCalcKeys entry, so the whole calculation can be shown step by step. The only state shared
 * between calls is the static logger.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ca
{
	/// <summary>
	/// Summary description for CaliforniaFeeCalculator01012009.
	/// </summary>
	public class CaliforniaFeeCalculator01012009: CaliforniaFeeCalculator01012005
	{
        /// <summary>
        /// One logger is shared by all instances of this class; every debug line in the two fee
        /// methods goes through it.
        /// </summary>
        private static readonly ILog logger = LogFactory
                .GetLogger(typeof(CaliforniaFeeCalculator01012009));
        /// <summary>
        /// Fills the NEW_ keys and NEW_FEE_COMPUTE in the response and returns nothing, so callers
        /// read the result from the response. The sum is made of up to six parts: unladen-weight
        /// (UF), registration (RF), CVRA weight (CF), CVRA (GF), CTIP (AF) and licence (TR). Any
        /// part that is skipped stays 0 and still appears in the formula string.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
           
            // The key is appended to the entry logs so that lines for different vehicles and
            // jurisdictions in one log can be told apart.
            string debugKey = this.debugKey(vehicle, jurisdiction);
                
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
                
            // For a new registration, age is measured from the purchase date to the fleet's
            // effective date. getCreditFees measures it to the vehicle's fee computation date
            // instead.
            int yearsSincePurchage = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString());
            logger.Debug("YearsInService = " + yearsSincePurchage);
            
            // Maximum gross weight comes from the weight group table, looked up by the vehicle's
            // group number and jurisdiction. It decides the weight band for the rest of the
            // method.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

            // Unladen weight is recorded in every case, but it is only used as a lookup value in
            // the lighter band below.
            int vehicleUnladenWeight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
            logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight);

            // Starts at 0 so that vehicles in the heavier band add nothing for this fee while the
            // response still gets a value.
            double vehicleUnlaedenWeightFee = 0;
            // The weight bands are tested separately. Up to 10000 gets the unladen-weight fee.
            // Over 10000 gets the CVRA, CTIP and TT-type registration lookups. A weight of exactly
            // 10000 gets the unladen fee and is registered as type AA.
            if(maximumGrossWeight < 10001)
            {
                // Records the lookup's inputs as one string, in the same order as the getFeeRate
                // call that follows, with no separators between the parts. The bool appends as
                // "True".
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                    + FeeTypes.UF
                                    + VehicleTypes.AA
                                    + getVehicleAxles(vehicle)
                                    + CarrierTypes.ALL
                                    + CommadityClasses.A
                                    + 0
                                    + vehicle.getFeeComputationDate()
                                    + vehicleUnladenWeight
                                    + vehicle.getMonths()
                                    + true);
                // The axle count is collapsed to 2 or 3 by getVehicleAxles, and the unladen weight
                // is passed in the weight position. For example, a 5-axle vehicle with 7000
                // unladen weight is looked up as axles 3, weight 7000.
                vehicleUnlaedenWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                      FeeTypes.UF,
                                                      VehicleTypes.AA,
                                                      getVehicleAxles(vehicle),
                                                      CarrierTypes.ALL,
                                                      CommadityClasses.A,
                                                      0,
                                                      vehicle.getFeeComputationDate(),
                                                      vehicleUnladenWeight,
                                                      vehicle.getMonths(),
                                                      true);
                
            }
            // Written even when the band skipped the lookup, so the response always holds this
            // key, with "0" for heavy vehicles.
            response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, vehicleUnlaedenWeightFee.ToString() ?? "");
            logger.Debug("VehicleUnlaedenWeightFee = " + vehicleUnlaedenWeightFee);
            
            // The registration fee is charged only when the service is not an amendment, a carrier
            // type change or a weight change; otherwise it stays 0 and the RF keys are not
            // written.
            double vehicleRegistrationFee = 0;
            if(!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                // The vehicle type in the key follows the same weight test as the lookup, so the
                // key and the rate always agree on TT or AA.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                                        + FeeTypes.RF
                                        + (maximumGrossWeight > 10000 ? VehicleTypes.TT :  VehicleTypes.AA)
                                        + 0
                                        + CarrierTypes.ALL
                                        + CommadityClasses.A
                                        + 0
                                        + vehicle.getFeeComputationDate()
                                        + maximumGrossWeight
                                        + vehicle.getMonths()
                                        + true);
                // Uses the maximum gross weight, not the unladen weight. For example, 26000 is
                // looked up as type TT with weight 26000, and 8000 as type AA with weight 8000.
                vehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                    FeeTypes.RF,
                                                    (maximumGrossWeight > 10000 ) ? VehicleTypes.TT :  VehicleTypes.AA,
                                                    0,
                                                    CarrierTypes.ALL,
                                                    CommadityClasses.A,
                                                    0,
                                                    vehicle.getFeeComputationDate(),
                                                    maximumGrossWeight,
                                                    vehicle.getMonths(),
                                                    true);
               
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE,vehicleRegistrationFee.ToString() ?? "");
                logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationFee);
				
            } //ServiceTypes.AMEND_VEHICLE
            
            // These three stay 0 for vehicles of 10000 or less, so they add nothing to the sum in
            // that band.
            double vehicleCvraFee = 0;
            double vehicleCtipFee = 0;
            double cvraMotorVehicleWeightFee = 0;
            // The CVRA weight fee applies to the heavier band whatever the service type. Only the
            // two fees nested inside it also depend on the service.
            if(maximumGrossWeight > 10000)
            {
                // Key text for the CF lookup, in the same order as the arguments of the call that
                // follows.
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                    + FeeTypes.CF
                                    + VehicleTypes.AA
                                    + 0
                                    + CarrierTypes.ALL
                                    + CommadityClasses.A
                                    + 0
                                    + vehicle.getFeeComputationDate()
                                    + (maximumGrossWeight)
                                    + vehicle.getMonths()
                                    + true);
                // Type AA and axles 0 are fixed here. Only the maximum gross weight and the months
                // vary the result.
                cvraMotorVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                       FeeTypes.CF,
                                                       VehicleTypes.AA,
                                                       0,
                                                       CarrierTypes.ALL,
                                                       CommadityClasses.A,
                                                       0,
                                                       vehicle.getFeeComputationDate(),
                                                       (maximumGrossWeight),
                                                       vehicle.getMonths(),
                                                       true);
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, cvraMotorVehicleWeightFee.ToString() ?? "");
			    logger.Debug("CVRAMotorVehicleWeightFee = " + cvraMotorVehicleWeightFee);

                
                              
                // Same three service exclusions as the registration fee. For those services only
                // the CF weight fee is charged in the heavy band.
                if(!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    // The weight position in this key is 0, matching the lookup that follows.
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction()
                                        + FeeTypes.GF
                                        + VehicleTypes.AA
                                        + 0
                                        + CarrierTypes.ALL
                                        + CommadityClasses.A
                                        + 0
                                        + vehicle.getFeeComputationDate()
                                        + 0
                                        + vehicle.getMonths()
                                        + true);
                    // The vehicle's weight is not passed (0 in the weight position), so this
                    // lookup depends on the jurisdiction, date and months but not on how heavy the
                    // vehicle is.
                    vehicleCvraFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                FeeTypes.GF,
                                                VehicleTypes.AA,
                                                0,
                                                CarrierTypes.ALL,
                                                CommadityClasses.A,
                                                0,
                                                vehicle.getFeeComputationDate(),
                                                0,
                                                vehicle.getMonths(),
                                                true);
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, vehicleCvraFee.ToString() ?? "");
                    logger.Debug("CVRAMotorVehicleFee = " + vehicleCvraFee);
                    
                    // Vehicles of type BS skip the CTIP lookup, so vehicleCtipFee stays 0 for them
                    // and its keys are not written.
                    if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        // Unlike the other keys, the axle and final parts are appended as literal
                        // strings here, so this key ends in lowercase "true".
                        response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction()
                                            + FeeTypes.AF
                                            + VehicleTypes.AA
                                            + "0"
                                            + CarrierTypes.ALL
                                            + CommadityClasses.A
                                            + 0
                                            + vehicle.getFeeComputationDate()
                                            + maximumGrossWeight
                                            + vehicle.getMonths()
                                            + "true");
                        // The CTIP rate is looked up by maximum gross weight and months, with the
                        // same fixed type, carrier and class as the CVRA lookups.
                        vehicleCtipFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                    FeeTypes.AF,
                                                    VehicleTypes.AA,
                                                    0,
                                                    CarrierTypes.ALL,
                                                    CommadityClasses.A,
                                                    0,
                                                    vehicle.getFeeComputationDate(),
                                                    maximumGrossWeight,
                                                    vehicle.getMonths(),
                                                    true);
                        response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE,vehicleCtipFee.ToString() ?? "");
                        logger.Debug("CTIPMotorVehicleFee = " + vehicleCtipFee);
                    }
                } //ServiceTypes.AMEND_VEHICLE
            }
            // The licence fee is built from a rate per 1000 of the rounded purchase price. Both
            // values stay 0 for the excluded services.
            double licenceFeeRate = 0;
            double vehicleLicenceFee = 0;
            if(!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                // Years since purchase fills the weight position of this key, matching the lookup
                // that follows.
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction()
                                + FeeTypes.TR
                                + VehicleTypes.AA
                                + 0
                                + CarrierTypes.ALL
                                + CommadityClasses.A
                                + 0
                                + vehicle.getFeeComputationDate()
                                + yearsSincePurchage
                                + vehicle.getMonths()
                                + true);
                // The rate is looked up by vehicle age rather than weight, by passing
                // yearsSincePurchage where the other calls pass a weight.
                licenceFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                            FeeTypes.TR,
                                            VehicleTypes.AA,
                                            0,
                                            CarrierTypes.ALL,
                                            CommadityClasses.A,
                                            0,
                                            vehicle.getFeeComputationDate(),
                                            yearsSincePurchage,
                                            vehicle.getMonths(),
                                            true);
                
                logger.Debug("VehicleLicenceFee from database = " + licenceFeeRate);

                // The raw price is recorded before rounding, so the response shows both the
                // entered value and the value actually used.
                double vehiclePurchasePrice = vehicle.getPurchasePrice();
                logger.Debug("Vehicle Purchase price = " + vehiclePurchasePrice);
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, vehiclePurchasePrice.ToString() ?? "");
                // The price is rounded to an odd multiple of 100 (see getRoundedPurchasePrice),
                // for example 12456 becomes 12500.
                vehiclePurchasePrice = getRoundedPurchasePrice(vehiclePurchasePrice);
                logger.Debug("Rounded Vehicle Purchase price = " + vehiclePurchasePrice);
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, vehiclePurchasePrice.ToString() ?? "");
                // The rate is divided by 1000 first. For example, a rate of 6.5 with a rounded
                // price of 12300 gives 0.0065 * 12300 = 79.95 before roundFee.
                vehicleLicenceFee = licenceFeeRate / 1000 * vehiclePurchasePrice;
                // Rounded here on its own, so the sum below adds an already rounded licence fee.
                vehicleLicenceFee = roundFee(vehicleLicenceFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, vehicleLicenceFee.ToString() ?? "");
                // The formula text uses the rounded price, so it reproduces the fee before
                // roundFee.
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, (licenceFeeRate / 1000).ToString()   + " * " + vehiclePurchasePrice);
                logger.Debug("VehicleLicenceFee = " + licenceFeeRate / 1000  + " * " + vehiclePurchasePrice);
                logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee);
				
            } 
            // The unrounded percentage is recorded first. Only the value after
            // roundPercentageTravel is used in the formula string and in the sum.
            double travelPercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, travelPercentage.ToString() ?? "");
            travelPercentage = roundPercentageTravel(travelPercentage);
            // The formula string lists the six parts in a fixed order that differs from the order
            // in the sum and in the debug log below. Because the parts are only added, the total
            // is the same.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "("
                                                        + vehicleUnlaedenWeightFee.ToString()
                                                        + "+"
                                                        + vehicleRegistrationFee.ToString()
                                                        + "+"
                                                        + cvraMotorVehicleWeightFee.ToString()
                                                        + "+"
                                                        + vehicleCvraFee.ToString()
                                                        + "+" + vehicleCtipFee.ToString()
                                                        + "+" + vehicleLicenceFee.ToString()
                                                        + ")*("
                                                        + travelPercentage.ToString()
                                                        + "/"
                                                        + 100
                                                        + ")");
            
            // The sum of all six parts is scaled by the percentage as a fraction. For example,
            // parts summing to 500 with 40 percent travel give 500 * 0.4 = 200.
            double newFees = (vehicleUnlaedenWeightFee
                                            + cvraMotorVehicleWeightFee
                                            + vehicleRegistrationFee
                                            + vehicleLicenceFee
                                            + vehicleCtipFee
                                            + vehicleCvraFee
                                            ) * (travelPercentage / 100);
            logger.Debug("newFees = (" + vehicleUnlaedenWeightFee.ToString() +
                                            "+" + cvraMotorVehicleWeightFee.ToString() +
                                            "+" + vehicleRegistrationFee.ToString() +
                                            "+" + vehicleLicenceFee.ToString() +
                                            "+" + vehicleCtipFee.ToString() +
                                            "+" + vehicleCvraFee.ToString() +
                                            ")*" + (travelPercentage / 100).ToString() );
            // Results from 0.01 to 0.99 inclusive are raised to 1, so a small nonzero fee is never
            // charged below 1. For example, 40 at 2 percent gives 0.8, which becomes 1. A result
            // of 0, anything under 0.01, and values just above 0.99 such as 0.995 are left as they
            // are.
            if(newFees <= 0.99 && newFees >= 0.01 )
                newFees = 1;
            // Rounding happens after the minimum check, so a value raised to 1 goes through
            // roundFee as 1.
            newFees = roundFee(newFees);
            // This key holds the value after both the minimum check and roundFee.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
			
            logger.Debug("EXIT");
        }

		/// <summary>
		/// Any axle count above 2 maps to 3, and everything else, including 0 or 1, maps to 2. For
		/// example, 1 becomes 2, 2 stays 2 and 6 becomes 3.
		/// </summary>
		private int getVehicleAxles(VehicleBase vehicle)
		{
			return vehicle.getAxels() > 2 ? 3 : 2;
		}

		/// <summary>
		/// Mirrors getNewFees for the old registration and writes OLD_ and CREDIT_ keys. It adds
		/// plate transfer to the excluded services and uses the old travel percentage. It also
		/// shortens the month count for the CVRA weight fee when the supplement is an add with
		/// transfer.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
		    string debugKey = this.debugKey(vehicle, jurisdiction);
                
		   
		    logger.Debug("ENTRY" + debugKey);
		    logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
            logger.Debug("FleetBase = " + fleet + debugKey);
		    logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
		    logger.Debug("WeightGroup = " + weightGroup + debugKey);
		    logger.Debug("VehicleBase = " + vehicle + debugKey);
		    // Here age is measured to the vehicle's fee computation date, so the licence rate can
		    // differ from getNewFees for the same vehicle.
		    int yearsSincePurchage = getYearsSincePurchage(vehicle.getPurchaseDate(),
		        vehicle.getFeeComputationDateAsDate());
		    response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString());
		    logger.Debug("YearsInService = " + yearsSincePurchage);

		    // Same weight group lookup as getNewFees, so both methods place a vehicle in the same
		    // band.
		    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
		        jurisdiction.getJurisdiction());
		    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
		    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

		    int vehicleUnladenWeight = vehicle.getUnladenWeight();
		    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
		    logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight);

		    // Stays 0 for vehicles over 10000, as in getNewFees.
		    double vehicleUnlaedenWeightFee = 0;
		    // Uses the same 10000 boundary as getNewFees. A maximum gross weight of exactly 10000
		    // also gets the unladen-weight fee here.
		    if (maximumGrossWeight < 10001)
		    {
		        // Key text for the credit UF lookup. Its parts match the getNewFees version and go
		        // under the OLD_ key.
		        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
		                                                                       + FeeTypes.UF
		                                                                       + VehicleTypes.AA
		                                                                       + getVehicleAxles(vehicle)
		                                                                       + CarrierTypes.ALL
		                                                                       + CommadityClasses.A
		                                                                       + 0
		                                                                       + vehicle.getFeeComputationDate()
		                                                                       + vehicleUnladenWeight
		                                                                       + vehicle.getMonths()
		                                                                       + true);
		        // Same lookup arguments as the new-fee UF lookup, so for the same vehicle and date
		        // both methods get the same unladen-weight fee.
		        vehicleUnlaedenWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
		            FeeTypes.UF,
		            VehicleTypes.AA,
		            getVehicleAxles(vehicle),
		            CarrierTypes.ALL,
		            CommadityClasses.A,
		            0,
		            vehicle.getFeeComputationDate(),
		            vehicleUnladenWeight,
		            vehicle.getMonths(),
		            true);
		    }
		    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, vehicleUnlaedenWeightFee.ToString() ?? "");
		    logger.Debug("VehicleUnlaedenWeightFee = " + vehicleUnlaedenWeightFee);

		    double vehicleRegistrationFee = 0;
		    // Plate transfer is excluded here but not in getNewFees, so a plate transfer charges a
		    // new registration fee but credits none.
		    if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
		    {
		        // The final part of this key is False, matching the false passed to the lookup
		        // that follows. Every other key in the class ends in True or true.
		        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
		                                                                    + FeeTypes.RF
		                                                                    +
		                                                                    (maximumGrossWeight > 10000
		                                                                        ? VehicleTypes.TT
		                                                                        : VehicleTypes.AA)
		                                                                    + 0
		                                                                    + CarrierTypes.ALL
		                                                                    + CommadityClasses.A
		                                                                    + 0
		                                                                    + vehicle.getFeeComputationDate()
		                                                                    + maximumGrossWeight
		                                                                    + vehicle.getMonths()
		                                                                    + false);
		        // The only lookup in the class that passes false as the last argument. The other
		        // arguments match the new-fee registration lookup.
		        vehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(),
		            FeeTypes.RF,
		            (maximumGrossWeight > 10000) ? VehicleTypes.TT : VehicleTypes.AA,
		            0,
		            CarrierTypes.ALL,
		            CommadityClasses.A,
		            0,
		            vehicle.getFeeComputationDate(),
		            maximumGrossWeight,
		            vehicle.getMonths(),
		            false);

		        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, vehicleRegistrationFee.ToString() ?? "");
		        logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationFee);
				
		    }
		        //ServiceTypes.AMEND_VEHICLE

            double vehicleCvraFee = 0;
            double vehicleCtipFee = 0;
            double cvraMotorVehicleWeightFee = 0;
            // Only the CVRA weight fee uses this month count. The GF, AF, TR, RF and UF lookups
            // below still pass the vehicle's full months.
            int diffMonth = 0;
            // With an add-with-transfer supplement, one month fewer is credited. For example, 12
            // months become 11.
            if(SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()))
            {
                diffMonth = vehicle.getMonths() - 1;
            }
            else
            {
                diffMonth = vehicle.getMonths();
            }
            // Same heavy-band test as getNewFees. The CF weight fee here applies to every service
            // type.
            if(maximumGrossWeight > 10000)
            {
                // The key records diffMonth rather than the full months, so it shows the month
                // count actually used.
                response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                    + FeeTypes.CF
                                    + VehicleTypes.AA
                                    + 0
                                    + CarrierTypes.ALL
                                    + CommadityClasses.A
                                    + 0
                                    + vehicle.getFeeComputationDate()
                                    + maximumGrossWeight
                                    + diffMonth
                                    + true);
                // A month count of 0, for example 1 month with an add-with-transfer, skips the
                // lookup and credits nothing for this fee. The key above is still recorded.
                if(diffMonth == 0)
                {
                    cvraMotorVehicleWeightFee = 0;
                }
                else
                {
                    // Identical to the new-fee CF lookup except that diffMonth replaces the
                    // vehicle's months.
                    cvraMotorVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                           FeeTypes.CF,
                                                           VehicleTypes.AA,
                                                           0,
                                                           CarrierTypes.ALL,
                                                           CommadityClasses.A,
                                                           0,
                                                           vehicle.getFeeComputationDate(),
                                                           maximumGrossWeight,
                                                           diffMonth,
                                                           true);
                }
			    
                response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, cvraMotorVehicleWeightFee.ToString() ?? "");
			    logger.Debug("CVRAMotorVehicleWeightFee = " + cvraMotorVehicleWeightFee);


                
                // Same four exclusions as the credit registration fee. For those services only the
                // CF weight fee is credited in the heavy band.
                if(!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                        && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
                        && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                        && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    // This key uses the full months, unlike the CF key above, matching the lookup
                    // that follows.
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction()
                                        + FeeTypes.GF
                                        + VehicleTypes.AA
                                        + 0
                                        + CarrierTypes.ALL
                                        + CommadityClasses.A
                                        + 0
                                        + vehicle.getFeeComputationDate()
                                        + 0
                                        + vehicle.getMonths()
                                        + true);
                    // As in getNewFees, no weight is passed here, and the month count is not
                    // reduced by the transfer rule.
                    vehicleCvraFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                FeeTypes.GF,
                                                VehicleTypes.AA,
                                                0,
                                                CarrierTypes.ALL,
                                                CommadityClasses.A,
                                                0,
                                                vehicle.getFeeComputationDate(),
                                                0,
                                                vehicle.getMonths(),
                                                true);
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, vehicleCvraFee.ToString() ?? "");
                    logger.Debug("CVRAMotorVehicleFee = " + vehicleCvraFee);

                    // Type BS vehicles get no CTIP credit, so vehicleCtipFee stays 0 for them.
                    if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        // Unlike the matching key in getNewFees, this one appends the bool, so it
                        // ends in "True".
                        response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction()
                                            + FeeTypes.AF
                                            + VehicleTypes.AA
                                            + "0"
                                            + CarrierTypes.ALL
                                            + CommadityClasses.A
                                            + 0
                                            + vehicle.getFeeComputationDate()
                                            + maximumGrossWeight
                                            + vehicle.getMonths()
                                            + true);
                        // Uses the full months and the maximum gross weight, the same as the
                        // new-fee CTIP lookup.
                        vehicleCtipFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                    FeeTypes.AF,
                                                    VehicleTypes.AA,
                                                    0,
                                                    CarrierTypes.ALL,
                                                    CommadityClasses.A,
                                                    0,
                                                    vehicle.getFeeComputationDate(),
                                                    maximumGrossWeight,
                                                    vehicle.getMonths(),
                                                    true);
                        response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE,vehicleCtipFee.ToString() ?? "");
                        logger.Debug("CTIPMotorVehicleFee = " + vehicleCtipFee);
                    }
                } //ServiceTypes.AMEND_VEHICLE
            }
            double licenceFeeRate = 0;
            double vehicleLicenceFee = 0;
            // The licence credit follows the same four exclusions. For those services both values
            // stay 0.
            if(!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction()
                                    + FeeTypes.TR
                                    + VehicleTypes.AA
                                    + 0
                                    + CarrierTypes.ALL
                                    + CommadityClasses.A
                                    + 0
                                    + vehicle.getFeeComputationDate()
                                    + yearsSincePurchage
                                    + vehicle.getMonths()
                                    + true);
                // The rate is looked up by the age measured to the fee computation date, with the
                // vehicle's full months.
                licenceFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                            FeeTypes.TR,
                                            VehicleTypes.AA,
                                            0,
                                            CarrierTypes.ALL,
                                            CommadityClasses.A,
                                            0,
                                            vehicle.getFeeComputationDate(),
                                            yearsSincePurchage,
                                            vehicle.getMonths(),
                                            true);
                logger.Debug("VehicleLicenceFee from database = " + licenceFeeRate);

                // The same rounding rule as the new fee is applied to the same purchase price, so
                // the two licence fees differ only through the rate.
                double vehiclePurchasePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, vehiclePurchasePrice.ToString() ?? "");
                logger.Debug("Vehicle Purchase price = " + vehiclePurchasePrice);
                vehiclePurchasePrice = getRoundedPurchasePrice(vehiclePurchasePrice);
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, vehiclePurchasePrice.ToString() ?? "");
                logger.Debug("Rounded Vehicle Purchase price = " + vehiclePurchasePrice);
                // For example, a rate of 5 and a rounded price of 20100 give 0.005 * 20100 = 100.5
                // before roundFee.
                vehicleLicenceFee = licenceFeeRate / 1000 * vehiclePurchasePrice;
                vehicleLicenceFee = roundFee(vehicleLicenceFee);
                response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, vehicleLicenceFee.ToString() ?? "");
                response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, (licenceFeeRate / 1000).ToString()   + " * " + vehiclePurchasePrice);
                logger.Debug("VehicleLicenceFee = " + licenceFeeRate / 1000  + " * " + vehiclePurchasePrice);
                logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee);
            }

            // The old travel percentage scales the credit, while getNewFees uses the new
            // percentage. The raw value is recorded before rounding.
            double travelPercentage = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, travelPercentage.ToString() ?? "");
            travelPercentage = roundPercentageTravel(travelPercentage);
		    // The formula text uses the same part order as NEW_FEE_COMPUTE, so the two strings can
		    // be compared side by side.
		    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "("
		                                                  + vehicleUnlaedenWeightFee.ToString()
		                                                  + "+"
		                                                  + vehicleRegistrationFee.ToString()
		                                                  + "+"
		                                                  + cvraMotorVehicleWeightFee.ToString()
		                                                  + "+"
		                                                  + vehicleCvraFee.ToString()
		                                                  + "+" + vehicleCtipFee.ToString()
		                                                  + "+" + vehicleLicenceFee.ToString()
		                                                  + ")*("
		                                                  + travelPercentage.ToString()
		                                                  + "/"
		                                                  + 100
		                                                  + ")");
		    logger.Debug("newFees = (" + vehicleUnlaedenWeightFee.ToString() +
		                 "+" + cvraMotorVehicleWeightFee.ToString() +
		                 "+" + vehicleRegistrationFee.ToString() +
		                 "+" + vehicleLicenceFee.ToString() +
		                 "+" + vehicleCtipFee.ToString() +
		                 "+" + vehicleCvraFee.ToString() +
		                 ")*" + (travelPercentage / 100).ToString());
		    // The six credit parts are summed and scaled by the rounded old percentage as a
		    // fraction.
		    double creditFees = (vehicleUnlaedenWeightFee
		                                   + cvraMotorVehicleWeightFee
		                                   + vehicleRegistrationFee
		                                   + vehicleLicenceFee
		                                   + vehicleCtipFee
		                                   + vehicleCvraFee
		                                   ) * (travelPercentage / 100);
		    // The same 0.01 to 0.99 minimum rule as the new fee applies, so a small nonzero credit
		    // becomes 1.
		    if(creditFees <= 0.99 && creditFees >= 0.01 )
		        creditFees = 1;
            // Rounded after the minimum check, as in getNewFees.
            creditFees = roundFee(creditFees);

            // Records the plain sum of the six parts before the percentage, the minimum check and
            // rounding. For example, 300 with a percentage of 25 records 300 here, while the
            // credit itself is 75.
            response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, (vehicleUnlaedenWeightFee + cvraMotorVehicleWeightFee + vehicleRegistrationFee + vehicleLicenceFee + vehicleCtipFee + vehicleCvraFee).ToString() ?? "");
            // This key holds the credit after both the minimum check and roundFee.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString() ?? "");
		    logger.Debug("creditFees = " + creditFees);
		    logger.Debug("VehicleFeeResponse = " + response);
			
		    logger.Debug("EXIT");
		}

        /// <summary>
        /// Returns an odd multiple of 100. The fraction is dropped, the whole hundreds are taken,
        /// and an even hundreds count is moved up by one. For example, 12345.67 gives 123, which is
        /// odd, so 12300; 12456 gives 124, so 12500; 0 gives 100.
        /// </summary>
        public double getRoundedPurchasePrice(double x)
        {
            // The cast applies before the division, so the fraction is cut off first and the
            // division by 100 is integer division. For example, 12399.99 becomes 12399, then 123.
            int next = (int)x / 100;
            // Only even counts are bumped. A negative price truncates toward zero and gives an odd
            // remainder of -1, so -150 gives -1 and then -100.
            if (next % 2 == 0)
                next++;
            // The multiplication is done in int and widened to double on assignment, so the result
            // always has no fraction.
            x = next * 100;
            return x;
            
        }



        public double calculateInterest(InterestReateObj[] interestReateObj, 
                                        double totalDueCalc,
                                        DateTime startDate,
                                        DateTime endDate)
        {
            return 0;
        }
    
	}
}
