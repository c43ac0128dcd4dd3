/*
 * Computes Vermont fees for a vehicle on top of the inherited calculator: the new fee and the
 * credit for a prior registration. getNewFees and getCreditFees follow one path. Each takes the
 * jurisdiction's travel percentage and rounds it. Each then looks up a rate through getFeeRate,
 * using codes from getFeeType and getVehicleType, and scales the rate by the travel share.
 * Vehicles of type BS are rated by seat count and a weight factor; all others are rated by their
 * weight group's maximum gross weight. Every step writes its inputs, formula and unrounded result
 * into the response under hand-calculation keys; the class holds no per-call state, only a static
 * logger.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.vt
{
	/// <summary>
	/// Overrides rounding, credit, transfer and fee methods of VermontFeeCalculator01012000;
	/// anything not overridden here comes from that class.
	/// </summary>
	public class VermontFeeCalculator10012016 : VermontFeeCalculator01012000
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(VermontFeeCalculator10012016));

		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		/// <summary>
		/// Rounds to two decimals with ties going away from zero, so 12.345 gives 12.35 where
		/// banker's rounding would give 12.34; passing through decimal lets a double such as 12.345
		/// be treated as the tie it prints as.
		/// </summary>
		public override double roundFee(double r)
		{
			int SCALE = 2;
			decimal d = decimal.Round(new decimal(r), SCALE, MidpointRounding.AwayFromZero);
			return (double)d;
		}
		/// <summary>
		/// Drops the fraction toward zero, so 37.9 gives 37 and -2.7 gives -2; a value beyond Int32
		/// range makes the final cast throw OverflowException.
		/// </summary>
		public int roundToDropFraction(double r)
		{
			int SCALE = 0;
			decimal d = decimal.Truncate(new decimal(r));
			return (int)d;
		}

		public string getFeeType(VehicleBase vehicle)
		{
			// For BS vehicles, non-diesel with 8 or more seats, or diesel with 20 or fewer, gives
			// BF; diesel above 20 seats and every other case, including non-diesel under 8 seats,
			// gives DF.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				if (vehicle.getFuelType().Equals(FuelTypes.NON_DIESEL) && !(vehicle.getSeats() < 8))
				{
					return FeeTypes.BF;
				}
				else if (vehicle.getFuelType().Equals(FuelTypes.DIESEL) && !(vehicle.getSeats() > 20))
				{
					return FeeTypes.BF;
				}
				else if (vehicle.getFuelType().Equals(FuelTypes.DIESEL) && vehicle.getSeats() > 20)
				{
					return FeeTypes.DF;
				}
				else return FeeTypes.DF;
			}
			else
			{
				// For other vehicle types, non-diesel or electric gives CF, diesel gives DF, and
				// any other fuel gives OF.
				if ((vehicle.getFuelType().Equals(FuelTypes.NON_DIESEL) || vehicle.getFuelType().Equals(FuelTypes.ELECTRIC)))
				{
					return FeeTypes.CF;
				}
				else if (vehicle.getFuelType().Equals(FuelTypes.DIESEL))
				{
					return FeeTypes.DF;
				}
				else return FeeTypes.OF;
			}
		}
		/// <summary>
		/// Collapses every type other than BS to AA, so rate lookups see only these two vehicle
		/// types.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle)
		{
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.BS;
			}
			else return VehicleTypes.AA;
		}

		/// <summary>
		/// Credit on delete is allowed when the configured base jurisdiction matches Vermont
		/// ignoring case, or when foreign stored credit is enabled; otherwise false.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.VERMONT) ||
				Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Both fleet transfer checks return true with no conditions.
		/// </summary>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}


		/// <summary>
		/// Returns nothing; the unrounded fee is left in the response under NEW_FEE_BEFORE_ROUND,
		/// together with the steps that produced it.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugkey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugkey);
			logger.Debug("Query = " + query + debugkey);
			logger.Debug("FleetBase = " + fleet + debugkey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugkey);
			logger.Debug("WeightGroup = " + weightGroup + debugkey);
			logger.Debug("VehicleBase = " + vehicle + debugkey);

			Double jurisdiction_PercentTravelNew = jurisdiction.getPercentTravelNew();
			// The raw percentage is stored before roundPercentageTravel runs, so the response
			// keeps the input figure while the formula string shows the rounded one actually used.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + jurisdiction_PercentTravelNew);
			jurisdiction_PercentTravelNew = roundPercentageTravel(jurisdiction_PercentTravelNew);
			logger.Debug("After rounding Mileage Percentage = " + jurisdiction_PercentTravelNew);
			
			Double weightFeeRate = 0.0;
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// The vehicle's weight group number is resolved to a maximum gross weight for this
				// jurisdiction, and that weight is the amount passed to the rate lookup.
				Int32 maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugkey);
				// The key string joins the same arguments passed to getFeeRate below, in the same
				// order, so the record shows what was looked up; changing one call means changing
				// the other to match.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
					getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
					vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
				logger.Debug("weightFeeRate = " + weightFeeRate + debugkey);
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFeeRate + "*(" + jurisdiction_PercentTravelNew + "/" + 100 + ")");
				// Example: a rate of 1200.0 at 25 percent travel gives 1200 * 25 / 100 = 300.
				Double newFees = weightFeeRate * jurisdiction_PercentTravelNew / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
				logger.Debug("newFees = " + newFees + debugkey);
				logger.Debug("VehicleFeeResponse = " + response + debugkey);
				logger.Debug("EXIT" + debugkey);
			}
			else
			{
				Int32 numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				Int32 unladenWeight = vehicle.getUnladenWeight();
				logger.Debug("unladenWeight = " + unladenWeight);
				response.set(HandCalcKeys.NEW_SEATS, "" + numberOfSeats);
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
				// Gross weight is estimated as 150 per seat plus unladen weight, so 10 seats and
				// 20000 unladen give 21500.
				Int32 totalWeight = numberOfSeats * 150 + unladenWeight;
				response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "(" + numberOfSeats + "*" + 150 + ") +" + unladenWeight);
				logger.Debug("totalWeight = " + totalWeight);
				// totalWeight / 100 is integer division, so the fraction is gone before
				// roundToDropFraction sees it: 21500 and 21599 both give 215.
				Int32 totalWeightFactor = roundToDropFraction(totalWeight / 100);
				logger.Debug("totalWeightFactor = " + totalWeightFactor);

				// Buses with 8 or more seats look up a rate with the seat count where other
				// vehicles pass maximum gross weight; fewer than 8 seats gets a zero rate and so a
				// zero fee, with no lookup and no seat fee key stored.
				if (!(numberOfSeats < 8))
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
					weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
						getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
				}
				else
				{
					weightFeeRate = 0.0;
				}
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + weightFeeRate);
				logger.Debug("seatFeeRate = " + weightFeeRate + debugkey);
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFeeRate + "*" + totalWeightFactor + "*(" + jurisdiction_PercentTravelNew + "/" + 100 + ")");
				// Example: rate 2.0, factor 215 and 50 percent travel give 2.0 * 215 * 50 / 100 =
				// 215.
				Double newFees = weightFeeRate * totalWeightFactor * jurisdiction_PercentTravelNew / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
				logger.Debug("newFees = " + newFees + debugkey);
				logger.Debug("VehicleFeeResponse = " + response + debugkey);
				logger.Debug("EXIT" + debugkey);
			}
		}

		/// <summary>
		/// Mirrors getNewFees for the credit side, using the old travel percentage and writing to
		/// the OLD_ and CREDIT_ response keys.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugkey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugkey);
			logger.Debug("Query = " + query + debugkey);
			logger.Debug("FleetBase = " + fleet + debugkey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugkey);
			logger.Debug("WeightGroup = " + weightGroup + debugkey);
			logger.Debug("VehicleBase = " + vehicle + debugkey);
			// With zero or negative months nothing is computed, and the response gets no credit
			// entries at all.
			if (vehicle.getMonths() > 0)
			{
				Double jurisdiction_PercentTravelOld = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + jurisdiction_PercentTravelOld);
				jurisdiction_PercentTravelOld = roundPercentageTravel(jurisdiction_PercentTravelOld);
				logger.Debug("After rounding Mileage Percentage = " + jurisdiction_PercentTravelOld);
				
				Double weightFeeRate = 0.0;
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					// Same weight-based lookup as for new fees, keyed by the maximum gross weight
					// of the vehicle's weight group.
					Int32 maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugkey);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
						getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
					logger.Debug("weightFeeRate = " + weightFeeRate + debugkey);
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFeeRate + "*(" + jurisdiction_PercentTravelOld + "/" + 100 + ")");
					Double newFees = weightFeeRate * jurisdiction_PercentTravelOld / 100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + newFees);
					logger.Debug("newFees = " + newFees + debugkey);
					logger.Debug("VehicleFeeResponse = " + response + debugkey);
					logger.Debug("EXIT" + debugkey);
				}
				else
				{
					Int32 numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					Int32 unladenWeight = vehicle.getUnladenWeight();
					logger.Debug("unladenWeight = " + unladenWeight);
					response.set(HandCalcKeys.OLD_SEATS, "" + numberOfSeats);
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
					// Same factor as for new fees: 150 per seat plus unladen weight, then whole
					// hundreds.
					Int32 totalWeight = numberOfSeats * 150 + unladenWeight;
					logger.Debug("totalWeight = " + totalWeight);
					Int32 totalWeightFactor = roundToDropFraction(totalWeight / 100);
					logger.Debug("totalWeightFactor = " + totalWeightFactor);

					// The same 8-seat threshold applies, so a smaller bus gets a zero credit rate.
					if (!(numberOfSeats < 8))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
						weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
							getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
					}
					else
					{
						weightFeeRate = 0.0;
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + weightFeeRate);
					logger.Debug("seatFeeRate = " + weightFeeRate + debugkey);
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFeeRate + "*" + totalWeightFactor + "*(" + jurisdiction_PercentTravelOld + "/" + 100 + ")");
					// The credit uses the same formula as the new fee, with the old travel
					// percentage in place of the new one.
					Double newFees = weightFeeRate * totalWeightFactor * jurisdiction_PercentTravelOld / 100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + newFees);
					logger.Debug("newFees = " + newFees + debugkey);
					logger.Debug("VehicleFeeResponse = " + response + debugkey);
					logger.Debug("EXIT" + debugkey);
				}
			}
		}
	}
}
