/*
 * Computes a vehicle's new fees and credit fees and writes every intermediate value into the
 * VehicleFeeResponse rather than returning anything. getNewFees and getCreditFees each take the
 * jurisdiction's percent of travel and round it with the inherited roundPercentageTravel. They
 * then fetch weight (or seat) and freight rates through the inherited getFeeRate and scale their
 * sum by that percent. getFeeType and getVehicleType pick the fee-type and vehicle-type codes
 * passed to each lookup. Buses use a weight derived from seats and unladen weight in place of the
 * weight group's maximum gross weight.
 */
using com.welvidex.feecalc;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.wa
{
	/// <summary>
	/// Calculate fees New, Credit The Weight Fee between the Set and Delete Dates. 
	/// Fees compute as the number of months between the Set Date and the Delete Date.
	/// </summary>
	public class WashingtonFeeCalculator12012016 : WashingtonFeeCalculator10012016
	{
		/// <summary>
		/// Static and shared by every instance; each debug line in the fee methods ends with
		/// debugKey so entries for one vehicle and jurisdiction can be picked out of the log.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(WashingtonFeeCalculator12012016));

		/// <summary>
		/// Overridden with an empty body, so calling it on this calculator writes nothing to the
		/// response.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		/// <summary>
		/// Round to two digits after the Decimal using the MidpointRounding.AwayFromZero method.
		/// </summary>
		/// <param name="r"> the Double to Round</param>
		/// <returns> double Rounded to 2 digits after the Decimal</returns>
		public override double roundFee(double r)
		{
			// Rounding is done in decimal, where 2.345 converts to exactly 2.345. With
			// AwayFromZero it becomes 2.35 rather than the 2.34 of banker's rounding, and -2.345
			// becomes -2.35.
			int integer = 2;
			decimal bd = decimal.Round(Convert.ToDecimal(r), integer, MidpointRounding.AwayFromZero);
			return Convert.ToDouble(bd);
		}

		/// <summary>
		/// Maps the flag to the fee-type code for getFeeRate: true gives FeeTypes.RF and false
		/// gives FeeTypes.CF. Freight lookups bypass this and pass FeeTypes.FF directly.
		/// </summary>
		public string getFeeType(bool isRegistrationFee)
		{
			if (isRegistrationFee)
			{
				return FeeTypes.RF;
			}
			else
			{
				return FeeTypes.CF;
			}
		}

		/// <summary>
		/// Only non-registration lookups for TT or TR vehicles use TT; everything else uses AA. A
		/// TR vehicle gives TT for its weight and freight lookups but AA for its registration
		/// lookup, and a BS vehicle always gives AA.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle, bool isRegistrationFee)
		{
			if ((VehicleTypes.TT.Equals(vehicle.getVehicleType()) || VehicleTypes.TR.Equals(vehicle.getVehicleType())) && !isRegistrationFee)
			{
				return VehicleTypes.TT;
			}
			else
			{
				return VehicleTypes.AA;
			}
		}

		/// <summary>
		/// Fixed answers: credit on delete is reported as not allowed, while fleet-to-fleet
		/// transfer and base-jurisdiction credit on fleet transfer are both reported as allowed.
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
		/// Writes the new-vehicle fee breakdown into response: percent travel, the rates found,
		/// their lookup keys, a formula string and the unrounded total. Non-bus vehicles add up to
		/// three rates; buses add two.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// Find Percentage Travel New
			double funcResponse = jurisdiction.getPercentTravelNew();
			// The unrounded percent is stored here; the rounded value appears only inside the
			// NEW_FEE_COMPUTE formula string.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, funcResponse.ToString() ?? "");

			funcResponse = roundPercentageTravel(funcResponse);
			logger.Debug("After rounding Mileage Percentage = " + funcResponse.ToString());

			double weightFeeRate = 0;
			double freightFeeRate = 0;

			// Any vehicle type other than BS is rated on its weight group's maximum gross weight;
			// BS takes the seat-based branch below.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

				// The key concatenates, with no separators, the same eleven arguments passed to
				// getFeeRate on the next line, in the same order. Keep the two in step if either
				// changes, or the stored key will no longer describe the lookup.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
				logger.Debug("weightFeeRate = " + weightFeeRate + debugKey);

				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				// Freight uses the same arguments as the weight lookup except for the fee type,
				// which is FeeTypes.FF.
				freightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, freightFeeRate.ToString());
				logger.Debug("freightFeeRate = " + freightFeeRate + debugKey);

				double registrationFeeRate = 0;

				// A registration rate is added only for an add-vehicle or add-with-transfer
				// supplement, or when the supplement number is 0. Otherwise it stays 0 and its key
				// and fee entries are not set.
				if (SupplementServiceTypes.ADD_VEHICLE.Equals(query.getSupplementType()) || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) || query.getSupplementNumber() == 0)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle, true) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
					registrationFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFeeRate.ToString());
					logger.Debug("regisFeeRate = " + registrationFeeRate + debugKey);
				}

				// Records the expression behind newFees. With weight 100, freight 50, registration
				// 30 and a rounded percent of 25, it reads (100+50+30)*(25/100).
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate + "+" + freightFeeRate + "+" + registrationFeeRate + ")*(" + funcResponse + "/" + 100 + ")");

				//fees
				double newFees = (weightFeeRate + freightFeeRate + registrationFeeRate) * funcResponse / 100.00;
				// Continuing that example, newFees is 180 * 25 / 100 = 45. Only this unrounded
				// value is written; roundFee is not applied here.
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
				logger.Debug("newFees = " + newFees + debugKey);

				logger.Debug("VehicleFeeResponse = " + response + debugKey);

				logger.Debug("EXIT" + debugKey);
			}
			else
			{
				//For Buses (Passenger per Seat Fee)
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				int unladenWeight = vehicle.getUnladenWeight();
				logger.Debug("unladenWeight = " + unladenWeight);
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");
				// Each seat counts as 150 weight units on top of the unladen weight. For example,
				// 40 seats and 20000 unladen give 26000, which replaces maximum gross weight in
				// both lookups.
				int totalWeight = numberOfSeats * 150 + unladenWeight;
				logger.Debug("totalWeight = " + totalWeight);

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + totalWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				// The seat fee uses the weight fee type, and since BS is neither TT nor TR,
				// vehicle type AA. Its result reuses weightFeeRate but is stored under the
				// seat-fee entries.
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightFeeRate.ToString());
				logger.Debug("seatFeeRate = " + weightFeeRate + debugKey);

				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + totalWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				freightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, freightFeeRate.ToString());
				logger.Debug("freightFeeRate = " + freightFeeRate + debugKey);

				// Buses have no registration component, so the total is only seat fee plus freight
				// fee.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate + "+" + freightFeeRate + ")*(" + funcResponse + "/" + 100 + ")");

				//fees
				double newFees = (weightFeeRate + freightFeeRate) * funcResponse / 100.00;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
				logger.Debug("newFees = " + newFees + debugKey);

				logger.Debug("VehicleFeeResponse = " + response + debugKey);

				logger.Debug("EXIT" + debugKey);
			}
		}

		/// <summary>
		/// Writes the credit breakdown for the old vehicle using the old percent of travel. When
		/// getMonths is 0 or less, nothing at all is written to response.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			//**One Exception, if the Number of Months credit is = 0.
			//This can happen if the Vehicle Record was Added in the same month  
			//that it is being Deleted.
			//**No Fees       
			if (vehicle.getMonths() > 0)
			{
				// Find Percentage Travel Old
				double funcResponse = jurisdiction.getPercentTravelOld();
				// The raw old percent is stored; the rounded one feeds the formula string and
				// oldFees.
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, funcResponse.ToString() ?? "");

				funcResponse = roundPercentageTravel(funcResponse);
				logger.Debug("After rounding Mileage Percentage = " + funcResponse.ToString());

				double weightFeeRate = 0;
				double freightFeeRate = 0;
				int months = vehicle.getMonths();
				string supplementType = query.getSupplementType();
				//Add with Transfer and Delete
				if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType))
				{
					// Add-with-transfer and delete supplements credit one month fewer. For
					// example, 5 months becomes 4, and 1 month becomes 0, which zeroes every rate
					// below without a lookup.
					months--;
				}

				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString() ?? "");
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

					// The key records the adjusted months, not vehicle.getMonths(), so it matches
					// the arguments getFeeRate receives.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + months.ToString() + true.ToString());
					// Zero months short-circuits the lookup, so getFeeRate is never called with a
					// month count of 0 here.
					if (months == 0)
					{
						weightFeeRate = 0;
					}
					else
					{
						weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
					logger.Debug("weightFeeRate = " + weightFeeRate + debugKey);

					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + months.ToString() + true.ToString());
					if (months == 0)
					{
						freightFeeRate = 0;
					}
					else
					{
						freightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, freightFeeRate.ToString());
					logger.Debug("freightFeeRate = " + freightFeeRate + debugKey);

					// Credit has no registration component. With weight 80, freight 40 and percent
					// 50, the formula is (80+40)*(50/100) and oldFees is 60.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate + "+" + freightFeeRate + ")*(" + funcResponse + "/" + 100 + ")");

					//fees
					double oldFees = (weightFeeRate + freightFeeRate) * funcResponse / 100.00;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
					logger.Debug("oldFees = " + oldFees + debugKey);

					logger.Debug("VehicleFeeResponse = " + response + debugKey);

					logger.Debug("EXIT" + debugKey);
				}
				else
				{
					//For Buses (Passenger per Seat Fee)
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					int unladenWeight = vehicle.getUnladenWeight();
					logger.Debug("unladenWeight = " + unladenWeight);
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString() ?? "");
					// Same 150-per-seat rule as getNewFees, so credit and new fees for the same
					// bus are rated on the same weight.
					int totalWeight = numberOfSeats * 150 + unladenWeight;
					logger.Debug("totalWeight = " + totalWeight);

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + totalWeight.ToString() + months.ToString() + true.ToString());
					// As in the non-bus branch, the key keeps the adjusted months even when the
					// rate is forced to 0.
					if (months == 0)
					{
						weightFeeRate = 0;
					}
					else
					{
						weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightFeeRate.ToString());
					logger.Debug("seatFeeRate = " + weightFeeRate + debugKey);

					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + totalWeight.ToString() + months.ToString() + true.ToString());
					if (months == 0)
					{
						freightFeeRate = 0;
					}
					else
					{
						freightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, freightFeeRate.ToString());
					logger.Debug("freightFeeRate = " + freightFeeRate + debugKey);

					// The bus credit totals seat fee plus freight fee only, scaled by the rounded
					// old percent.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate + "+" + freightFeeRate + ")*(" + funcResponse + "/" + 100 + ")");

					//fees
					double oldFees = (weightFeeRate + freightFeeRate) * funcResponse / 100.00;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
					logger.Debug("oldFees = " + oldFees + debugKey);

					logger.Debug("VehicleFeeResponse = " + response + debugKey);

					logger.Debug("EXIT" + debugKey);
				}
			}
		}
	}
}
