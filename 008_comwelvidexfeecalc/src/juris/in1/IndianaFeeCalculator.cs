using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.in1
{
	/// <summary>
	/// This is mother for all Indiana fee calculators.
	/// </summary>
	public abstract class IndianaFeeCalculator : VehicleFeeCalculator
	{	
		/// <summary>
		/// The logger is shared by every Indiana calculator subclass, since it is keyed to this
		/// base type.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(IndianaFeeCalculator));

        /// <summary>
        /// This method retrieves the base jurisdiction fees. 
        /// The fee might be pro-rated based on the number of months left in the annual period.
        /// </summary>
        /// <param name="request"> VehicleFeeRequest data request from client</param>
        /// <param name="response"> VehicleFeeResponse data return to client</param>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
            //no need to implement calculateBaseJurisFee as fees are passed prorated
            //from the client
		}

        /// <summary>
        /// If the vehicle's weight group is Bus, we must look it up as "GF" fees
        /// if the vehicle's weight group is Light Truck 
        /// 	we must look it up as "TF" taxes or "GF" fees
        /// </summary>
        public string getFeeType(VehicleBase vehicle, bool isTax)
		{
			// Buses always map to GF, whether the tax type or the fee type is asked for.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.GF;
			}
			else if (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
			{
				if (isTax)
				{
					return FeeTypes.TF;
				}
				else
				{
					return FeeTypes.GF;
				}
			}
			else
			{
				// Every type other than bus or light truck uses TF for tax and CF for fees.
				if (isTax)
				{
					return FeeTypes.TF;
				}
				else
				{
					return FeeTypes.CF;
				}
			}
		}

		/// <summary>
		/// when the vehicle's weight group is Bus, we must look it up as "BS" else
		///  when the vehicle's weight group is Light Truck , we must look it up as "LT"
		///  otherwise look it up as "TT"
		///  
		/// </summary>
		public string getVehicleType(VehicleBase vehicle)
		{
			// Any vehicle type that is not a bus or a light truck is looked up as TT.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.BS;
			}
			else if (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.LIGHT_TRUCK;
			}
			else
			{
				return VehicleTypes.TT;
			}
		}

        /// <summary>
        /// This method determines if the jurisdiction allows credit on delete.  
        /// </summary>
        /// <returns>true, if the jurisdiction allows prorated fee credit on delete.</returns> 
        public override bool isCreditAllowedOnDelete()
		{
			// Indiana gives no prorated credit when a vehicle is deleted.
			return false;
		}

        /// <summary>
        /// This method determines if the jurisdiction allows credit on transfer.  
        /// </summary>
        /// <returns>true, if the jurisdiction allows fleet credit on transfer.</returns>
		public override bool isFleetToFleetTransferAllowed()
		{
			// Vehicles may move between fleets.
			return true;
		}

        /// <summary>
        /// This method determines if the base jurisdiction allows credit on transfer.  
        /// </summary>
        /// <returns>true, if the base jurisdiction allows fleet transfer.</returns>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			// A fleet transfer into Indiana as the base jurisdiction carries no credit.
			return false;
		}


        /// <summary>
        /// This method performs the required calculations for new Part month fees.
        /// </summary>
        /// <param name="query"> com.welvidex.feecalc.busobj.Query object to query from database.</param>
        /// <param name="fleet">FleetBase object</param>
        /// <param name="jurisdiction">Jurisdiction object</param>
        /// <param name="weightGroup">WeightGroupBase object</param>
        /// <param name="vehicle">VehicleBase object</param>
        /// <param name="response">VehicleFeeResponse object containing detailed calculation data</param> 
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
							
			// Both rates start at zero. For a bus, taxFeeRate is never looked up, so the sum below
			// adds only the fee rate.
			double feeRate = new double();			
			double taxFeeRate = new double();
			
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // The weight is stored as text in the report. The same value feeds the rate lookups
            // below.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

            double percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
            // The raw percentage is recorded before rounding, so the report shows both the
            // client's value and the rounded one used in the formula.
            percentageTravel = this.roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			// Buses get only a fee rate. Every other vehicle type also gets an ownership tax rate.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) 
			{
                // The recorded key is the lookup arguments joined with no separator, so it
                // documents the lookup on the next line. It must be kept in step with that call's
                // arguments.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths()+true);
                feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
				logger.Debug("feeRate = " + feeRate+debugKey);
			}
			else 
			{
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths()+true);
                feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate+debugKey);

                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths()+true);
                taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, taxFeeRate.ToString());
				logger.Debug("taxFeeRate = " + taxFeeRate);
			}

            // This formula text must match the arithmetic on the next line, because the
            // hand-calculation report shows it to the user as the way the fee was worked out.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + ")*(" + percentageTravel + "/" + 100 + ")");
            // The fee is prorated by the rounded travel percentage, not the raw one. For example,
            // a fee rate of 100 and a tax rate of 20 at 50 percent travel give (100 + 20) * 50 /
            // 100 = 60. The result is left unrounded here.
            double newFees = (feeRate + taxFeeRate) * (percentageTravel) / 100; 

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees+ debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);						
		}


        /// <summary>
        /// This method performs the required calculations for credit Part month fees.
        /// </summary>
        /// <param name="query"> com.welvidex.feecalc.busobj.Query object to query from database.</param>
        /// <param name="fleet">FleetBase object</param>
        /// <param name="jurisdiction">Jurisdiction object</param>
        /// <param name="weightGroup">WeightGroupBase object</param>
        /// <param name="vehicle">VehicleBase object</param>
        /// <param name="response">VehicleFeeResponse object containing detailed calculation data</param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double oldFees = 0;
			// When the vehicle has no months, no rates are looked up and the credit stays 0. Only
			// the before-round credit is recorded in that case.
			if (vehicle.getMonths() > 0) 
			{				
				double feeRate = new double();			
				double taxFeeRate = new double();
				
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
                percentageTravel = this.roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) 
				{
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths()+true);
					feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate + debugKey);
				}
				else 
				{
                    // The bus branch and the non-bus branch share this same fee-rate lookup. Only
                    // the non-bus branch adds the tax lookup below.
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths()+true);
                    feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate + debugKey);

                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths()+true);
                    taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);                    
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate.ToString());
					logger.Debug("taxFeeRate = " + taxFeeRate);
				}

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + ")*(" + percentageTravel + "/" + 100 + ")");
                // This uses the same proration as new fees, but with the old travel percentage and
                // the old weight keys.
                oldFees = (feeRate + taxFeeRate) * (percentageTravel) / 100;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

        /// <summary>
        /// This method performs the required calculations rounding a fee.
        /// </summary>
        /// <param name="r"> double to be rounded.</param>
        /// <returns>rounded fee.</returns>
        public override double roundFee(double r)
		{
			int scale = 2;
			// The value goes through decimal so that cents round in base ten. With AwayFromZero,
			// 2.345 becomes 2.35 and -2.345 becomes -2.35, where banker's rounding would give
			// 2.34.
			decimal decimalValue = Decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)decimalValue;
        }

    }
}
