/*
 * Computes the new-vehicle fee and the credit fee for one vehicle in one jurisdiction, building on
 * the shared VehicleFeeCalculator logic. getNewFees and getCreditFees follow the same path. Each
 * reads a percent of travel from the jurisdiction and rounds it, then bases the rate on seat count
 * for vehicle type BS and on maximum registered weight for every other type. The rate comes from
 * the inherited getFeeRate, keyed by getFeeType, getVehicleType, getyrs and getCareerType. Each
 * step's value is written into the response under HandCalcKeys so the calculation can be checked
 * by hand. The prorated fee is recorded there before any final rounding.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris;

namespace com.welvidex.feecalc.juris.ok
{
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;

	public abstract class PeldalixFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// One logger shared by this class and every subclass, since it is static.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(PeldalixFeeCalculator));

		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		/// <summary>
		/// Only vehicle type BS maps to fee type BF; every other type, including an unrecognised
		/// one, maps to CF.
		/// </summary>
		public string getFeeType(VehicleBase vehicle)
		{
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
		 * Method determines Vehicle Type as Weight/Passenger based on Vehicle Type
		 * 
		 * @return
		 */
		public string getVehicleType(VehicleBase vehicle, FleetBase fleet)
		{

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
		/// Returns the years-in-service bucket used in the rate key. The count is years in service
		/// plus one. For "new" it is measured to the fleet effective date, and for any other string
		/// to the vehicle's fee computation date. Non-BS vehicles always get 0. BS vehicles are
		/// clamped to 1..8, so a raw value of 1 gives 1, 5 gives 5 and 10 gives 8. A null type
		/// throws, because Equals is called on it.
		/// </summary>
		public int getyrs(VehicleBase vehicle, FleetBase fleet, string type)
		{
			int tire = 0;
			if (type.Equals("new"))
			{
				tire = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()) + 1;
			}
			else
			{
				tire = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()) + 1;
			}
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return 0;
			}
			else
			{
				if (tire < 2)
				{
					return 1;
				}
				else if (tire > 7)
				{
					return 8;
				}
				else
				{
					return tire;
				}
			}
		}

		/// <summary>
		/// Always the ALL carrier type, so rates are never split by carrier.
		/// </summary>
		public string getCareerType()
		{
			return CarrierTypes.ALL;
		}

		/// <summary>
		/// This override and the next two return false unconditionally, so this calculator never
		/// grants credit on delete and never allows fleet transfers.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}

		public override bool isFleetToFleetTransferAllowed()
		{
			return false;
		}

		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string _debugMsg = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + _debugMsg);
			logger.Debug("Query = " + query + _debugMsg);
			logger.Debug("FleetBase = " + fleet + _debugMsg);
			logger.Debug("Jurisdiction = " + jurisdiction + _debugMsg);
			logger.Debug("WeightGroup = " + weightGroup + _debugMsg);
			logger.Debug("VehicleBase = " + vehicle + _debugMsg);
			double fee = 0d;
			double percentTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is stored before rounding, so the response shows the unrounded
			// figure while the fee uses the rounded one.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel);
			// getyrs is called again for each log, key and lookup; each call recomputes the same
			// value from the vehicle and fleet.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "new") + "");
			
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new"));

			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// The weight comes from the weight group table for this vehicle's group number and
				// jurisdiction, not from the vehicle itself.
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");

				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + _debugMsg);

				// The key text joins the same arguments, in the same order, as the getFeeRate call
				// below, so the response records exactly what was looked up; the two lines must
				// change together. The final boolean appends "True".
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet) + "0" + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, fee + "");

				logger.Debug("feeRate = " + fee + _debugMsg);
			}
			else
			{
				int noOfSeat = vehicle.getSeats();
				logger.Debug("noOfSeat " + noOfSeat);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet) + "0" + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + noOfSeat + vehicle.getMonths() + true);
				fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), noOfSeat, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, fee + "");

				logger.Debug("feeRate = " + fee);

				// The seat rate is a per-seat figure, recorded as a formula before it is
				// multiplied out.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, fee + "*" + noOfSeat);

				// The seat total is rounded to a whole dollar before proration; for example, 2.35
				// × 45 = 105.75 becomes 106.
				fee = roundToNearestDollar(fee * noOfSeat);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, fee + "");
			}
            
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, fee + "*(" + percentTravel + "/" + 100 + ")");
			// Prorates by travel share and does not round; for example, a fee of 106 at 40 percent
			// gives 42.4, which is stored as the before-round value.
			double newFees = fee * percentTravel / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + _debugMsg);
			logger.Debug("VehicleFeeResponse = " + response + _debugMsg);
			logger.Debug("EXIT" + _debugMsg);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string _debugMsg = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + _debugMsg);
			logger.Debug("Query = " + query + _debugMsg);
			logger.Debug("FleetBase = " + fleet + _debugMsg);
			logger.Debug("Jurisdiction = " + jurisdiction + _debugMsg);
			logger.Debug("WeightGroup = " + weightGroup + _debugMsg);
			logger.Debug("VehicleBase = " + vehicle + _debugMsg);
			double fee = 0d;
			double oldFees = 0d;
			// When months is zero or negative, the whole lookup is skipped and oldFees stays 0,
			// which is still written to the response below.
			if (vehicle.getMonths() > 0)
			{
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel);
				// "old" measures years in service to the fee computation date rather than the
				// fleet effective date.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old") + "");

				logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old"));
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
					logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + _debugMsg);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet) + "0" + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, fee + "");
					logger.Debug("feeRate = " + fee + _debugMsg);
				}
				else
				{
					int noOfSeat = vehicle.getSeats();
					logger.Debug("noOfSeat " + noOfSeat);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet) + "0" + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + noOfSeat + vehicle.getMonths() + true);
					fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), noOfSeat, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, fee + "");
					logger.Debug("feeRate = " + fee);

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, fee + "*" + noOfSeat);

					fee = roundToNearestDollar(fee * noOfSeat);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, fee + "");
				}
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, fee + "*(" + percentTravel + "/" + 100 + ")");
				// Mirrors the new-fee proration, using the old percent of travel.
				oldFees = fee * percentTravel / 100;
			}

			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + _debugMsg);
			logger.Debug("VehicleFeeResponse = " + response + _debugMsg);
			logger.Debug("EXIT" + _debugMsg);
		}

		/// <summary>
		/// Rounds to a whole number through decimal with AwayFromZero, so 2.5 gives 3 and -2.5
		/// gives -3, where banker's rounding would give 2 and -2. NaN, infinity or values outside
		/// decimal's range throw OverflowException on the cast.
		/// </summary>
		public override double roundFee(double r)
		{
			int places = 0;

			decimal d = decimal.Round((decimal)r, places, MidpointRounding.AwayFromZero);

			return (double)d;
		}

        /// <summary>
        /// Same arithmetic as roundFee, but not virtual, so the seat total keeps this rounding even
        /// if a subclass overrides roundFee.
        /// </summary>
        public  double roundToNearestDollar(double r)
        {
            int places = 0;

            decimal d = decimal.Round((decimal)r, places, MidpointRounding.AwayFromZero);

            return (double)d;
        }

	}

}
