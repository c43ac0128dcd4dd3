/*
 * Works out Missouri registration fees for a vehicle's new fee and its credit, writing every
 * intermediate value into the response under hand-calculation keys. Vehicles whose type is not
 * VehicleTypes.BS are charged by weight: one rate lookup, plus a second one unless the registered
 * weight is 26000. BS vehicles are charged by seat count. Either rate is then scaled by the
 * jurisdiction's rounded travel percentage. The credit path does the same with the old travel
 * percentage and yields zero when the vehicle has no months.
 */
namespace com.welvidex.feecalc.juris.mo
{
	using System;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
	using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using Settings = com.welvidex.feecalc.util.Settings;
    using StringUtils = com.welvidex.feecalc.util.StringUtils;

/// <summary>
	/// This class is used to perform Missouri based Fee calculations specialized to Missouri
	/// 
	/// <Table>
	/// <Tr>
	///   <TD>Description</TD><TD>Contains methods to calculate MO based fees</TD>
	/// </Tr><Tr>
	///   <TD>Input</TD><TD>MO vehicle information</TD>
	/// </Tr><Tr>
	///   <TD>Output</TD><TD>MO fees</TD>
	/// </Tr></Table>
	///
	/// </summary>
	public abstract class MissouriFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// One shared logger for the class; every debug line also carries the debugKey suffix so
		/// that entries for one vehicle and jurisdiction can be grouped.
		/// </summary>
		private static readonly com.welvidex.feecalc.util.ILog logger = com.welvidex.feecalc.util.LogFactory.GetLogger(typeof(MissouriFeeCalculator));

		/// <summary>
		/// The class is abstract, so this runs only through a subclass constructor.
		/// </summary>
		protected MissouriFeeCalculator()
		{
		}

		/// <summary>
		/// Picks the fee-type code used in rate lookups and keys: a BS vehicle always gets
		/// FeeTypes.BF whatever type is passed, and any other vehicle gets CF for type 1 or DF for
		/// any other value.
		/// </summary>
		public string getFeeType(VehicleBase vehicle, int type)
		{
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.BF;
			}
			else
			{
				// The fee methods pass 1 and 2 for the two weight lookups and 0 for the seat
				// lookup, but 0 only ever reaches this method for BS vehicles.
				if(type == 1)
				{
					return FeeTypes.CF;
				}
				else
				{
					return FeeTypes.DF;
				}
			}
		}
		
		/// <summary>
		/// Collapses every vehicle type other than BS to VehicleTypes.AA, so all non-BS vehicles
		/// share one set of rate rows.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle)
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
		/// True when the configured base jurisdiction matches Missouri, ignoring case, or when the
		/// foreign stored-credit setting is on; either condition alone is enough.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MISSOURI) || (Settings.AllowForeignJurStoredCredit))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Returns true unconditionally, unlike the settings-dependent credit-on-delete check
		/// above.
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
		/// Fills the response with the new-fee figures and leaves the unrounded result under
		/// NEW_FEE_BEFORE_ROUND instead of returning it; vehicle, jurisdiction, weightGroup and
		/// response are used directly, so only the logging copes with nulls.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debug = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debug);
			logger.Debug("Query = " + (query == null ? null : query.ToString()) + debug);
			logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debug);
			logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + debug);
			logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debug);
			logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debug);

			double feeRate = 0d;
			double percentTravel;
			double newFees;
			// Non-BS vehicles are rated by maximum registered weight; BS vehicles go to the
			// seat-based branch below.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double feeRate1 = 0d;
				double feeRate2 = 0d;
				// Turns the vehicle's weight-group number into a weight for this jurisdiction;
				// that weight then becomes both a lookup argument and part of the recorded key.
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debug);

				// The key string concatenates the same values passed to getFeeRate on the next
				// line, with "0" standing for the zero arguments and true rendered as "True", so a
				// hand calculation can find the rate row.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 1) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 1), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate1.ToString());
				logger.Debug("feeRate1 = " + feeRate1.ToString());

				// At exactly 26000 only the first rate applies and feeRate2 stays 0; any other
				// weight adds a second lookup with fee-type argument 2.
				if (maximumRegisteredWeight != 26000)
				{
					// Writing the same keys again replaces the first lookup's key and fee in the
					// response, so only the formula entry below keeps both rates.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 2) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
					feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 2), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate2.ToString());
					logger.Debug("feeRate2 = " + feeRate2.ToString());
				}

				// For example, rates 300 and 150 give the formula "300+150" and a feeRate of 450;
				// at 26000 the formula ends in "+0".
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate1.ToString() + "+" + feeRate2.ToString());
				feeRate = feeRate1 + feeRate2;
				logger.Debug("feerate = " + feeRate.ToString());
			}
			else
			{
				int seats = vehicle.getSeats();
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + seats.ToString() + vehicle.getMonths().ToString() + true.ToString());
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeRate.ToString());
				logger.Debug("feeRate = " + feeRate.ToString());
			}

			// The raw travel percentage is recorded before rounding, and the rounded value is what
			// enters the formula and the product.
			percentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + percentTravel.ToString() + "/" + "100" + ")");
			// With feeRate 450 and a rounded percentage of 40, newFees is 450 * 40 / 100 = 180.
			newFees = feeRate * percentTravel / 100d;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees.ToString() + debug);

			logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debug);
			logger.Debug("EXIT" + debug);
		}

		/// <summary>
		/// Mirrors getNewFees using the OLD_ and CREDIT_ keys and the old travel percentage, and
		/// leaves the unrounded credit in CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debug = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debug);
			logger.Debug("Query = " + (query == null ? null : query.ToString()) + debug);
			logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debug);
			logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + debug);
			logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debug);
			logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debug);

			double feeRate = 0d;
			double oldFees = 0d;
			// With zero or negative months no lookup runs, no weight or rate keys are written, and
			// the credit stays 0.
			if (vehicle.getMonths() > 0)
			{
				double percentTravel;
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					double feeRate1 = 0d;
					double feeRate2 = 0d;
					int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
					logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debug);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 1) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
					feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 1), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate1.ToString());
					logger.Debug("feeRate1 = " + feeRate1.ToString());

					if (maximumRegisteredWeight != 26000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 2) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
						feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 2), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate2.ToString());
						logger.Debug("feeRate2 = " + feeRate2.ToString());
					}

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate1.ToString() + "+" + feeRate2.ToString());
					feeRate = feeRate1 + feeRate2;
					logger.Debug("feerate = " + feeRate.ToString());
				}
				else
				{
					int seats = vehicle.getSeats();
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + seats.ToString() + vehicle.getMonths().ToString() + true.ToString());
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate.ToString());
				}

				// Credits use the jurisdiction's old travel percentage, so a change in travel
				// between the old and new registration gives different bases.
				percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + percentTravel.ToString() + "/" + "100" + ")");
				oldFees = feeRate * percentTravel / 100d;
			}

			// Written on every call, so a vehicle with no months still shows a credit of 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees.ToString() + debug);

			logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debug);
			logger.Debug("EXIT" + debug);
		}

		/// <summary>
		/// Rounds to cents by going through decimal, which avoids the binary fraction errors of
		/// rounding the double directly.
		/// </summary>
		public override double roundFee(double fee)
		{
			int decimals = 2;
			// Midpoints go away from zero, so 10.125 becomes 10.13 rather than the banker's 10.12;
			// a NaN, infinite or out-of-range fee makes the decimal cast throw OverflowException.
			decimal rounded = decimal.Round((decimal)fee, decimals, MidpointRounding.AwayFromZero);
			return (double)rounded;
		}
	}
}
