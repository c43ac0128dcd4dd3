/*
 * Computes a vehicle's new-registration fees and old-registration credit fees for one jurisdiction
 * and writes every intermediate value into a VehicleFeeResponse. Each fee method branches on
 * whether the vehicle type is BS and whether the query's base jurisdiction is Florida. In each
 * branch it builds a lookup-key string, fetches rates through getFeeRate with the same arguments,
 * prorates them by the rounded travel percentage, and records rates, formula strings and component
 * fees under HandCalcKeys entries. The only state is a static logger, and results are returned
 * only through the response. The method that is not flagged in that branch determines the final
 * total, written under NEW_FEE_BEFORE_ROUND or CREDIT_FEE_BEFORE_ROUND.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.fl
{
	/// <summary>
	/// Extends FloridaFeeCalculator01052026. It overrides the two transfer flags and both fee
	/// calculations and relies on the helpers it calls on this (debugKey, getFeeRate, roundFee,
	/// roundPercentageTravel, getFeeType, getVehicleType) for lookups and rounding.
	/// </summary>
	public class FloridaFeeCalculator02102026 : FloridaFeeCalculator01052026
	{
		/// <summary>
		/// One logger is shared by all instances and is used only for debug tracing. The debugKey
		/// suffix on each message ties the line to a vehicle and jurisdiction.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(FloridaFeeCalculator02102026));

		/// <summary>
		/// Returns true unconditionally, so fleet-to-fleet transfers are permitted for this
		/// calculator whatever the base class returns.
		/// </summary>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		/// <summary>
		/// Returns true unconditionally, so the base jurisdiction grants credit on a fleet transfer
		/// under this calculator.
		/// </summary>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		/// <summary>
		/// Returns nothing and fills response instead. There are four paths: non-BS with a Florida
		/// base, non-BS with another base, BS with a Florida base, and BS with another base. The
		/// final total under NEW_FEE_BEFORE_ROUND is never rounded here, but some of its components
		/// are.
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
			// The maximum registered weight comes from the vehicle's weight-group number in this
			// jurisdiction. It is a parameter of every registration-rate lookup below. The
			// seat-based lookups replace it with a seat count.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			// The unrounded percentage is recorded. Only the rounded value from the next line goes
			// into the formula strings and the arithmetic.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (mileagePercentage.ToString() ?? ""));
			mileagePercentage = this.roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// With a Florida base, two rates are looked up with fixed DF and EF fee types and
				// vehicle type AA, ignoring the vehicle's own type. Each rate is prorated and
				// rounded separately before the two are added.
				if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
				{
					// The key concatenates exactly the arguments passed to getFeeRate on the next
					// line, in the same order, with no separators. For example, weight 80000
					// followed by 12 months yields "8000012". If the lookup arguments change,
					// update this string to match, or the recorded key will no longer describe the
					// rate used.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "true");
					double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.DF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, (feeRate.ToString() ?? ""));
					logger.Debug("feeRate = " + feeRate + debugKey);
					// The formula string uses the rounded percentage. For example, rate 1200 at 75
					// percent is recorded as "1200*(75/100)".
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
					// Prorates the annual rate by travel share. For example, 1200 * 75 / 100 gives
					// 900, which roundFee then adjusts.
					double registrationFee = feeRate * mileagePercentage / 100;
					registrationFee = this.roundFee(registrationFee);
					response.set(HandCalcKeys.NEW_REG_FEE, (registrationFee.ToString() ?? ""));
					// The second key mirrors the first. Only the fee type differs, EF instead of
					// DF, so the two rates are separate rows for the same weight and months.
					response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "true");
					double feeRate2 = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE2, (feeRate2.ToString() ?? ""));
					logger.Debug("feeRate = " + feeRate2 + debugKey);
					response.set(HandCalcKeys.NEW_FEE2_COMPUTE, feeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
					double registrationFee2 = feeRate2 * mileagePercentage / 100;
					registrationFee2 = this.roundFee(registrationFee2);
					response.set(HandCalcKeys.NEW_REG2_FEE, (registrationFee2.ToString() ?? ""));
					// Adds the two already-rounded components. No further rounding is applied
					// here.
					double newFees = registrationFee + registrationFee2;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
					logger.Debug("newFees = " + newFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
				else
				{
					// With a non-Florida base, a single rate is used. Its fee type comes from
					// getFeeType(vehicle, false), and its vehicle type comes from getVehicleType
					// rather than the fixed AA.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "true");
					double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, (feeRate.ToString() ?? ""));
					logger.Debug("feeRate = " + feeRate + debugKey);
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
					// The prorated value goes straight to NEW_FEE_BEFORE_ROUND without roundFee,
					// whereas the Florida path rounds each component.
					double newFees = feeRate * mileagePercentage / 100;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
					logger.Debug("newFees = " + newFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
			}
			else
			{
				// BS vehicles with fewer than 9 seats are always priced for 12 months. For
				// example, 6 seats with 5 months becomes 12, while 9 or more seats keep the
				// vehicle's months.
				int months = vehicle.getSeats() < 9 ? 12 : vehicle.getMonths();

				if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
				{
					// The registration lookups in this branch pass false as the final flag and use
					// the adjusted months, unlike the seat-based lookups below, which pass true.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + this.getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + "false");
					double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
					response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
					// The rounded component is stored under NEW_REG_FEE. The total built further
					// down adds the unrounded feeRate instead.
					double registrationFee = this.roundFee(feeRate * mileagePercentage / 100);
					response.set(HandCalcKeys.NEW_REG_FEE, (registrationFee.ToString() ?? ""));
					logger.Debug("registrationFee = " + registrationFee + debugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + this.getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + "false");
					double feeRate2 = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);

					response.set(HandCalcKeys.NEW_REG_FEE2_COMPUTE, feeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
					double registrationFee2 = this.roundFee(feeRate2 * mileagePercentage / 100);
					response.set(HandCalcKeys.NEW_REG2_FEE, (registrationFee2.ToString() ?? ""));
					logger.Debug("registrationFee = " + registrationFee + debugKey);
					// The unladen weight multiplies both seat-based rates, TR and BR, after each
					// is scaled down.
					int unLadenWeight = vehicle.getUnladenWeight();
					double unLadenWeightFee = 0;
					double unLadenWeightFeeRate = 0;
					double unLadenWeightFee2 = 0;
					double unLadenWeightFeeRate2 = 0;

					// Seat counts below 9 collapse to 8, so all small vehicles share one lookup
					// row. For example, 5 seats becomes 8, while 12 stays 12. The seat count takes
					// the place of the maximum weight as a lookup parameter.
					int seats = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + this.getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + seats + months + "true");
					unLadenWeightFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, months, true);
					// The looked-up rate is divided by 10000 before use. For example, a looked-up
					// 250 becomes 0.025.
					unLadenWeightFeeRate = unLadenWeightFeeRate / 10000;

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, (unLadenWeightFeeRate.ToString() ?? ""));
					logger.Debug("unleadenWeightFeeRate = " + unLadenWeightFeeRate + debugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unLadenWeightFeeRate + "*" + unLadenWeight + "/" + 100);
					logger.Debug("unleadenWeightFeeFormula = " + unLadenWeightFeeRate + "*" + unLadenWeight + "/" +
						100);
					// The variable named as a rate now holds the weight charge, rate times unladen
					// weight over 100. For example, 0.025 * 4000 / 100 gives 1. Both the compute
					// string and the total below use this value.
					unLadenWeightFeeRate = unLadenWeightFeeRate * unLadenWeight / 100;

					logger.Debug("unleadenWeightFee = " + unLadenWeightFee);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE, unLadenWeightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");

					unLadenWeightFee = this.roundFee(unLadenWeightFeeRate * mileagePercentage / 100);

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, (unLadenWeightFee.ToString() ?? ""));
					// The BR lookup mirrors the TR lookup above: the same seats, months and true
					// flag, with only the fee type changed.
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.BR + this.getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + seats + months + "true");
					unLadenWeightFeeRate2 = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BR, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, months, true);
					// The same 10000 divisor as the TR rate, so both seat-based rates are on one
					// scale before the weight is applied.
					unLadenWeightFeeRate2 = unLadenWeightFeeRate2 / 10000;
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE, (unLadenWeightFeeRate2.ToString() ?? ""));
					logger.Debug("unleadenWeightFeeRate = " + unLadenWeightFeeRate2 + debugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA, unLadenWeightFeeRate2 + "*" + unLadenWeight + "/" + 100);
					logger.Debug("unleadenWeightFeeFormula = " + unLadenWeightFeeRate2 + "*" + unLadenWeight + "/" + 100);
					// As with TR, the variable now holds the BR weight charge, rate times unladen
					// weight over 100.
					unLadenWeightFeeRate2 = (unLadenWeightFeeRate2 * unLadenWeight) / 100;
					logger.Debug("unleadenWeightFee2Rate = " + unLadenWeightFeeRate2);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE, unLadenWeightFeeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
					unLadenWeightFee2 = this.roundFee(unLadenWeightFeeRate2 * mileagePercentage / 100);

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2, (unLadenWeightFee2.ToString() ?? ""));

					// The total adds the two unrounded registration rates and the two unprorated
					// weight charges, then prorates once. Because the rounded components are not
					// what is summed, the total can differ from their sum by rounding.
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + feeRate2 + "+" + unLadenWeightFeeRate + "+" + unLadenWeightFeeRate2 + ")*(" + mileagePercentage + "/" + 100 + ")");
					// For example, (500 + 100 + 1 + 2) * 75 / 100 gives 452.25, stored without
					// rounding.
					double newFees = (feeRate + feeRate2 + unLadenWeightFeeRate + unLadenWeightFeeRate2) * mileagePercentage / 100;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
					logger.Debug("newFees = " + newFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
				else
				{
					// For a BS vehicle with a non-Florida base, the registration fee type comes
					// from getFeeType(vehicle, true). The rate is stored as the registration fee
					// without proration.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + "false");
					double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, (feeRate.ToString() ?? ""));
					logger.Debug("registrationFee = " + feeRate + debugKey);
					int unLadenWeight = vehicle.getUnladenWeight();
					double unLadenWeightFee = 0;
					double unLadenWeightFeeRate = 0;

					int seats = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
					// The second lookup uses getFeeType(vehicle, false) with the collapsed seat
					// count and the true flag.
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + seats + months + "true");
					unLadenWeightFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, months, true);
					// This path divides by 1000, not the 10000 used in the Florida path. For
					// example, a looked-up 250 becomes 0.25.
					unLadenWeightFeeRate = unLadenWeightFeeRate / 1000;
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, (unLadenWeightFeeRate.ToString() ?? ""));
					logger.Debug("unleadenWeightFeeRate = " + unLadenWeightFeeRate + debugKey);

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unLadenWeightFeeRate + "*" + unLadenWeight + "/" + 100);
					logger.Debug("unleadenWeightFeeFormula = " + unLadenWeightFeeRate + "*" + unLadenWeight + "/" +
						100);
					// The weight charge is neither prorated nor rounded on its own. Proration
					// happens once, on the combined total below.
					unLadenWeightFee = unLadenWeightFeeRate * unLadenWeight / 100;
					logger.Debug("unleadenWeightFee = " + unLadenWeightFee);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, (unLadenWeightFee.ToString() ?? ""));

					response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + unLadenWeightFee + ")*(" + mileagePercentage + "/" + 100 + ")");
					// For example, (500 + 10) * 75 / 100 gives 382.5, stored unrounded.
					double newFees = (feeRate + unLadenWeightFee) * mileagePercentage / 100;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
					logger.Debug("newFees = " + newFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
			}
		}

		/// <summary>
		/// Mirrors getNewFees for the old registration, using the old travel percentage and OLD_
		/// and CREDIT_ keys. When the guard below fails, nothing is written to response.
		/// </summary>
		public override void getCreditFees (Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey (vehicle, jurisdiction);
			logger.Debug ("ENTRY" + debugKey);
			logger.Debug ("Query = " + query + debugKey);
			logger.Debug ("FleetBase = " + fleet + debugKey);
			logger.Debug ("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug ("WeightGroup = " + weightGroup + debugKey);
			logger.Debug ("VehicleBase = " + vehicle + debugKey);
			double creditFee = 0;
			// Months start from the vehicle, and every credit lookup uses this possibly reduced
			// value.
			int months = vehicle.getMonths ();
			// A DELETE_VEHICLE service, compared case-insensitively, credits one month fewer. For
			// example, 12 becomes 11, and 1 becomes 0, which skips the whole calculation.
			if (StringUtils.equalsIgnoreCaseOr (response.getServiceType (), new string[] { SupplementServiceTypes.DELETE_VEHICLE })) {
				months = vehicle.getMonths () - 1;
			}
			bool isDeletedViaIRP = true;
			
			// Credit is withheld only when the jurisdiction is the base jurisdiction, DelReasonInd
			// equals "INA" ignoring case, and the service is DELETE_VEHICLE. All three conditions
			// must hold.
			if (jurisdiction.getJurisdiction () == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCase(vehicle.DelReasonInd , "INA") && StringUtils.equalsIgnoreCase (response.getServiceType (), SupplementServiceTypes.DELETE_VEHICLE) ) {
				isDeletedViaIRP = false;
			}
			// Zero or negative months, or a deletion not via IRP, leave the response with no old
			// or credit fields set.
			if (months > 0 & isDeletedViaIRP) {
				int maximumRegisteredWeight = weightGroup.getWeight (vehicle.getWeightGroupNumber (), jurisdiction.getJurisdiction ());
				response.set (HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString ());
				logger.Debug ("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
				// Uses the old travel percentage. The raw value is recorded, and the rounded value
				// is used in the formula strings and the arithmetic.
				double mileagePercentage = jurisdiction.getPercentTravelOld ();
				response.set (HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (mileagePercentage.ToString () ?? ""));
				mileagePercentage = roundPercentageTravel (mileagePercentage);
				logger.Debug ("After rounding Mileage Percentage = " + mileagePercentage);
				// The same BS and Florida-base split as getNewFees, so changes to one method's
				// branching usually need the same change in the other.
				if (!VehicleTypes.BS.Equals (vehicle.getVehicleType ())) {
					if (query.getBaseJurisdiction ().Equals (Jurisdictions.FLORIDA)) {
						// The key and the lookup use the possibly reduced months rather than
						// vehicle.getMonths(), so a deletion credit is priced one month shorter.
						response.set (HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction () + FeeTypes.DF + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + maximumRegisteredWeight + months + "true");
						double feeRate = this.getFeeRate (jurisdiction.getJurisdiction (), FeeTypes.DF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), maximumRegisteredWeight, months, true);
						response.set (HandCalcKeys.OLD_FEE_RATE, (feeRate.ToString () ?? ""));
						logger.Debug ("feeRate = " + feeRate + debugKey);
						response.set (HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
						double oldRegistrationFee = feeRate * mileagePercentage / 100;
						oldRegistrationFee = this.roundFee (oldRegistrationFee);
						response.set (HandCalcKeys.OLD_REG_FEE, (oldRegistrationFee.ToString () ?? ""));
						response.set (HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction () + FeeTypes.EF + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + maximumRegisteredWeight + months + "true");
						double feeRate2 = this.getFeeRate (jurisdiction.getJurisdiction (), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), maximumRegisteredWeight, months, true);

						response.set (HandCalcKeys.OLD_FEE_RATE2, (feeRate2.ToString () ?? ""));
						logger.Debug ("feeRate = " + feeRate2 + debugKey);
						response.set (HandCalcKeys.OLD_REG_FEE2_COMPUTE, feeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
						double oldRegistrationFee2 = feeRate2 * mileagePercentage / 100;
						oldRegistrationFee2 = this.roundFee (oldRegistrationFee2);
						response.set (HandCalcKeys.OLD_REG2_FEE, (oldRegistrationFee2.ToString () ?? ""));
						// Adds the two rounded DF and EF credit components, without rounding
						// again.
						double creditFees = oldRegistrationFee + oldRegistrationFee2;
						response.set (HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (creditFees.ToString () ?? ""));
						logger.Debug ("newFees = " + creditFees + debugKey);
						logger.Debug ("VehicleFeeResponse = " + response + debugKey);
						logger.Debug ("EXIT" + debugKey);
					} else {
						response.set (HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle, false) + this.getVehicleType (vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + maximumRegisteredWeight + months + "true");
						double feeRate = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle, false), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), maximumRegisteredWeight, months, true);
						response.set (HandCalcKeys.CREDIT_FEE_RATE, (feeRate.ToString () ?? ""));
						logger.Debug ("feeRate = " + feeRate + debugKey);
						response.set (HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
						// As in the new-fee path, the non-Florida credit is prorated but not
						// rounded.
						double creditFees = feeRate * mileagePercentage / 100;

						response.set (HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (creditFees.ToString () ?? ""));
						logger.Debug ("newFees = " + creditFees + debugKey);
						logger.Debug ("VehicleFeeResponse = " + response + debugKey);
						logger.Debug ("EXIT" + debugKey);
					}
				} else {
					// Small BS vehicles are priced at 12 months even after the deletion reduction.
					// For example, 6 seats with months 11 becomes 12, while 9 or more seats keep
					// the reduced months.
					int months2 = vehicle.getSeats () < 9 ? 12 : months;

					if (query.getBaseJurisdiction ().Equals (Jurisdictions.FLORIDA)) {
						response.set (HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction () + FeeTypes.SF + this.getVehicleType (vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + maximumRegisteredWeight + months2 + "false");
						double feeRate = this.getFeeRate (jurisdiction.getJurisdiction (), FeeTypes.SF, this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), maximumRegisteredWeight, months2, false);
						response.set (HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, (feeRate.ToString () ?? ""));
						response.set (HandCalcKeys.OLD_REG_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
						// The rounded component is stored under OLD_REG_FEE. The credit total
						// below adds the unrounded feeRate instead.
						double oldRegistrationFee = this.roundFee (feeRate * mileagePercentage / 100);
						response.set (HandCalcKeys.OLD_REG_FEE, (oldRegistrationFee.ToString () ?? ""));
						logger.Debug ("registrationFee = " + oldRegistrationFee + debugKey);

						response.set (HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE2_KEY, jurisdiction.getJurisdiction () + FeeTypes.TF + this.getVehicleType (vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + maximumRegisteredWeight + months2 + "false");
						double feeRate2 = this.getFeeRate (jurisdiction.getJurisdiction (), FeeTypes.TF, this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), maximumRegisteredWeight, months2, false);
						response.set (HandCalcKeys.OLD_FEE_RATE2, (feeRate2.ToString () ?? ""));

						response.set (HandCalcKeys.OLD_REG_FEE2_COMPUTE, feeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
						double oldRegistrationFee2 = this.roundFee (feeRate2 * mileagePercentage / 100);
						response.set (HandCalcKeys.OLD_REG2_FEE, (oldRegistrationFee2.ToString () ?? ""));
						logger.Debug ("registrationFee = " + oldRegistrationFee2 + debugKey);
						int unLadenWeight = vehicle.getUnladenWeight ();
						double unLadenWeightFee = 0;
						double unLadenWeightFeeRate = 0;
						double unLadenWeightFee2 = 0;
						double unLadenWeightFee2Rate = 0;

						// Seat counts below 9 collapse to 8, so 5 seats looks up the same row as
						// 8. The seat count replaces the weight in the TR and BR lookups.
						int seats = vehicle.getSeats () < 9 ? 8 : vehicle.getSeats ();
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction () + FeeTypes.TR + this.getVehicleType (vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + seats + months2 + "true");
						unLadenWeightFeeRate = this.getFeeRate (jurisdiction.getJurisdiction (), FeeTypes.TR, this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), seats, months2, true);
						// The same 10000 divisor as the new-fee Florida BS path, which keeps the
						// old and new charges comparable.
						unLadenWeightFeeRate = unLadenWeightFeeRate / 10000;

						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, (unLadenWeightFeeRate.ToString () ?? ""));
						logger.Debug ("unleadenWeightFeeRate = " + unLadenWeightFeeRate + debugKey);
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unLadenWeightFeeRate + "*" + unLadenWeight + "/" + 100);
						logger.Debug ("unleadenWeightFeeFormula = " + unLadenWeightFeeRate + "*" + unLadenWeight + "/" + 100);
						// The variable now holds the TR weight charge, rate times unladen weight
						// over 100. It is the value added into the credit total.
						unLadenWeightFeeRate = unLadenWeightFeeRate * unLadenWeight / 100;
						logger.Debug ("unleadenWeightFee = " + unLadenWeightFee);
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE, unLadenWeightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");

						unLadenWeightFee = this.roundFee (unLadenWeightFeeRate * mileagePercentage / 100);

						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, (unLadenWeightFee.ToString () ?? ""));

						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY, jurisdiction.getJurisdiction () + FeeTypes.BR + this.getVehicleType (vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + seats + months2 + "true");
						// The BR lookup uses the same seats, months2 and true flag as TR, with
						// only the fee type changed.
						unLadenWeightFee2Rate = this.getFeeRate (jurisdiction.getJurisdiction (), FeeTypes.BR, this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), seats, months2, true);
						unLadenWeightFee2Rate = unLadenWeightFee2Rate / 10000;
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE, (unLadenWeightFee2Rate.ToString () ?? ""));
						logger.Debug ("unleadenWeightFeeRate = " + unLadenWeightFee2Rate + debugKey);
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA, unLadenWeightFee2Rate + "*" + unLadenWeight + "/" + 100);
						logger.Debug ("unleadenWeightFeeFormula = " + unLadenWeightFee2Rate + "*" + unLadenWeight + "/" + 100);
						// The variable now holds the BR weight charge, rate times unladen weight
						// over 100.
						unLadenWeightFee2Rate = unLadenWeightFee2Rate * unLadenWeight / 100;
						logger.Debug ("unleadenWeightFee = " + unLadenWeightFee2Rate);
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE, unLadenWeightFee2Rate + "*(" + mileagePercentage + "/" + 100 + ")");
						unLadenWeightFee2 = this.roundFee (unLadenWeightFee2Rate * mileagePercentage / 100);

						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2, (unLadenWeightFee2.ToString () ?? ""));

						response.set (HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + feeRate2 + "+" + unLadenWeightFeeRate + "+" + unLadenWeightFee2Rate + ")*(" + mileagePercentage + "/" + 100 + ")");
						// The credit total adds the unrounded rates and unprorated weight charges,
						// then prorates once. The individually rounded OLD_ components are not
						// what is summed.
						double creditFees = (feeRate + feeRate2 + unLadenWeightFeeRate + unLadenWeightFee2Rate) * mileagePercentage / 100;
						response.set (HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (creditFees.ToString () ?? ""));
						logger.Debug ("creditFees = " + creditFees + debugKey);
						logger.Debug ("VehicleFeeResponse = " + response + debugKey);
						logger.Debug ("EXIT" + debugKey);
					} else {
						// For a non-Florida base, the credit registration rate uses
						// getFeeType(vehicle, true) and months2, and is stored without proration.
						response.set (HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle, true) + this.getVehicleType (vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + maximumRegisteredWeight + months2 + "false");
						double feeRate = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle, true), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), maximumRegisteredWeight, months2, false);
						response.set (HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, (feeRate.ToString () ?? ""));
						logger.Debug ("registrationFee = " + feeRate + debugKey);
						int unLadenWeight = vehicle.getUnladenWeight ();
						double unLadenWeightFee = 0;
						double unLadenWeightFeeRate = 0;
						int seats = vehicle.getSeats () < 9 ? 8 : vehicle.getSeats ();
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle, false) + this.getVehicleType (vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate () + seats + months2 + "true");
						unLadenWeightFeeRate = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle, false), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), seats, months2, true);
						// The divisor is 1000 here, matching the non-Florida new-fee path rather
						// than the Florida credit path.
						unLadenWeightFeeRate = unLadenWeightFeeRate / 1000;
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, (unLadenWeightFeeRate.ToString () ?? ""));
						logger.Debug ("unleadenWeightFeeRate = " + unLadenWeightFeeRate + debugKey);

						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unLadenWeightFeeRate + "*" + unLadenWeight + "/" + 100);
						logger.Debug ("unleadenWeightFeeFormula = " + unLadenWeightFeeRate + "*" + unLadenWeight + "/" +
						100);
						// The weight charge is neither prorated nor rounded here. Proration
						// happens once, in the credit total.
						unLadenWeightFee = unLadenWeightFeeRate * unLadenWeight / 100;
						logger.Debug ("unleadenWeightFee = " + unLadenWeightFee);
						response.set (HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, (unLadenWeightFee.ToString () ?? ""));

						response.set (HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + unLadenWeightFee + ")*(" + mileagePercentage + "/" + 100 + ")");
						// For example, (500 + 10) * 75 / 100 gives 382.5 as the unrounded credit.
						double creditFees = (feeRate + unLadenWeightFee) * mileagePercentage / 100;
						response.set (HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (creditFees.ToString () ?? ""));
						logger.Debug ("creditFees = " + creditFees + debugKey);
						logger.Debug ("VehicleFeeResponse = " + response + debugKey);
						logger.Debug ("EXIT" + debugKey);

					}
				}
			}
		}
	}
}
