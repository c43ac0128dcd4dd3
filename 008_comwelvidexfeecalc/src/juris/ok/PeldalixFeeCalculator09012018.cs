using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ok
{
	/// <summary>
	/// Fee calculator for vehicles whose fees are computed from the effective date onward. It
	/// changes fee computation, credit rules and rounding and inherits everything else from
	/// PeldalixFeeCalculator01012000.
	/// </summary>
	public class PeldalixFeeCalculator09012018 : PeldalixFeeCalculator01012000
	{

		private static readonly ILog logger = LogFactory.GetLogger (typeof(PeldalixFeeCalculator09012018));

		/// <summary>
		/// Left empty on purpose, so this calculator computes no base jurisdiction fee.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}
	    /// <summary>
        /// If the vehicle is BS, then getFeeType returns 'BF' otherwise getFeeType returns 
        /// 'CF'
        /// </summary>
        /// <param name="vehicle"> vehicle the vehicle.
        /// @return </param>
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

		/// <summary>
        /// If the Vehicle's Type is BS the vehicleType returned is BS
        /// Otherwise the vehicleType returned is AA
        /// </summary>
        /// <param name="vehicle"> vehicle the vehicle.
        /// @return </param>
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
        /// Returns 0 for vehicles that are not BS. Otherwise years are set to 1 if years
        /// is less than 2 and set to 8 if years is more than 7.
        /// </summary>
        /// <param name="vehicle"> Vehicle the vehicle. </param>
        /// <param name="fleet"> Fleet the Fleet.
        /// @return </param>
        public int getyrs(VehicleBase vehicle, FleetBase fleet, string type)
		{
			int yrs = 0;
			// Any value other than exactly "new" is treated as old. A null type throws.
			if (type.Equals("new"))
			{
				yrs = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()) + 1;
			}
			else
			{
				yrs = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()) + 1;
			}

			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return 0;
			}
			else
			{
				if (yrs < 2)
				{
					return 1;
				}
				else if (yrs > 7)
				{
					return 8;
				}
				else
				{
					return yrs;
				}
			}
		}

		/// <summary>
        /// getCareerType set to ALL
        /// </summary>
        /// <returns> string </returns>
        public string getCareerType()
		{
			return CarrierTypes.ALL;
		}



		/// <summary>
        /// Credit fees are only allowed on deletes if the base jurisdiction is Peldalix. If
        /// the base jurisdiction is not Peldalix, then the Allow Foreign Jur Stored Credit
        /// will be checked to see if foreign credit should be allowed. If the system has
        /// Allow Foreign Jur Stored Credit set to True, then credit is allowed.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
		{
			// Credit on delete is allowed when the base jurisdiction is Peldalix, compared without
			// regard to case. For any other base jurisdiction it is allowed only when the foreign
			// stored credit setting is on.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.PELDALIX) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
        /// Fleet to fleet transfers are not allowed.
        /// </summary>
        /// <returns> false </returns>
        public override bool isFleetToFleetTransferAllowed()
		{

			return false;
		}

	    /// <returns> false
	    /// </returns>
	    public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

        /// <summary>
        /// A getNewFees overridden method computes new fees, which is the sum of the weight
        /// or seat fee and the registration filing fee. Before computing it rounds the percentage
        /// travel, and after computing the weight or seat fee is rounded to nearest dollar
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string callContext = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + callContext);
			logger.Debug("Query = " + query + callContext);
			logger.Debug("FleetBase = " + fleet + callContext);
			logger.Debug("Jurisdiction = " + jurisdiction + callContext);
			logger.Debug("WeightGroup = " + weightGroup + callContext);
			logger.Debug("VehicleBase = " + vehicle + callContext);

			double feeRate = 0.0;
			double percentageTravel = jurisdiction.getPercentTravelNew();

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

			// The raw percentage is recorded for the hand calculation before rounding, and every
			// fee below uses the rounded value.
			percentageTravel = roundPercentageTravel(percentageTravel);

			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + getyrs(vehicle, fleet, "new"));
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new"));

			string supplementType = query.getSupplementType();

			double regFee = 0.0;
			int maximumRegisteredWeight = 0;
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + callContext);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

		        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "roundToNearestDollar(" + feeRate + "*" + percentageTravel + "/100)");

				// The weight fee is rounded to a whole dollar, but the filing fee below is rounded
				// to the cent. Example: a rate of 1234 at 55.5 percent gives 684.87, which rounds
				// to 685.
				feeRate = roundToNearestDollar(feeRate * percentageTravel / 100);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + callContext);
			}
			else
			{
				int noOfSeat;
				maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				noOfSeat = vehicle.getSeats();
				logger.Debug("noOfSeat " + noOfSeat);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + noOfSeat + vehicle.getMonths() + true);

		        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), noOfSeat, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, "roundToNearestDollar(" + feeRate + "*" + noOfSeat + "*" + percentageTravel + "/100)");

				// The bus rate is per seat, so it is multiplied by the seat count before
				// prorating. Example: a rate of 3.5, 40 seats and 62.5 percent travel gives
				// 3.5*40*62.5/100 = 87.5, which rounds to 88 because midpoints round away from
				// zero.
				feeRate = roundToNearestDollar(feeRate * noOfSeat * percentageTravel / 100);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + feeRate);
				// The seat fee is also stored under the weight fee key, so readers of
				// NEW_VEHICLE_WEIGHT_FEE see a value for buses too.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + callContext);
			}

			response.set(HandCalcKeys.NEW_VEHICLE_ARCS_FEE_KEY, "" + jurisdiction.getJurisdiction() + "RF" + "AA" + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

			// The filing fee is looked up under fee type "RF" and vehicle type "AA" with years set
			// to 0, so it does not depend on bus age. Months are capped at 12, so a registration
			// longer than a year pays a single year of filing fee. For buses,
			// maximumRegisteredWeight is still read so that this lookup has a weight.
			regFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", "AA", 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

			response.set(HandCalcKeys.NEW_VEHICLE_ARCS_FEE_RATE, "" + regFee);
			response.set(HandCalcKeys.NEW_VEHICLE_ARCS_FEE_COMPUTE, "roundToNearestCent(" + regFee + "*" + percentageTravel + "/100)");

			// The filing fee keeps cents. Example: a rate of 10 at 55.5 percent gives 5.55.
			regFee = roundToNearestCent(regFee * percentageTravel / 100);

			response.set(HandCalcKeys.NEW_VEHICLE_ARCS_FEE, "" + regFee);
			logger.Debug("regFee = " + regFee + callContext);

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + regFee + ")");
			// The sum is recorded as NEW_FEE_BEFORE_ROUND, which suggests a later rounding step,
			// for example roundFee, outside this method.
			double newFees = feeRate + regFee;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + callContext);

			logger.Debug("VehicleFeeResponse = " + response + callContext);
			logger.Debug("EXIT" + callContext);
		}

        /// <summary>
        /// A getCreditFees overridden method computes credit fees, which is the sum of the weight
        /// or seat fee and the registration filing fee. Before computing it rounds the percentage
        /// travel, and after computing the weight or seat fee is rounded to nearest dollar
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string callContext = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + callContext);
			logger.Debug("Query = " + query + callContext);
			logger.Debug("FleetBase = " + fleet + callContext);
			logger.Debug("Jurisdiction = " + jurisdiction + callContext);
			logger.Debug("WeightGroup = " + weightGroup + callContext);
			logger.Debug("VehicleBase = " + vehicle + callContext);

			double feeRate = 0.0;
			double regFee = 0.0;
			double oldFees = 0.0;
			string supplementType = query.getSupplementType();

			// A vehicle with no remaining months gets no credit. In that case oldFees stays 0, and
			// only CREDIT_FEE_BEFORE_ROUND is set.
			if (vehicle.getMonths() > 0)
			{
				// The credit uses the old travel percentage and the vehicle's fee computation date
				// for bus age. New fees use the new percentage and the fleet effective date.
				double percentageTravel = jurisdiction.getPercentTravelOld();

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

				percentageTravel = roundPercentageTravel(percentageTravel);

				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + getyrs(vehicle, fleet, "old"));
				logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old"));

				int maximumRegisteredWeight = 0;

				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
					logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + callContext);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "roundToNearestDollar(" + feeRate + "*" + percentageTravel + "/100)");

					feeRate = roundToNearestDollar(feeRate * percentageTravel / 100);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate + callContext);
				}
				else
				{
					int noOfSeat;

					noOfSeat = vehicle.getSeats();
					logger.Debug("noOfSeat " + noOfSeat);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + noOfSeat + vehicle.getMonths() + true);

					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), noOfSeat, vehicle.getMonths(), true);

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, "roundToNearestDollar(" + feeRate + "*" + noOfSeat + "*" + percentageTravel + "/100)");

					feeRate = roundToNearestDollar(feeRate * noOfSeat * percentageTravel / 100);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + feeRate);
					// The seat fee is mirrored into the old weight fee key, the same as for new
					// fees.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
					// This weight is read only to key the filing fee lookup below, because buses
					// are charged by seat.
					maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				}

				// A combined supplement that is also a plate transfer gets the same treatment as
				// an add with transfer or a vehicle delete. In all three cases the old filing fee
				// is not credited, and only the weight or seat fee is returned.
				bool comb = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

				// Because both operands are bool, the single | evaluates both sides without
				// short-circuiting. The result is the same as ||, and comb has already been
				// computed in any case.
				if ((SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)) | comb)
				{

					regFee = 0D;
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_ARCS_FEE_KEY, "" + jurisdiction.getJurisdiction() + "RF" + "AA" + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

					regFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", "AA", 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

					response.set(HandCalcKeys.OLD_VEHICLE_ARCS_FEE_RATE, "" + regFee);
					response.set(HandCalcKeys.OLD_VEHICLE_ARCS_FEE_COMPUTE, "roundToNearestCent(" + regFee + "*" + percentageTravel + "/100)");

					regFee = roundToNearestCent(regFee * percentageTravel / 100);

					response.set(HandCalcKeys.OLD_VEHICLE_ARCS_FEE, "" + regFee);
					logger.Debug("regFee = " + regFee + callContext);
				}

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + regFee + ")");
				oldFees = feeRate + regFee;
			}

			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			logger.Debug("oldFees = " + oldFees + callContext);

			logger.Debug("VehicleFeeResponse = " + response + callContext);
			logger.Debug("EXIT" + callContext);

		}

		// Rounding methods

		/// <summary>
        /// roundFee:
        /// </summary>
        /// <param name="r"> as double. </param>
        /// <returns> double </returns>

        public override double roundFee(double r)
		{
			int precision = 2;

			decimal d = decimal.Round((decimal)r, precision, MidpointRounding.AwayFromZero);

			return (double)d;
		} // roundFee

		/// <summary>
		/// Whole-dollar rounding with midpoints away from zero, so 12.5 gives 13 and -12.5 gives
		/// -13.
		/// </summary>
		public double roundToNearestDollar(double r)
		{
			int precision = 0;

			decimal d = decimal.Round((decimal)r, precision, MidpointRounding.AwayFromZero);

			return (double)d;

		} // roundToNearestDollar

		/// <summary>
		/// Same rule as roundFee. It is kept separate so the hand calculation formula names it.
		/// </summary>
		public double roundToNearestCent(double r)
		{
			int precision = 2;

			decimal d = decimal.Round((decimal)r, precision, MidpointRounding.AwayFromZero);

			return (double)d;
		}
	}

}
