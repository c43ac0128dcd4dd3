/*
 * Computes Washington new fees and credit fees for one vehicle in a fleet supplement, building on
 * WashingtonFeeCalculator12012016. getNewFees and getCreditFees each look up several rates through
 * the inherited getFeeRate, then prorate their sum by the rounded percent of travel. The fee-type
 * and vehicle-type codes for those lookups come from getFeeType and getVehicleType. Each lookup
 * key, rate and the final formula are written into the response under HandCalcKeys. Vehicles of
 * type BS use a weight derived from seats and unladen weight instead of the weight group's maximum
 * gross weight, and both methods store only the unrounded total.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wa
{
	/// <summary>
	/// getFeeRate, roundPercentageTravel and debugKey are not defined in this class, so they are
	/// inherited, and only the members declared here differ from the parent calculator.
	/// </summary>
	public class WashingtonFeeCalculator08012017 : WashingtonFeeCalculator12012016
	{
		/// <summary>
		/// The body is empty, so a call here writes nothing to the response.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}
		/// <summary>
		/// The value goes through decimal because a decimal keeps the two-place midpoint exactly.
		/// For example, 2.345 becomes 2.35 and -2.345 becomes -2.35, where banker's rounding would
		/// give 2.34. The decimal cast throws OverflowException for NaN, infinity or values outside
		/// decimal's range.
		/// </summary>
		public override double roundFee(double r)
		{
			int n = 2;
			decimal rounded = decimal.Round((decimal)r, n, MidpointRounding.AwayFromZero);
			return (double)rounded;
		}
		/// <summary>
		/// Registration lookups use RF. Every other lookup that calls this passes false and gets
		/// CF, which covers both the weight fee and the seat fee.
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
		/// TT and TR are grouped as TT only for lookups that are not registration lookups; every
		/// other case uses AA. For example, TR with false gives TT, TR with true gives AA, and BS
		/// with false gives AA.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle, bool isRegistrationFee)
		{

			var vehicleType = vehicle.getVehicleType();
			if ((VehicleTypes.TT.Equals(vehicleType) || VehicleTypes.TR.Equals(vehicleType)) && !isRegistrationFee)
			{
				return VehicleTypes.TT;
			}
			else
			{
				return VehicleTypes.AA;
			}
		}
		/// <summary>
		/// These three flags are fixed answers for this calculator and do not depend on any request
		/// data.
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
		/// Fills the NEW_* response entries for the vehicle as it will be after the supplement,
		/// with the unrounded result in NEW_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string vehicleData = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + vehicleData);
			logger.Debug("Query = " + query + vehicleData);
			logger.Debug("FleetBase = " + fleet + vehicleData);
			logger.Debug("Jurisdiction = " + jurisdiction + vehicleData);
			logger.Debug("WeightGroup = " + weightGroup + vehicleData);
			logger.Debug("VehicleBase = " + vehicle + vehicleData);
			double pctTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding. The rounded value is the one used in
			// the formula and shown in NEW_FEE_COMPUTE.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, pctTravel + "");
			pctTravel = roundPercentageTravel(pctTravel);
			logger.Debug("After rounding Mileage Percentage = " + pctTravel);
			double weightRate = 0.0;
			double freightRate = 0.0;
			double monthlyRate = 0.0;
			// Every vehicle type except BS takes the weight-group branch.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				//calculate weight-based fees
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + vehicleData);
				// The key is the lookup arguments concatenated in the same order as the getFeeRate
				// call below, with no separators, so the response shows what was looked up. In C#,
				// the trailing bool is appended as "True".
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightRate + "");
				logger.Debug("weightFeeRate = " + weightRate + vehicleData);
				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				freightRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, freightRate + "");
				logger.Debug("freightFeeRate = " + freightRate + vehicleData);
				// Because && binds tighter than ||, the registration rate is looked up only in
				// these cases: an ADD_VEHICLE supplement; COMBINED with the ADD_VEHICLE service;
				// RENEWAL when the StringUtils check matches ADD_VEHICLE; ADD_WITH_TRANSFER; or
				// supplement number 0. In every other case the rate stays 0 and no registration
				// entries are written.
				double registrationRate = 0;
				if ((SupplementServiceTypes.ADD_VEHICLE.Equals(query.getSupplementType())
							|| SupplementServiceTypes.COMBINED.Equals(query.getSupplementType())
							&& ServiceTypes.ADD_VEHICLE.Equals(query.getFeeCalcBusinessService())
							|| SupplementServiceTypes.RENEWAL.Equals(query.getSupplementType())
							&& StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.ADD_VEHICLE)
							|| SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType())) || query.getSupplementNumber() == 0)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle, true) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					registrationRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationRate + "");
					logger.Debug("regisFeeRate = " + registrationRate + vehicleData);
				}
				// The literal "MFAA" in the key matches the separate "MF" and "AA" arguments
				// below, so the monthly rate always uses vehicle type AA whatever the vehicle's
				// own type.
				response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_KEY, jurisdiction.getJurisdiction() + "MFAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				monthlyRate = getFeeRate(jurisdiction.getJurisdiction(), "MF", "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE, monthlyRate + "");
				logger.Debug("monthlyFeeRate = " + monthlyRate + vehicleData);
				// The "/100" here is only text; the division happens on the next line.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightRate + "+" + freightRate + "+" + registrationRate + "+" + monthlyRate + ")*(" + pctTravel + "/" + 100 + ")");
				// All four rates are summed before prorating. For example, with rates 100, 20, 30
				// and 10 and 60 percent travel, the result is 160 * 60 / 100 = 96.
				double newFees = (weightRate + freightRate + registrationRate + monthlyRate) * pctTravel / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
				logger.Debug("newFees = " + newFees + vehicleData);
				logger.Debug("VehicleFeeResponse = " + response + vehicleData);
				logger.Debug("EXIT" + vehicleData);
			}
			else
			{
				//calculate seat-based fees
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				int unladenWeight = vehicle.getUnladenWeight();
				logger.Debug("unladenWeight = " + unladenWeight);
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
				// Each seat counts as 150 toward the weight. For example, 40 seats and 12000
				// unladen gives 40 * 150 + 12000 = 18000, and that value takes the place of the
				// maximum gross weight in every lookup of this branch.
				int totalWeight = numberOfSeats * 150 + unladenWeight;
				logger.Debug("totalWeight = " + totalWeight);
				// The seat fee uses the same CF fee type as the weight fee. It differs only in the
				// weight argument and in the response keys it is stored under.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + vehicle.getMonths() + true);
				weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightRate + "");
				logger.Debug("seatFeeRate = " + weightRate + vehicleData);
				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + vehicle.getMonths() + true);
				freightRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE, freightRate + "");
				logger.Debug("freightFeeRate = " + freightRate + vehicleData);
				response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE_KEY, jurisdiction.getJurisdiction() + "MFAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + vehicle.getMonths() + true);
				monthlyRate = getFeeRate(jurisdiction.getJurisdiction(), "MF", "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE, monthlyRate + "");
				logger.Debug("monthlyFeeRate = " + monthlyRate + vehicleData);
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightRate + "+" + freightRate + "+" + monthlyRate + ")*(" + pctTravel + "/" + 100 + ")");
				// There is no registration rate in this branch, so only three rates are prorated.
				double newFees = (weightRate + freightRate + monthlyRate) * pctTravel / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
				logger.Debug("newFees = " + newFees + vehicleData);
				logger.Debug("VehicleFeeResponse = " + response + vehicleData);
				logger.Debug("EXIT" + vehicleData);
			}
		}
		/// <summary>
		/// Fills the OLD_* and CREDIT_* response entries for the vehicle as it was before the
		/// supplement. When months is 0 or less, nothing is written at all.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string vehicleData = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + vehicleData);
			logger.Debug("Query = " + query + vehicleData);
			logger.Debug("FleetBase = " + fleet + vehicleData);
			logger.Debug("Jurisdiction = " + jurisdiction + vehicleData);
			logger.Debug("WeightGroup = " + weightGroup + vehicleData);
			logger.Debug("VehicleBase = " + vehicle + vehicleData);
			//Calculate credit amount only if the vehicle has already been in the solution.
			if (vehicle.getMonths() > 0)
			{
				// Credit uses the old percent of travel, while new fees use the new one.
				double pctTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, pctTravel + "");
				pctTravel = roundPercentageTravel(pctTravel);
				logger.Debug("After rounding Mileage Percentage = " + pctTravel);
				double weightRate = 0.0;
				double freightRate = 0.0;
				double monthlyRate = 0.0;
				//while calculating credit, max (# months - 1) are credited.
				int months = vehicle.getMonths();
				string supplementType = query.getSupplementType();
				// For ADD_WITH_TRANSFER and DELETE_VEHICLE, one month fewer is credited. For
				// example, 5 months become 4, and 1 month becomes 0, so the checks below skip
				// every lookup and the credit is 0.
				if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType))
				{
					months--;
				}
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					//calculate weight-based fees
					int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + vehicleData);
					// The key is written before the months check, so it records the decremented
					// months even when the lookup is skipped and the rate is set to 0.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
					if (months == 0)
					{
						weightRate = 0;
					}
					else
					{
						// The decremented months value, not vehicle.getMonths(), is passed as the
						// period.
						weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightRate + "");
					logger.Debug("weightFeeRate = " + weightRate + vehicleData);
					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
					if (months == 0)
					{
						freightRate = 0;
					}
					else
					{
						freightRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, freightRate + "");
					logger.Debug("freightFeeRate = " + freightRate + vehicleData);
					// In this branch, ADD_WITH_TRANSFER and DELETE_VEHICLE get no monthly credit
					// and no monthly key. For other types, a zero month count still skips the
					// lookup.
					if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType))
					{
						monthlyRate = 0;
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_KEY, jurisdiction.getJurisdiction() + "MFAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
						if (months == 0)
						{
							monthlyRate = 0;
						}
						else
						{
							monthlyRate = getFeeRate(jurisdiction.getJurisdiction(), "MF", "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
						}
					}
					response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE, monthlyRate + "");
					logger.Debug("monthlyFeeRate = " + monthlyRate + vehicleData);
					// There is no registration component in the credit formula, even where new
					// fees include one.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightRate + "+" + freightRate + "+" + monthlyRate + ")*(" + pctTravel + "/" + 100 + ")");
					// For example, with rates 80, 16 and 0 and 50 percent old travel, the credit
					// before rounding is 96 * 50 / 100 = 48.
					double oldFees = (weightRate + freightRate + monthlyRate) * pctTravel / 100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
					logger.Debug("oldFees = " + oldFees + vehicleData);
					logger.Debug("VehicleFeeResponse = " + response + vehicleData);
					logger.Debug("EXIT" + vehicleData);
				}
				else
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					int unladenWeight = vehicle.getUnladenWeight();
					logger.Debug("unladenWeight = " + unladenWeight);
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
					// The same 150-per-seat rule as in getNewFees, so new and credit lookups for
					// one vehicle use the same weight when the seats and unladen weight are
					// unchanged.
					int totalWeight = numberOfSeats * 150 + unladenWeight;
					logger.Debug("totalWeight = " + totalWeight);
					//calculate seat-based fees
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + months + true);
					if (months == 0)
					{
						weightRate = 0;
					}
					else
					{
						weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightRate + "");
					logger.Debug("seatFeeRate = " + weightRate + vehicleData);
					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.FF + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + months + true);
					if (months == 0)
					{
						freightRate = 0;
					}
					else
					{
						freightRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.FF, getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE, freightRate + "");
					logger.Debug("freightFeeRate = " + freightRate + vehicleData);
					// This branch has no supplement-type exclusion, so here the monthly rate is
					// zeroed only when months is 0.
					response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE_KEY, jurisdiction.getJurisdiction() + "MFAA" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + months + true);
					if (months == 0)
					{
						monthlyRate = 0;
					}
					else
					{
						monthlyRate = getFeeRate(jurisdiction.getJurisdiction(), "MF", "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), totalWeight, months, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE, monthlyRate + "");
					logger.Debug("monthlyFeeRate = " + monthlyRate + vehicleData);
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightRate + "+" + freightRate + "+" + monthlyRate + ")*(" + pctTravel + "/" + 100 + ")");
					// The result is stored unrounded, the same as in the weight branch.
					double oldFees = (weightRate + freightRate + monthlyRate) * pctTravel / 100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
					logger.Debug("oldFees = " + oldFees + vehicleData);
					logger.Debug("VehicleFeeResponse = " + response + vehicleData);
					logger.Debug("EXIT" + vehicleData);
				}
			}
		}
		/// <summary>
		/// One logger is shared by every instance. Both fee methods log their inputs, each rate and
		/// their results through it at debug level, tagged with the debugKey string.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(WashingtonFeeCalculator08012017));
	}
}
