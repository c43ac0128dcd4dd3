/*
 * Computes the fee and the credit for one vehicle in one jurisdiction by overriding the two
 * inherited entry points, and writes each intermediate value into the VehicleFeeResponse under
 * HandCalcKeys instead of returning a result. Both methods take the same path: look up the maximum
 * registered weight, store and round the travel percentage, then pick one of four branches by
 * whether the vehicle type is BS and whether the query's base jurisdiction is Florida. Each branch
 * looks up one or more rates through getFeeRate, stores the lookup key and a text formula next to
 * each rate, prorates by the percentage and stores the total as a before-round value.
 * getCreditFees mirrors getNewFees but uses the old travel percentage, OLD_ and CREDIT_ keys, and
 * a month count that drops by one when a vehicle is deleted; it writes nothing when that count is
 * not positive. Rate lookup, rounding and fee-type and vehicle-type selection come from inherited
 * members.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.fl
{
	/// <summary>
	/// Only getNewFees and getCreditFees are defined here; getFeeRate, roundFee,
	/// roundPercentageTravel, getFeeType, getVehicleType and debugKey are all called without being
	/// defined in this class, so they come from FloridaFeeCalculator01012000 or above.
	/// </summary>
	public class FloridaFeeCalculator05062022 : FloridaFeeCalculator01012000
	{
		/// <summary>
		/// One static logger shared by every instance; each message gets the debug key appended so
		/// that lines for different vehicles and jurisdictions can be told apart.
		/// </summary>
		private static readonly ILog logger = com.welvidex.feecalc.util.LogFactory.GetLogger(typeof(FloridaFeeCalculator05062022));

		#region Public Method
		/// <summary>
		/// Fills the NEW_ entries of response for the vehicle's new registration, and the total
		/// ends up in NEW_FEE_BEFORE_ROUND. The four branches are exclusive and share only the
		/// weight and the rounded percentage computed first.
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

			// The weight group number is resolved per jurisdiction. In the BS branches this weight
			// keys only the registration lookups; the unladen-weight lookups pass a seat count in
			// its place.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
			// The raw percentage is stored before rounding, so the response shows the input value
			// while every formula and product below uses the rounded one.
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

			// Types other than BS get only weight-based rates; BS vehicles also get two seat-based
			// charges scaled by unladen weight.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// With a Florida base jurisdiction the lookup always uses vehicle type AA with fee
				// types DF and EF, whatever the vehicle's own type; otherwise getFeeType and
				// getVehicleType choose them.
				if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
				{
					// The stored key joins, without separators, the same arguments passed to
					// getFeeRate on the next line, so any change to those arguments has to be made
					// in both places to keep the key matching the rate.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.DF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate + debugKey);
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");

					// Each Florida-base part is prorated and passed to roundFee on its own before
					// the parts are summed; for example, a rate of 300 at 60 percent gives
					// 300*60/100 = 180 before rounding.
					double registrationFee = feeRate * mileagePercentage / 100;
					registrationFee = roundFee(registrationFee);
					response.set(HandCalcKeys.NEW_REG_FEE, registrationFee.ToString());


					// This second lookup differs from the first only in fee type EF, and its
					// results go to the RATE2 and REG2 keys.
					response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					double registrationFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE2, registrationFee2.ToString());
					logger.Debug("feeRate = " + registrationFee2 + debugKey);
					response.set(HandCalcKeys.NEW_FEE2_COMPUTE, registrationFee2 + "*(" + mileagePercentage + "/" + 100 + ")");

					double registrationFee2_temp = registrationFee2 * mileagePercentage / 100;
					registrationFee2_temp = roundFee(registrationFee2_temp);
					response.set(HandCalcKeys.NEW_REG2_FEE, registrationFee2_temp.ToString());

					// The sum of the two rounded parts is stored as the before-round total; the
					// sum itself is not rounded here.
					double newFees = registrationFee + registrationFee2_temp;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
					logger.Debug("newFees = " + newFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);

				}
				else
				{
					// Only one rate is looked up in this branch, and the prorated product is
					// stored without going through roundFee, unlike the Florida-base branch.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate + debugKey);
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");

					double newFees = feeRate * mileagePercentage / 100;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
					logger.Debug("newFees = " + newFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}

			}
			else
			{
				// BS vehicles with fewer than 9 seats always use a 12-month term, and with 9 or
				// more seats they use the vehicle's own months; for example, 20 seats and 7 months
				// gives 7, while 8 seats and 7 months gives 12.
				int months = vehicle.getSeats() < 9 ? 12 : vehicle.getMonths();
				if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
				{
					// The SF and TF registration lookups take the weight and this month count, and
					// they pass false as the last argument where the seat-based lookups pass true.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
					double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
					response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE, registrationFee + "*(" + mileagePercentage + "/" + 100 + ")");
					// The prorated and rounded SF amount is stored only for display. The combined
					// total further down is recomputed from the unrounded rate.
					double proratedRegistrationFee = roundFee(registrationFee * mileagePercentage / 100);
					response.set(HandCalcKeys.NEW_REG_FEE, proratedRegistrationFee.ToString());
					logger.Debug("registrationFee = " + proratedRegistrationFee + debugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
					double registrationFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
					response.set(HandCalcKeys.NEW_REG_FEE2_COMPUTE, registrationFee2 + "*(" + mileagePercentage + "/" + 100 + ")");
					double proratedRegistrationFee2 = roundFee(registrationFee2 * mileagePercentage / 100);
					response.set(HandCalcKeys.NEW_REG2_FEE, proratedRegistrationFee2.ToString());
					logger.Debug("registrationFee = " + proratedRegistrationFee + debugKey);

					// The four fee variables start at 0.0 and are overwritten below; each rate
					// variable is reused to hold its weight-scaled amount.
					int unladenWeight = vehicle.getUnladenWeight();
					double unleadenWeightFee = 0.0;
					double unleadenWeightFeeRate = 0.0;
					double unleadenWeightFee2 = 0.0;
					double unleadenWeightFee2Rate = 0.0;

					// Seat counts below 9 become 8 before the seat-based lookups, so 3 seats and 8
					// seats select the same rate, while 9 or more pass through as they are.
					int seats = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + months + true);

					// The seat count goes in the argument slot that the registration lookups fill
					// with maximumRegisteredWeight.
					unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, months, true);

					// The table value is divided by 10000 here and later multiplied by
					// unladenWeight/100; for example, 25000 becomes 2.5, and with an unladen
					// weight of 4000 that gives 2.5*4000/100 = 100.
					unleadenWeightFeeRate = unleadenWeightFeeRate / 10000;

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, unleadenWeightFeeRate.ToString());
					logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unladenWeight + "/" + 100);
					logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unladenWeight + "/" + 100);

					// From here on the variable holds the weight-scaled amount rather than the
					// rate, and this unprorated amount is what enters the combined total.
					unleadenWeightFeeRate = unleadenWeightFeeRate * unladenWeight / 100;

					logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE, unleadenWeightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
					// The prorated and rounded copy is stored for display; continuing the example,
					// 100 at 60 percent gives 60 before rounding.
					unleadenWeightFee = roundFee(unleadenWeightFeeRate * mileagePercentage / 100);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFee.ToString());



					// The BR charge repeats the TR steps with the same seat count, months and
					// scaling, and its results go to the FEE2 keys.
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.BR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + months + true);
					unleadenWeightFee2Rate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, months, true);
					unleadenWeightFee2Rate = unleadenWeightFee2Rate / 10000;
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE, unleadenWeightFee2Rate.ToString());
					logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFee2Rate + debugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA, unleadenWeightFee2Rate + "*" + unladenWeight + "/" + 100);
					logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFee2Rate + "*" + unladenWeight + "/" + 100);
					// As with TR, the rate variable is overwritten with the weight-scaled BR
					// amount used in the total.
					unleadenWeightFee2Rate = unleadenWeightFee2Rate * unladenWeight / 100;

					logger.Debug("unleadenWeightFee2Rate = " + unleadenWeightFee2Rate);

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE, unleadenWeightFee2Rate + "*(" + mileagePercentage + "/" + 100 + ")");
					unleadenWeightFee2 = roundFee(unleadenWeightFee2Rate * mileagePercentage / 100);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2, unleadenWeightFee2.ToString());

					// The total is recomputed from the four unprorated, unrounded amounts and is
					// not rounded. It can therefore differ by rounding residue from the sum of the
					// four rounded parts stored above.
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + registrationFee + "+" + registrationFee2 + "+" + unleadenWeightFeeRate + "+" + unleadenWeightFee2Rate + ")*(" + mileagePercentage + "/" + 100 + ")");
					double newFees = (registrationFee + registrationFee2 + unleadenWeightFeeRate + unleadenWeightFee2Rate) * mileagePercentage / 100;

					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
					logger.Debug("newFees = " + newFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);

				}
				else
				{
					// When the base jurisdiction is not Florida, a BS vehicle gets one
					// weight-based fee from getFeeType(vehicle, true) and one seat-based fee from
					// getFeeType(vehicle, false).
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
					double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
					logger.Debug("registrationFee = " + registrationFee + debugKey);

					int unladenWeight = vehicle.getUnladenWeight();
					double unleadenWeightFee = 0.0;
					double unleadenWeightFeeRate = 0.0;
					// This uses the same rule as the Florida-base branch: fewer than 9 seats
					// becomes 8.
					int seats = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + months + true);
					unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, months, true);
					// The divisor here is 1000 rather than the 10000 used in the Florida-base
					// branch, so the same table value gives ten times the amount; for example,
					// 2500 becomes 2.5, and with an unladen weight of 4000 that gives 100.
					unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, unleadenWeightFeeRate.ToString());
					logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unladenWeight + "/" + 100);
					logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unladenWeight + "/" + 100);
					// This amount is stored as it is, with no proration and no roundFee; proration
					// happens only in the total below.
					unleadenWeightFee = unleadenWeightFeeRate * unladenWeight / 100;
					logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFee.ToString());
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + registrationFee + "+" + unleadenWeightFee + ")*(" + mileagePercentage + "/" + 100 + ")");
					// The total is the registration fee plus the unladen-weight amount, prorated
					// once; for example, (200+100)*60/100 = 180.
					double newFees = (registrationFee + unleadenWeightFee) * mileagePercentage / 100;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
					logger.Debug("newFees = " + newFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
			}
		}





		/// <summary>
		/// Fills the OLD_ and CREDIT_ entries for the credit on the vehicle's existing
		/// registration, and the total ends up in CREDIT_FEE_BEFORE_ROUND. It follows the same
		/// four-branch layout as getNewFees but uses the old travel percentage and the adjusted
		/// month count.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);

			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			int months = vehicle.getMonths();
			// For a DELETE_VEHICLE supplement the credit covers one month less; for example, 6
			// months becomes 5, and 1 month becomes 0, which skips the whole calculation.
			if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
			{
				months = vehicle.getMonths() - 1;
			}
			// When months is zero or negative no response entry is written at all, not even the
			// weight or the percentage.
			if (months > 0)
			{
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

				// The old travel percentage is used here, where getNewFees uses the new one, and
				// it is stored raw before rounding in the same way.
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
					{
						// months is the adjusted count here, not vehicle.getMonths() as in
						// getNewFees, so a deleted vehicle's rates are looked up with one month
						// fewer.
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
						double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.DF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
						// In this branch the Florida-base rate is stored under OLD_FEE_RATE, while
						// the non-Florida branch stores its rate under CREDIT_FEE_RATE.
						response.set(HandCalcKeys.OLD_FEE_RATE, feeRate.ToString());
						logger.Debug("feeRate = " + feeRate + debugKey);
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");

						double registrationFee = feeRate * mileagePercentage / 100;
						registrationFee = roundFee(registrationFee);
						response.set(HandCalcKeys.OLD_REG_FEE, registrationFee.ToString());


						response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
						double registrationFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
						response.set(HandCalcKeys.OLD_FEE_RATE2, registrationFee2.ToString());
						logger.Debug("feeRate = " + registrationFee2 + debugKey);
						response.set(HandCalcKeys.OLD_REG_FEE2_COMPUTE, registrationFee2 + "*(" + mileagePercentage + "/" + 100 + ")");

						double registrationFee2_temp = registrationFee2 * mileagePercentage / 100;
						registrationFee2_temp = roundFee(registrationFee2_temp);
						response.set(HandCalcKeys.OLD_REG2_FEE, registrationFee2_temp.ToString());

						// As in getNewFees, the two separately rounded parts are summed and stored
						// without further rounding.
						double creditFees = registrationFee + registrationFee2_temp;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString());
						logger.Debug("newFees = " + creditFees + debugKey);
						logger.Debug("VehicleFeeResponse = " + response + debugKey);
						logger.Debug("EXIT" + debugKey);

					}
					else
					{
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
						double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
						response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());
						logger.Debug("feeRate = " + feeRate + debugKey);
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");

						// The single prorated rate is stored without going through roundFee.
						double creditFees = feeRate * mileagePercentage / 100;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString());
						logger.Debug("newFees = " + creditFees + debugKey);
						logger.Debug("VehicleFeeResponse = " + response + debugKey);
						logger.Debug("EXIT" + debugKey);
					}
				}
				else
				{
					// Despite its name, seats holds a month count: 12 for BS vehicles with fewer
					// than 9 seats, otherwise the adjusted months. For example, deleting a vehicle
					// with 20 seats and 6 months gives 5, but with 8 seats it gives 12, so the
					// deletion adjustment has no effect there.
					int seats = vehicle.getSeats() < 9 ? 12 : months;
					if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + seats + false);
						double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, seats, false);
						// In the credit path the raw SF rate is also stored under
						// OLD_VEHICLE_REGISTRATION_FEE before proration.
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
						response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, registrationFee + "*(" + mileagePercentage + "/" + 100 + ")");
						double proratedRegistrationFee = roundFee(registrationFee * mileagePercentage / 100);
						response.set(HandCalcKeys.OLD_REG_FEE, proratedRegistrationFee.ToString());
						logger.Debug("registrationFee = " + proratedRegistrationFee + debugKey);
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + seats + false);
						double registrationFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, seats, false);
						// registrationFee2 is written under OLD_FEE_RATE2, so the SF rate set two
						// steps earlier is kept alongside the TF rate.
						response.set(HandCalcKeys.OLD_FEE_RATE2, registrationFee2.ToString());
						response.set(HandCalcKeys.OLD_REG_FEE2_COMPUTE, registrationFee2 + "*(" + mileagePercentage + "/" + 100 + ")");
						double proratedRegistrationFee2 = roundFee(registrationFee2 * mileagePercentage / 100);
						response.set(HandCalcKeys.OLD_REG2_FEE, proratedRegistrationFee2.ToString());
						logger.Debug("registrationFee = " + proratedRegistrationFee2 + debugKey);

						int unladenWeight = vehicle.getUnladenWeight();
						double unleadenWeightFee = 0.0;
						double unleadenWeightFeeRate = 0.0;
						double unleadenWeightFee2 = 0.0;
						double unleadenWeightFee2Rate = 0.0;

						// seats2 is the real seat count, with values below 9 turned into 8 as in
						// getNewFees.
						int seats2 = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
						// In the seat-based lookups seats2 fills the weight slot and the month
						// count held in seats fills the months slot.
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats2 + seats + true);
						unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats2, seats, true);


						// The same 10000 divisor and unladenWeight/100 scaling are used as in the
						// Florida-base branch of getNewFees.
						unleadenWeightFeeRate = unleadenWeightFeeRate / 10000;
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, unleadenWeightFeeRate.ToString());
						logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unladenWeight + "/" + 100);
						logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unladenWeight + "/" + 100);
						// The rate variable now holds the weight-scaled TR amount that goes into
						// the credit total.
						unleadenWeightFeeRate = unleadenWeightFeeRate * unladenWeight / 100;
						logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE, unleadenWeightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
						unleadenWeightFee = roundFee(unleadenWeightFeeRate * mileagePercentage / 100);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFee.ToString());


						// The BR charge repeats the TR steps with the same seat and month
						// arguments.
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.BR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats2 + seats + true);
						unleadenWeightFee2Rate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats2, seats, true);
						unleadenWeightFee2Rate = unleadenWeightFee2Rate / 10000;
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE, unleadenWeightFee2Rate.ToString());
						logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFee2Rate + debugKey);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA, unleadenWeightFee2Rate + "*" + unladenWeight + "/" + 100);
						logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFee2Rate + "*" + unladenWeight + "/" + 100);
						// The rate variable now holds the weight-scaled BR amount that goes into
						// the credit total.
						unleadenWeightFee2Rate = unleadenWeightFee2Rate * unladenWeight / 100;
						logger.Debug("unleadenWeightFee = " + unleadenWeightFee2Rate);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE, unleadenWeightFee2Rate + "*(" + mileagePercentage + "/" + 100 + ")");
						unleadenWeightFee2 = roundFee(unleadenWeightFee2Rate * mileagePercentage / 100);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2, unleadenWeightFee2.ToString());

						// The credit total is recomputed from the four unprorated, unrounded
						// amounts, so it can differ by rounding residue from the sum of the
						// rounded parts stored above.
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + registrationFee + "+" + registrationFee2 + "+" + unleadenWeightFeeRate + "+" + unleadenWeightFee2Rate + ")*(" + mileagePercentage + "/" + 100 + ")");
						double creditFees = (registrationFee + registrationFee2 + unleadenWeightFeeRate + unleadenWeightFee2Rate) * mileagePercentage / 100;

						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString());
						logger.Debug("creditFees = " + creditFees + debugKey);
						logger.Debug("VehicleFeeResponse = " + response + debugKey);
						logger.Debug("EXIT" + debugKey);

					}
					else
					{
						// For a non-Florida base, the weight-based part uses getFeeType(vehicle,
						// true) with the month count held in seats.
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + seats + false);
						double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, seats, false);
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
						logger.Debug("registrationFee = " + registrationFee + debugKey);

						int unladenWeight = vehicle.getUnladenWeight();
						double unleadenWeightFee = 0.0;
						double unleadenWeightFeeRate = 0.0;

						int seats2 = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats2 + seats + true);
						unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats2, seats, true);
						// The divisor here is 1000, matching the non-Florida BS branch of
						// getNewFees rather than the Florida-base 10000.
						unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, unleadenWeightFeeRate.ToString());
						logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unladenWeight + "/" + 100);
						logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unladenWeight + "/" + 100);
						unleadenWeightFee = unleadenWeightFeeRate * unladenWeight / 100;
						logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFee.ToString());
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + registrationFee + "+" + unleadenWeightFee + ")*(" + mileagePercentage + "/" + 100 + ")");
						// The credit total is the registration fee plus the unladen-weight amount,
						// prorated once by the old percentage and not rounded.
						double creditFees = (registrationFee + unleadenWeightFee) * mileagePercentage / 100;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString());
						logger.Debug("creditFees = " + creditFees + debugKey);
						logger.Debug("VehicleFeeResponse = " + response + debugKey);
						logger.Debug("EXIT" + debugKey);
					}
				}
			}
		}
		#endregion
	}
}
