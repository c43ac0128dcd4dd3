using System;
using System.Diagnostics;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ri
{
	/// <summary>
	/// Provides Rhode Island Fee Calculation Extended Logic.
	/// </summary>	
	public abstract class RhodeIslandFeeCalculator : VehicleFeeCalculator
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(RhodeIslandFeeCalculator));

		/// <summary>
		/// Overrides Base Juris fee Calculator Method.
		/// Currently No Customization with This Jurisdiction
		/// </summary>
		/// <param name="request"></param>
		/// <param name="response"></param>
		public override void calculateBaseJurisFee(dto.VehicleFeeRequest request, dto.VehicleFeeResponse response)
		{
			//Do Nothing for RI
		}

		/// <summary>
		/// Rounds to 2 decimals with AwayFromZero rounding
		/// </summary>
		/// <param name="r"></param>
		/// <returns></returns>
		public override double roundFee(double r)
		{
			// Going through decimal keeps a midpoint such as 2.675, which is not exact as a
			// double, from rounding down. AwayFromZero sends 0.125 to 0.13 and -0.125 to -0.13.
			decimal d = decimal.Round((decimal)r, 2, MidpointRounding.AwayFromZero);
			return (double)d;
		}


		/**
		 * Based on the vehicle attributes determines the Fee Type (BF or CF)
		 */
		public string getFeeType(VehicleBase vehicle)
		{
			// Buses get fee type BF. All other vehicle types get CF, so this and getVehicleType
			// must agree with the bus test in the fee methods.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.BF;
			}
			else
			{
				return FeeTypes.CF;
			}
		}

		/**
		 * Based on the vehicle attributes determines the vehicle type (BS or AA.)
		 */
		public string getVehicleType(VehicleBase vehicle)
		{
			// Any vehicle type other than BS is reported as AA when looking up rates.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.BS;
			}
			else
			{
				return VehicleTypes.AA;
			}
		}

		/**
		 * Determines whether credits are calculated and applied on delete transactions.
		 * 
		 * Currently, credits are NOT permitted.
		 */
		public override bool isCreditAllowedOnDelete()
		{
			// Returning false means deletions in this jurisdiction produce no credit.
			return false;
		}

		/**
		 * Determines whether fleet to fleet transfers are permitted.
		 * 
		 * Currently, fleet to fleet transfers ARE permitted.
		 */
		public override bool isFleetToFleetTransferAllowed()
		{
			// Returning true allows vehicles to move between fleets.
			return true;
		}

		/// <summary>
		/// When a vehicle moves between fleets, credit is allowed where this is the base
		/// jurisdiction.
		/// </summary>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		/**
		 * Calculate the total base jurisdiction new fees:<br>
		 * 
		 * <code>newFees = feeRate * jurisdiction.getPercentTravelNew() / 100.0;</code>
		 * <p>
		 * The fee rate is looked up by number of seats for buses, otherwise by the maximum gross weight
		 * of the vehicle's weight group.
		 * </p>
		 * 
		 * @param query
		 * @param fleet
		 * @param jurisdiction
		 * @param weightGroup
		 * @param vehicle
		 * @param response
		 */
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, dto.VehicleFeeResponse response)
		{
			string debugKeyStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyStr);
			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);

			double percentageTravel = jurisdiction.getPercentTravelNew();
			
			// The comparison with null is never true for a double's ToString, so the raw value is
			// always recorded.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString()==null?"":percentageTravel.ToString());
			
			
			// The unrounded percentage is recorded first, so the review shows both the raw value
			// and the rounded value used in the formula.
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());
			
			double feeRate = 0d;
			
			// Only vehicles of type BS are rated by seat count. Every other type falls to the
			// weight branch, so getFeeType and getVehicleType must use the same test.
			if(VehicleTypes.BS.Equals(vehicle.getVehicleType())){
				int noOfSeat = vehicle.getSeats();
				logger.Debug("noOfSeat = " + noOfSeat.ToString());
				
				// This key string is assembled from the same arguments passed to getFeeRate below,
				// in the same order, so the review can show which rate row was looked up. If the
				// call changes, this string must change with it.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
						+ vehicle.getFeeComputationDate() + noOfSeat.ToString() + vehicle.getMonths().ToString() + true.ToString());
				
				//Getting Fee rate for the number of seats
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), noOfSeat, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeRate.ToString()==null?"":feeRate.ToString());
			}else{
				// Non-bus vehicles are rated by the maximum gross weight of their weight group in
				// this jurisdiction, not by their own weight.
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKeyStr);
				
				// This must mirror the arguments of the weight-based getFeeRate call below, with
				// the gross weight in place of the seat count.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
						+ vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
						0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString()==null?"":feeRate.ToString());
			}
			
			// This formula text is built from the rounded percentage and must stay in step with
			// the multiplication below it.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel.ToString() + "/" + 100.ToString() + ")");
			
			// New fees are not reduced by months or rounded here; the product is recorded as
			// NEW_FEE_BEFORE_ROUND. Example: feeRate 400 and percentageTravel 25 give 400 * 25 /
			// 100.0 = 100.
			double newFees = feeRate * percentageTravel / 100.0;
			

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString()==null?"":newFees.ToString());
			logger.Debug("newFees = " + newFees.ToString() + debugKeyStr);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}

		/**
		 * Calculate the total base jurisdiction <i>unused/rebated</i> credit fees.<br>
		 * When <i>vehicle.getMonths() == 0</i> the credit stays 0.<br>
		 * 
		 * <code>creditFees = feeRate * jurisdiction.getPercentTravelOld() / 100.0;</code>
		 * <p>
		 * The fee rate is looked up by number of seats for buses, otherwise by the maximum gross weight
		 * of the vehicle's weight group.
		 * </p>
		 * 
		 * @param query
		 * @param fleet
		 * @param jurisdiction
		 * @param weightGroup
		 * @param vehicle
		 * @param response
		 */
		
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, dto.VehicleFeeResponse response) 
		{
			string debugKeyStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyStr);
			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);

			double oldFees = 0d;

			// A vehicle with zero or negative months skips every lookup and records a credit of 0,
			// so none of the OLD_* step keys are set for it.
			if (vehicle.getMonths() > 0)
			{
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString()==null?"":percentageTravel.ToString());
				
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());
				
				double feeRate = 0d;
				
				
				if(VehicleTypes.BS.Equals(vehicle.getVehicleType())){
					int noOfSeat = vehicle.getSeats();
					logger.Debug("noOfSeat = " + noOfSeat.ToString());
					
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
							+ vehicle.getFeeComputationDate() + noOfSeat.ToString() + vehicle.getMonths().ToString() + true.ToString());
					
					//Getting Fee rate for the vehicle
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), noOfSeat, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, feeRate.ToString()==null?"":feeRate.ToString());
				}else{
					int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKeyStr);
					
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
							+ vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
					
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
							0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString()==null?"":feeRate.ToString());
				}
				
				
				// Electric and hybrid rates are always recorded as zero on the credit side for
				// this jurisdiction.
				response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "0");
				response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "0");
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel.ToString() + "/" + 100.ToString() + ")");
				
				// Same formula as new fees but with the old travel percentage. Example: feeRate
				// 300 and percentageTravel 40 give 300 * 40 / 100.0 = 120.
				oldFees = feeRate * percentageTravel / 100.0;
			}
			
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString()==null?"":oldFees.ToString());
			logger.Debug("oldFees = " + oldFees.ToString() + debugKeyStr);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}
	}

	/**
	 * RI Base Jurisdiction Fee Calculation Extended Logic.
	 */
	public class RhodeIslandFeeCalculator01012000 : RhodeIslandFeeCalculator
	{
	}
}
