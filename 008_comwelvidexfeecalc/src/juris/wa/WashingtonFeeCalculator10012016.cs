/*
 * Computes Washington apportioned fees for one vehicle, producing a new-fee amount and a
 * credit-fee amount, each being summed fee-table rates multiplied by percent travel over 100.
 * getNewFees and getCreditFees each build a lookup key string, record it and the rate from
 * getFeeRate on the response under hand-calc keys, and finally store the unrounded total. Buses
 * are rated on a derived weight of seats times 150 plus unladen weight instead of the weight
 * group's maximum gross weight. getFeeType and getVehicleType pick the fee type and vehicle type
 * codes passed into every rate lookup, and the boolean overrides fix the credit and transfer
 * policy for this jurisdiction.
 */
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.wa
{
	public class WashingtonFeeCalculator10012016 : WashingtonFeeCalculator01012000
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(WashingtonFeeCalculator10012016));

		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{

		}

		/// <summary>
		/// Rounds to two decimals with halves going away from zero, through decimal so the rounding
		/// works on the decimal value: 2.345 gives 2.35 and -2.345 gives -2.35. A double outside
		/// decimal's range throws on the cast.
		/// </summary>
		public override double roundFee(double r)
		{
			int scale = 2;
			decimal baseDecimal = decimal.Round((decimal)r, scale, System.MidpointRounding.AwayFromZero);
			double dbl = (double) baseDecimal;
			return dbl;
		}

		/// <summary>
		/// True selects the RF fee type and false selects CF. The freight lookups pass FF directly
		/// instead of calling this.
		/// </summary>
		public string getFeeType(bool isRegistrationFee) 
		{
			if (isRegistrationFee) 
				return FeeTypes.RF;
			else 
				return FeeTypes.CF;
		}

		/// <summary>
		/// Only a TT or TR vehicle in a non-registration lookup maps to TT. Every registration
		/// lookup and every other vehicle type map to AA, so a TR trailer is rated as TT for weight
		/// and freight but as AA for registration.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle, bool isRegistrationFee) {
			if ((VehicleTypes.TT.Equals(vehicle.getVehicleType()) || VehicleTypes.TR.Equals(vehicle.getVehicleType())) && !isRegistrationFee) 
				return VehicleTypes.TT;
			else return VehicleTypes.AA;
		}

		/// <summary>
		/// Policy flag for the base calculator: deleting a vehicle earns no credit.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}

		/// <summary>
		/// Policy flag: vehicles may move from one fleet to another.
		/// </summary>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		/// <summary>
		/// Policy flag: a fleet transfer earns a credit.
		/// </summary>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		// This method calculates the new fees for a vehicle.
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// (WEIGHT FEE + FREIGHT FEE + REGISTRATION FEE) * PERCENT TRAVEL / 100

			string debugKeys = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKeys);
			logger.Debug("Query = " + query + debugKeys);
			logger.Debug("FleetBase = " + fleet + debugKeys );
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeys);
			logger.Debug("WeightGroup = " + weightGroup + debugKeys);
			logger.Debug("VehicleBase = " + vehicle + debugKeys);

			// The raw new percent travel is recorded before rounding, and only the rounded value
			// is used in the formula.
			double pt = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + pt);
			pt = roundPercentageTravel(pt);
			logger.Debug("After rounding Mileage Percentage = " + pt);

			double weightFeeRate = 0.0, freightFeeRate = 0.0;
			// Buses (BS) take the seat-based branch below. Every other type is rated on the weight
			// group's maximum gross weight.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKeys);

				// The key concatenates the same arguments, in the same order, that the next line
				// passes to getFeeRate. When the lookup arguments change, change both lines
				// together.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
				logger.Debug("weightFeeRate = " + weightFeeRate + debugKeys);

				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				freightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, "" + freightFeeRate);
				logger.Debug("freightFeeRate = " + freightFeeRate + debugKeys);

				// Registration stays 0 unless the condition below holds, so it then adds nothing
				// to the sum.
				double regisFeeRate=0.0;
				// Registration is charged for an added vehicle, an add with transfer, or
				// supplement number 0. In any other case its key and rate are not written to the
				// response.
				if (SupplementServiceTypes.ADD_VEHICLE.Equals(query.getSupplementType()) || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) || query.getSupplementNumber() == 0)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle, true) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					regisFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + regisFeeRate);
					logger.Debug("regisFeeRate = " + regisFeeRate + debugKeys);
				}
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate + "+" + freightFeeRate + "+" + regisFeeRate + ")*(" + pt + "/" + 100 + ")");
				// Example: weight 1000, freight 200, registration 50 and pt 40 give 1250 * 40 /
				// 100 = 500. The result is stored unrounded.
				double newFees = (weightFeeRate + freightFeeRate + regisFeeRate) * pt / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
				logger.Debug("newFees = " + newFees + debugKeys);
				logger.Debug("VehicleFeeResponse = " + response + debugKeys);
				logger.Debug("EXIT" + debugKeys);
			}
			else
			{
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				int unladenWeight = vehicle.getUnladenWeight();
				logger.Debug("unladenWeight = " + unladenWeight );
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
				// Each seat counts as 150 in the bus weight. For example, 40 seats and unladen
				// weight 20000 give 26000, which is used where other vehicles use maximum gross
				// weight.
				int totalWeight = numberOfSeats * 150 + unladenWeight;
				logger.Debug("totalWeight = " + totalWeight );
				// The seat fee comes from the same CF weight-fee lookup, with totalWeight in the
				// weight position.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + vehicle.getMonths() + true);
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + weightFeeRate);
				logger.Debug("seatFeeRate = " + weightFeeRate + debugKeys);

				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + vehicle.getMonths() + true);
				freightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, "" + freightFeeRate);
				logger.Debug("freightFeeRate = " + freightFeeRate + debugKeys);

				// Buses never include a registration fee, whatever the supplement type.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate + "+" + freightFeeRate + ")*(" + pt + "/" + 100 + ")");
				double newFees = (weightFeeRate + freightFeeRate) * pt / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
				logger.Debug("newFees = " + newFees + debugKeys);
				logger.Debug("VehicleFeeResponse = " + response + debugKeys);
				logger.Debug("EXIT" + debugKeys);
			}
		}

		// This method calculates the credit fees for a vehicle.
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// (WEIGHT FEE + FREIGHT FEE) * PERCENT TRAVEL / 100

			string debugKeys = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKeys);
			logger.Debug("Query = " + query + debugKeys);
			logger.Debug("FleetBase = " + fleet + debugKeys);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeys);
			logger.Debug("WeightGroup = " + weightGroup + debugKeys);
			logger.Debug("VehicleBase = " + vehicle + debugKeys);
			// With zero or negative months nothing is computed, and no credit entries are written
			// to the response.
			if (vehicle.getMonths() > 0)
			{
				// Credits use the old percent travel, recorded raw and then rounded the same way
				// as in getNewFees.
				double pt = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + pt);
				pt = roundPercentageTravel(pt);
				logger.Debug("After rounding Mileage Percentage = " + pt );

				double weightFeeRate = 0.0, freightFeeRate = 0.0;
				// Local copy of the months, so the adjustment below leaves the vehicle's own count
				// unchanged.
				int months = vehicle.getMonths();
				String currSupType = query.getSupplementType();
				// An add with transfer or a vehicle deletion credits one month fewer, for example
				// 5 becomes 4.
				if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(currSupType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(currSupType))
				{
					months--;
				}
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKeys);

					// The key records the adjusted months even when the lookup below is skipped.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
					// Months can only be 0 here after the decrement from 1. The rate is then 0 and
					// getFeeRate is not called.
					if (months == 0)
					{
						weightFeeRate = 0;
					}
					else
					{
						weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
					logger.Debug("weightFeeRate = " + weightFeeRate + debugKeys);

					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
					if (months == 0)
					{
						freightFeeRate = 0;
					}
					else
					{
						freightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, "" + freightFeeRate);
					logger.Debug("freightFeeRate = " + freightFeeRate + debugKeys );

					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate + "+" + freightFeeRate + ")*(" + pt + "/" + 100 + ")");
					// Example: weight 800, freight 100 and pt 50 give 900 * 50 / 100 = 450. The
					// amount is left unrounded.
					double oldFees = (weightFeeRate + freightFeeRate) * pt / 100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
					logger.Debug("oldFees = " + oldFees + debugKeys);
					logger.Debug("VehicleFeeResponse = " + response + debugKeys);
					logger.Debug("EXIT" + debugKeys);
				}
				else
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					int unladenWeight = vehicle.getUnladenWeight();
					logger.Debug("unladenWeight = " + unladenWeight);
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
					// Uses the same 150 per seat as getNewFees, so the new and credit amounts for
					// a bus use the same weight.
					int totalWeight = numberOfSeats * 150 + unladenWeight;
					logger.Debug("totalWeight = " + totalWeight);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + months + true);
					// A zero adjusted month count skips the seat-fee lookup, just as for other
					// vehicles.
					if (months == 0)
					{
						weightFeeRate = 0;
					}
					else
					{
						weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + weightFeeRate);
					logger.Debug("seatFeeRate = " + weightFeeRate + debugKeys);

					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + months + true);
					if (months == 0)
					{
						freightFeeRate = 0;
					}
					else
					{
						freightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, "" + freightFeeRate);
					logger.Debug("freightFeeRate = " + freightFeeRate + debugKeys);

					// A bus credit is seat fee plus freight fee, scaled by the rounded old percent
					// travel.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate + "+" + freightFeeRate + ")*(" + pt + "/" + 100 + ")");
					double oldFees = (weightFeeRate + freightFeeRate) * pt / 100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
					logger.Debug("oldFees = " + oldFees + debugKeys);
					logger.Debug("VehicleFeeResponse = " + response + debugKeys);
					logger.Debug("EXIT" + debugKeys);
				}
			}
		}
	}
}
