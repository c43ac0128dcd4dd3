/*
 * Calculates a vehicle's fees for a jurisdiction and the credit for the registration it replaces,
 * by looking up rates with getFeeRate and scaling each by the jurisdiction's rounded percentage of
 * travel. Each path writes every lookup key, rate, readable formula and intermediate amount into
 * the VehicleFeeResponse, and the result ends up in NEW_FEE_BEFORE_ROUND or
 * CREDIT_FEE_BEFORE_ROUND; nothing is returned. Both calculation methods branch first on whether
 * the vehicle type equals VehicleTypes.BS and then on whether the query's base jurisdiction is
 * Florida, giving four calculation shapes. getCreditFees repeats them with OLD_ and CREDIT_ keys,
 * the old travel percentage and a month count that can be reduced. Transfer permissions are
 * overridden to true, and all other behaviour comes from the extended calculator.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.fl {
	
	/// <summary>
	/// Overrides four members of FloridaFeeCalculator07282025; rate lookups, rounding, fee-type
	/// derivation and debug keys come from helpers that this class calls but does not define.
	/// </summary>
	public class FloridaFeeCalculator01052026 : FloridaFeeCalculator07282025 {
		
		/// <summary>
		/// Shared by every instance; each Debug message has the debugKey text appended, so lines
		/// from different vehicles and jurisdictions can be told apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(FloridaFeeCalculator01052026));

		/// <summary>
		/// Always reports fleet-to-fleet transfers as permitted, whatever the vehicle or query; no
		/// inputs are checked.
		/// </summary>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		/// <summary>
		/// Likewise unconditionally true, so a transfer between fleets is treated as eligible for
		/// credit under the base jurisdiction regardless of the inputs.
		/// </summary>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		/// <summary>
		/// Writes the new-registration figures for one vehicle into response, and the caller reads
		/// the total from NEW_FEE_BEFORE_ROUND. query, weightGroup, vehicle and jurisdiction must
		/// be non-null, since each is dereferenced on every path; fleet is only logged.
		/// </summary>
		public override void getNewFees(Query query,FleetBase fleet,Jurisdiction jurisdiction,WeightGroupBase weightGroup,VehicleBase vehicle,VehicleFeeResponse response)
		{
			string debugKeyValue = debugKey(vehicle,jurisdiction);
			logger.Debug("ENTRY" + debugKeyValue);
			logger.Debug("Query = " + query + debugKeyValue);
			logger.Debug("FleetBase = " + fleet + debugKeyValue);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyValue);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyValue);
			logger.Debug("VehicleBase = " + vehicle + debugKeyValue);
			// Maximum weight is resolved from the vehicle's weight group number for this
			// jurisdiction. It is recorded and used as the weight argument of every lookup below
			// except the seat-based ones.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,Convert.ToString(maximumRegisteredWeight));
			logger.Debug("maximumRegisteredWeight = " + Convert.ToString(maximumRegisteredWeight) + debugKeyValue);
			double percentTravel = jurisdiction.getPercentTravelNew();
			// The unrounded percentage is stored for display, and only the value returned by
			// roundPercentageTravel takes part in the arithmetic; the formula strings below
			// therefore show the rounded figure.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,Convert.ToString(percentTravel) ?? "");
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(percentTravel));
			// Four branches follow: not BS with Florida base, not BS with another base, BS with
			// Florida base, and BS with another base. Each branch writes its own set of response
			// keys, so consumers must not expect every key for every vehicle.
			if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				if(query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
				{
					// The key string concatenates the same eleven values passed to getFeeRate on
					// the next line, in the same order, with the boolean rendered by
					// Convert.ToString as True or False. Changing one argument without the other
					// makes the recorded key disagree with the rate actually used.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY,jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
					// With Florida as the base, the lookup uses the fixed FeeTypes.DF and
					// VehicleTypes.AA instead of the vehicle's derived types, so every non-BS
					// vehicle shares one rate row for a given date, weight and month count.
					double newFeeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.DF,VehicleTypes.AA,0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,vehicle.getMonths(),true);
					response.set(HandCalcKeys.NEW_FEE_RATE,Convert.ToString(newFeeRate) ?? "");
					logger.Debug("feeRate = " + Convert.ToString(newFeeRate) + debugKeyValue);
					// Formula strings are text built with Convert.ToString, which formats doubles
					// in the current culture; they document the calculation and are not parsed
					// here.
					response.set(HandCalcKeys.NEW_FEE_COMPUTE,Convert.ToString(newFeeRate) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					// Example: a rate of 1200 with 25 percent travel gives 1200*25/100 = 300,
					// which is then passed through roundFee before it is stored.
					double regFee = newFeeRate * percentTravel / 100.0d;
					regFee = roundFee(regFee);
					response.set(HandCalcKeys.NEW_REG_FEE,Convert.ToString(regFee) ?? "");
					// A second lookup with FeeTypes.EF uses otherwise identical arguments, and its
					// amount is scaled and rounded the same way as the first.
					response.set(HandCalcKeys.NEW_FEE_RATE2_KEY,jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
					double newFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.EF,VehicleTypes.AA,0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,vehicle.getMonths(),true);
					response.set(HandCalcKeys.NEW_FEE_RATE2,Convert.ToString(newFeeRate2) ?? "");
					logger.Debug("feeRate = " + Convert.ToString(newFeeRate2) + debugKeyValue);
					response.set(HandCalcKeys.NEW_FEE2_COMPUTE,Convert.ToString(newFeeRate2) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					double regFee2 = newFeeRate2 * percentTravel / 100.0d;
					regFee2 = roundFee(regFee2);
					response.set(HandCalcKeys.NEW_REG2_FEE,Convert.ToString(regFee2) ?? "");
					// The total is the sum of the two amounts already passed through roundFee.
					// With rates 1200 and 80 at 25 percent, the parts are 300 and 20 before
					// rounding, and the total is the sum of their rounded values.
					double newFees = regFee + regFee2;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,Convert.ToString(newFees) ?? "");
					logger.Debug("newFees = " + Convert.ToString(newFees) + debugKeyValue);
					logger.Debug("VehicleFeeResponse = " + response + debugKeyValue);
					logger.Debug("EXIT" + debugKeyValue);
				}
				else
				{
					// With a base other than Florida, the fee type and vehicle type come from
					// getFeeType(vehicle,false) and getVehicleType(vehicle), so the rate follows
					// the vehicle's own classification; the key is built from the same calls.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY,jurisdiction.getJurisdiction() + getFeeType(vehicle,false) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
					double newFeeRate = getFeeRate(jurisdiction.getJurisdiction(),getFeeType(vehicle,false),getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,vehicle.getMonths(),true);
					response.set(HandCalcKeys.NEW_FEE_RATE,Convert.ToString(newFeeRate) ?? "");
					logger.Debug("feeRate = " + Convert.ToString(newFeeRate) + debugKeyValue);
					response.set(HandCalcKeys.NEW_FEE_COMPUTE,Convert.ToString(newFeeRate) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					// Only one rate applies here, and its scaled amount becomes the total without
					// roundFee, unlike the Florida-base path where each part is rounded first.
					double newFees = newFeeRate * percentTravel / 100.0d;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,Convert.ToString(newFees) ?? "");
					logger.Debug("newFees = " + Convert.ToString(newFees) + debugKeyValue);
					logger.Debug("VehicleFeeResponse = " + response + debugKeyValue);
					logger.Debug("EXIT" + debugKeyValue);
				}
			}
			else
			{
				// For BS vehicles with fewer than 9 seats, the lookup month count is forced to 12;
				// otherwise the vehicle's own months are used. Example: 6 seats gives 12 whatever
				// getMonths returns, while 30 seats uses getMonths.
				int registrationMonths = vehicle.getSeats() < 9 ? 12 : vehicle.getMonths();
				if(query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
				{
					// Registration lookups in this branch pass false as the last argument, and the
					// seat-based lookups below pass true; the key strings record the same flag.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(registrationMonths) + Convert.ToString(false));
					double feeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.SF,getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,registrationMonths,false);
					response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE,Convert.ToString(feeRate) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					// Each registration part is scaled by the rounded travel percentage and
					// rounded on its own. Example: a rate of 400 at 50 percent gives 200 before
					// roundFee.
					double registrationFee = roundFee(feeRate * percentTravel / 100.0d);
					response.set(HandCalcKeys.NEW_REG_FEE,Convert.ToString(registrationFee) ?? "");
					logger.Debug("registrationFee = " + Convert.ToString(registrationFee) + debugKeyValue);

					// The second registration part uses FeeTypes.TF with the same weight and month
					// count as the FeeTypes.SF lookup above.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE2_KEY,jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(registrationMonths) + Convert.ToString(false));
					double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.TF,getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,registrationMonths,false);
					response.set(HandCalcKeys.NEW_REG_FEE2_COMPUTE,Convert.ToString(feeRate2) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					double registrationFee2 = roundFee(feeRate2 * percentTravel / 100.0d);
					response.set(HandCalcKeys.NEW_REG2_FEE,Convert.ToString(registrationFee2) ?? "");
					logger.Debug("registrationFee = " + Convert.ToString(registrationFee) + debugKeyValue);

					int unladenWeight = vehicle.getUnladenWeight();
					double unleadenWeightFee = 0.0d;
					double unleadenWeightFeeRate = 0.0d;
					double unleadenWeightFee2 = 0.0d;
					double unleadenWeightFeeRate2 = 0.0d;
					// A seat count below 9 is replaced by 8, so every vehicle with 1 to 8 seats,
					// and any zero or negative count, shares the lookup for 8. The seat figure,
					// not the maximum weight, goes in the weight position of the two lookups that
					// follow.
					int saatings = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() + FeeTypes.TR + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(saatings) + Convert.ToString(registrationMonths) + Convert.ToString(true));
					// The raw FeeTypes.TR rate is divided by 10000 and then applied per 100 units
					// of unladen weight. Example: a rate of 150 becomes 0.015, and with an unladen
					// weight of 12000 the amount is 0.015*12000/100 = 1.8.
					unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.TR,getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),saatings,registrationMonths,true);
					unleadenWeightFeeRate = unleadenWeightFeeRate / 10000.0d;
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE,Convert.ToString(unleadenWeightFeeRate) ?? "");
					logger.Debug("unleadenWeightFeeRate = " + Convert.ToString(unleadenWeightFeeRate) + debugKeyValue);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA,Convert.ToString(unleadenWeightFeeRate) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
					logger.Debug("unleadenWeightFeeFormula = " + Convert.ToString(unleadenWeightFeeRate) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
					// The variable is overwritten with the weight-scaled amount, so from here on
					// unleadenWeightFeeRate holds 1.8 in the example rather than the per-unit
					// rate. That scaled value is what the COMPUTE string and the final total use.
					unleadenWeightFeeRate = unleadenWeightFeeRate * unladenWeight / 100.0d;
					logger.Debug("unleadenWeightFee = " + Convert.ToString(unleadenWeightFee));
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE,Convert.ToString(unleadenWeightFeeRate) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					// The travel share is applied and the result rounded: 1.8 at 50 percent gives
					// 0.9 before roundFee.
					unleadenWeightFee = roundFee(unleadenWeightFeeRate * percentTravel / 100.0d);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE,Convert.ToString(unleadenWeightFee) ?? "");

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY,jurisdiction.getJurisdiction() + FeeTypes.BR + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(saatings) + Convert.ToString(registrationMonths) + Convert.ToString(true));
					// FeeTypes.BR repeats the TR part's seat-based lookup, division by 10000, and
					// weight and travel scaling.
					unleadenWeightFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.BR,getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),saatings,registrationMonths,true);
					unleadenWeightFeeRate2 = unleadenWeightFeeRate2 / 10000.0d;
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE,Convert.ToString(unleadenWeightFeeRate2) ?? "");
					logger.Debug("unleadenWeightFeeRate = " + Convert.ToString(unleadenWeightFeeRate2) + debugKeyValue);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA,Convert.ToString(unleadenWeightFeeRate2) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
					logger.Debug("unleadenWeightFeeFormula = " + Convert.ToString(unleadenWeightFeeRate2) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
					unleadenWeightFeeRate2 = unleadenWeightFeeRate2 * unladenWeight / 100.0d;
					logger.Debug("unleadenWeightFee2Rate = " + Convert.ToString(unleadenWeightFeeRate2));
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE,Convert.ToString(unleadenWeightFeeRate2) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					unleadenWeightFee2 = roundFee(unleadenWeightFeeRate2 * percentTravel / 100.0d);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2,Convert.ToString(unleadenWeightFee2) ?? "");

					// The total applies the travel share once to the sum of four unrounded
					// amounts: the two registration rates and the two weight-scaled amounts. The
					// separately rounded parts stored above are not summed here. Example:
					// (400+60+1.8+1.2)*50/100 = 231.5.
					response.set(HandCalcKeys.NEW_FEE_COMPUTE,"(" + Convert.ToString(feeRate) + "+" + Convert.ToString(feeRate2) + "+" + Convert.ToString(unleadenWeightFeeRate) + "+" + Convert.ToString(unleadenWeightFeeRate2) + ")*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					double newFees = (feeRate + feeRate2 + unleadenWeightFeeRate + unleadenWeightFeeRate2) * percentTravel / 100.0d;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,Convert.ToString(newFees) ?? "");
					logger.Debug("newFees = " + Convert.ToString(newFees) + debugKeyValue);
					logger.Debug("VehicleFeeResponse = " + response + debugKeyValue);
					logger.Debug("EXIT" + debugKeyValue);
				}
				else
				{
					// With a base other than Florida, the registration rate comes from
					// getFeeType(vehicle,true) and stays unscaled and unrounded until the total is
					// formed.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,jurisdiction.getJurisdiction() + getFeeType(vehicle,true) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(registrationMonths) + Convert.ToString(false));
					double registrationFee = getFeeRate(jurisdiction.getJurisdiction(),getFeeType(vehicle,true),getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,registrationMonths,false);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE,Convert.ToString(registrationFee) ?? "");
					logger.Debug("registrationFee = " + Convert.ToString(registrationFee) + debugKeyValue);
					int unladenWeight = vehicle.getUnladenWeight();
					double unleadenWeightFee = 0.0d;
					double unleadenWeightFeeRate = 0.0d;
					// The same clamp to 8 seats as in the Florida path applies, and the clamped
					// count again fills the weight position of the lookup.
					int saatings = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() + getFeeType(vehicle,false) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(saatings) + Convert.ToString(registrationMonths) + Convert.ToString(true));
					unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),getFeeType(vehicle,false),getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),saatings,registrationMonths,true);
					// The divisor here is 1000, not 10000 as in the Florida-base path, and no
					// roundFee is applied. Example: a rate of 150 becomes 0.15, and an unladen
					// weight of 12000 gives 0.15*12000/100 = 18.
					unleadenWeightFeeRate = unleadenWeightFeeRate / 1000.0d;
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE,Convert.ToString(unleadenWeightFeeRate) ?? "");
					logger.Debug("unleadenWeightFeeRate = " + Convert.ToString(unleadenWeightFeeRate) + debugKeyValue);
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA,Convert.ToString(unleadenWeightFeeRate) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
					logger.Debug("unleadenWeightFeeFormula = " + Convert.ToString(unleadenWeightFeeRate) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
					unleadenWeightFee = unleadenWeightFeeRate * unladenWeight / 100.0d;
					logger.Debug("unleadenWeightFee = " + Convert.ToString(unleadenWeightFee));
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE,Convert.ToString(unleadenWeightFee) ?? "");
					response.set(HandCalcKeys.NEW_FEE_COMPUTE,"(" + Convert.ToString(registrationFee) + "+" + Convert.ToString(unleadenWeightFee) + ")*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
					// The travel share is applied once to the sum: registration 400 and weight
					// amount 18 at 50 percent give (400+18)*50/100 = 209.
					double newFees = (registrationFee + unleadenWeightFee) * percentTravel / 100.0d;
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,Convert.ToString(newFees) ?? "");
					logger.Debug("newFees = " + Convert.ToString(newFees) + debugKeyValue);
					logger.Debug("VehicleFeeResponse = " + response + debugKeyValue);
					logger.Debug("EXIT" + debugKeyValue);
				}
			}
		}

		/// <summary>
		/// Mirrors getNewFees for the registration being replaced, writing OLD_ and CREDIT_ keys
		/// and using getPercentTravelOld. The result is left in CREDIT_FEE_BEFORE_ROUND, and the
		/// local creditFees is not returned.
		/// </summary>
		public override void getCreditFees(Query query,FleetBase fleet,Jurisdiction jurisdiction,WeightGroupBase weightGroup,VehicleBase vehicle,VehicleFeeResponse response)
		{
			string debugKeyValue = debugKey(vehicle,jurisdiction);
			logger.Debug("ENTRY" + debugKeyValue);
			logger.Debug("Query = " + query + debugKeyValue);
			logger.Debug("FleetBase = " + fleet + debugKeyValue);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyValue);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyValue);
			logger.Debug("VehicleBase = " + vehicle + debugKeyValue);
			double creditFees = 0.0d;
			// The month count starts at the vehicle's months. For the DELETE_VEHICLE service type,
			// matched through StringUtils.equalsIgnoreCaseOr, one month is taken off before any
			// lookup.
			int months = vehicle.getMonths();
			if(StringUtils.equalsIgnoreCaseOr(response.getServiceType(),new string[]{SupplementServiceTypes.DELETE_VEHICLE}))
			{
				months = vehicle.getMonths() - 1;
			}

			// With zero or fewer months, nothing is looked up and no response key is written, so
			// callers see no credit entries rather than a zero. Example: a deleted vehicle with 1
			// month drops to 0 and skips the calculation.
			if(months > 0)
			{
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,Convert.ToString(maximumRegisteredWeight));
				logger.Debug("maximumRegisteredWeight = " + Convert.ToString(maximumRegisteredWeight) + debugKeyValue);
				// The old travel percentage is recorded unrounded and then rounded the same way as
				// in getNewFees.
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,Convert.ToString(percentTravel) ?? "");
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(percentTravel));
				if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					if(query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
					{
						// Uses the same fixed FeeTypes.DF and VehicleTypes.AA lookup as the
						// new-fee Florida path, but with the possibly reduced month count, so keys
						// and rates can differ from the new side for a deleted vehicle.
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(months) + Convert.ToString(true));
						double oldFeeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.DF,VehicleTypes.AA,0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,months,true);
						response.set(HandCalcKeys.OLD_FEE_RATE,Convert.ToString(oldFeeRate) ?? "");
						logger.Debug("feeRate = " + Convert.ToString(oldFeeRate) + debugKeyValue);
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,Convert.ToString(oldFeeRate) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						double regFee = oldFeeRate * percentTravel / 100.0d;
						regFee = roundFee(regFee);
						response.set(HandCalcKeys.OLD_REG_FEE,Convert.ToString(regFee) ?? "");
						response.set(HandCalcKeys.OLD_FEE_RATE2_KEY,jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(months) + Convert.ToString(true));
						double oldFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.EF,VehicleTypes.AA,0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,months,true);
						oldFeeRate = roundFee(oldFeeRate);
						response.set(HandCalcKeys.OLD_FEE_RATE2,Convert.ToString(oldFeeRate2) ?? "");
						logger.Debug("feeRate = " + Convert.ToString(oldFeeRate2) + debugKeyValue);
						response.set(HandCalcKeys.OLD_REG_FEE2_COMPUTE,Convert.ToString(oldFeeRate2) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						// The second Florida credit part scales the FeeTypes.EF rate by the old
						// travel share and rounds it; the credit total that follows is the sum of
						// the two rounded parts.
						double regFee2 = oldFeeRate2 * percentTravel / 100.0d;
						regFee2 = roundFee(regFee2);
						response.set(HandCalcKeys.OLD_REG2_FEE,Convert.ToString(regFee2) ?? "");
						creditFees = regFee + regFee2;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,Convert.ToString(creditFees) ?? "");
						logger.Debug("newFees = " + Convert.ToString(creditFees) + debugKeyValue);
						logger.Debug("VehicleFeeResponse = " + response + debugKeyValue);
						logger.Debug("EXIT" + debugKeyValue);
					}
					else
					{
						// Credit with a base other than Florida uses the vehicle's derived fee
						// type and vehicle type with the possibly reduced months, and stores the
						// scaled amount unrounded, as the matching new-fee path does.
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,jurisdiction.getJurisdiction() + getFeeType(vehicle,false) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(months) + Convert.ToString(true));
						double oldFeeRate = getFeeRate(jurisdiction.getJurisdiction(),getFeeType(vehicle,false),getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,months,true);
						response.set(HandCalcKeys.CREDIT_FEE_RATE,Convert.ToString(oldFeeRate) ?? "");
						logger.Debug("feeRate = " + Convert.ToString(oldFeeRate) + debugKeyValue);
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,Convert.ToString(oldFeeRate) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						creditFees = oldFeeRate * percentTravel / 100.0d;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,Convert.ToString(creditFees) ?? "");
						logger.Debug("newFees = " + Convert.ToString(creditFees) + debugKeyValue);
						logger.Debug("VehicleFeeResponse = " + response + debugKeyValue);
						logger.Debug("EXIT" + debugKeyValue);
					}
				}
				else
				{
					// The rule for fewer than 9 seats forces 12 months here too; only vehicles
					// with 9 or more seats use the possibly reduced month count.
					int registrationMonths = vehicle.getSeats() < 9 ? 12 : months;
					if(query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(registrationMonths) + Convert.ToString(false));
						double newFeeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.SF,getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,registrationMonths,false);
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE,Convert.ToString(newFeeRate) ?? "");
						response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE,Convert.ToString(newFeeRate) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						double registrationFee = roundFee(newFeeRate * percentTravel / 100.0d);
						response.set(HandCalcKeys.OLD_REG_FEE,Convert.ToString(registrationFee) ?? "");
						logger.Debug("registrationFee = " + Convert.ToString(registrationFee) + debugKeyValue);

						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE2_KEY,jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(registrationMonths) + Convert.ToString(false));
						double newFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.TF,getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,registrationMonths,false);
						response.set(HandCalcKeys.OLD_FEE_RATE2,Convert.ToString(newFeeRate2) ?? "");
						response.set(HandCalcKeys.OLD_REG_FEE2_COMPUTE,Convert.ToString(newFeeRate2) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						double registrationFee2 = roundFee(newFeeRate2 * percentTravel / 100.0d);
						response.set(HandCalcKeys.OLD_REG2_FEE,Convert.ToString(registrationFee2) ?? "");
						logger.Debug("registrationFee = " + Convert.ToString(registrationFee2) + debugKeyValue);

						int unladenWeight = vehicle.getUnladenWeight();
						double unleadenWeightFee = 0.0d;
						double unleadenWeightFeeRate = 0.0d;
						double unleadenWeightFee2 = 0.0d;
						double unleadenWeightFeeRate2 = 0.0d;
						// The seat clamp, the TR and BR lookups, the division by 10000, and the
						// weight and travel scaling all match the new-fee Florida BS path; only
						// the key names and the month count differ.
						int saatings = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() + FeeTypes.TR + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(saatings) + Convert.ToString(registrationMonths) + Convert.ToString(true));
						unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.TR,getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),saatings,registrationMonths,true);
						unleadenWeightFeeRate = unleadenWeightFeeRate / 10000.0d;
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE,Convert.ToString(unleadenWeightFeeRate) ?? "");
						logger.Debug("unleadenWeightFeeRate = " + Convert.ToString(unleadenWeightFeeRate) + debugKeyValue);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA,Convert.ToString(unleadenWeightFeeRate) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
						logger.Debug("unleadenWeightFeeFormula = " + Convert.ToString(unleadenWeightFeeRate) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
						unleadenWeightFeeRate = unleadenWeightFeeRate * unladenWeight / 100.0d;
						logger.Debug("unleadenWeightFee = " + Convert.ToString(unleadenWeightFee));
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE,Convert.ToString(unleadenWeightFeeRate) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						unleadenWeightFee = roundFee(unleadenWeightFeeRate * percentTravel / 100.0d);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE,Convert.ToString(unleadenWeightFee) ?? "");

						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY,jurisdiction.getJurisdiction() + FeeTypes.BR + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(saatings) + Convert.ToString(registrationMonths) + Convert.ToString(true));
						unleadenWeightFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.BR,getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),saatings,registrationMonths,true);
						unleadenWeightFeeRate2 = unleadenWeightFeeRate2 / 10000.0d;
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE,Convert.ToString(unleadenWeightFeeRate2) ?? "");
						logger.Debug("unleadenWeightFeeRate = " + Convert.ToString(unleadenWeightFeeRate2) + debugKeyValue);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA,Convert.ToString(unleadenWeightFeeRate2) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
						logger.Debug("unleadenWeightFeeFormula = " + Convert.ToString(unleadenWeightFeeRate2) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
						unleadenWeightFeeRate2 = unleadenWeightFeeRate2 * unladenWeight / 100.0d;
						logger.Debug("unleadenWeightFee = " + Convert.ToString(unleadenWeightFeeRate2));
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE,Convert.ToString(unleadenWeightFeeRate2) + "*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						unleadenWeightFee2 = roundFee(unleadenWeightFeeRate2 * percentTravel / 100.0d);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2,Convert.ToString(unleadenWeightFee2) ?? "");

						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,"(" + Convert.ToString(newFeeRate) + "+" + Convert.ToString(newFeeRate2) + "+" + Convert.ToString(unleadenWeightFeeRate) + "+" + Convert.ToString(unleadenWeightFeeRate2) + ")*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						// As on the new side, the credit total applies the old travel share to the
						// sum of the two registration rates and the two weight-scaled amounts,
						// with no rounding first.
						creditFees = (newFeeRate + newFeeRate2 + unleadenWeightFeeRate + unleadenWeightFeeRate2) * percentTravel / 100.0d;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,Convert.ToString(creditFees) ?? "");
						logger.Debug("creditFees = " + Convert.ToString(creditFees) + debugKeyValue);
						logger.Debug("VehicleFeeResponse = " + response + debugKeyValue);
						logger.Debug("EXIT" + debugKeyValue);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,jurisdiction.getJurisdiction() + getFeeType(vehicle,true) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(registrationMonths) + Convert.ToString(false));
						// Registration credit with a base other than Florida uses
						// getFeeType(vehicle,true) and stays unrounded.
						double registrationFee = getFeeRate(jurisdiction.getJurisdiction(),getFeeType(vehicle,true),getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),maximumRegisteredWeight,registrationMonths,false);
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE,Convert.ToString(registrationFee) ?? "");
						logger.Debug("registrationFee = " + Convert.ToString(registrationFee) + debugKeyValue);
						int unladenWeight = vehicle.getUnladenWeight();
						double unleadenWeightFee = 0.0d;
						double unleadenWeightFeeRate = 0.0d;
						int saatings = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() + getFeeType(vehicle,false) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(saatings) + Convert.ToString(registrationMonths) + Convert.ToString(true));
						unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),getFeeType(vehicle,false),getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),saatings,registrationMonths,true);
						// The divisor of 1000 matches the matching new-fee path. Example: a rate
						// of 150 and an unladen weight of 12000 give 0.15*12000/100 = 18.
						unleadenWeightFeeRate = unleadenWeightFeeRate / 1000.0d;
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE,Convert.ToString(unleadenWeightFeeRate) ?? "");
						logger.Debug("unleadenWeightFeeRate = " + Convert.ToString(unleadenWeightFeeRate) + debugKeyValue);
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA,Convert.ToString(unleadenWeightFeeRate) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
						logger.Debug("unleadenWeightFeeFormula = " + Convert.ToString(unleadenWeightFeeRate) + "*" + Convert.ToString(unladenWeight) + "/" + Convert.ToString(100));
						unleadenWeightFee = unleadenWeightFeeRate * unladenWeight / 100.0d;
						logger.Debug("unleadenWeightFee = " + Convert.ToString(unleadenWeightFee));
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE,Convert.ToString(unleadenWeightFee) ?? "");
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,"(" + Convert.ToString(registrationFee) + "+" + Convert.ToString(unleadenWeightFee) + ")*(" + Convert.ToString(percentTravel) + "/" + Convert.ToString(100) + ")");
						// Example: registration 400 and weight amount 18 at 40 percent give
						// (400+18)*40/100 = 167.2 as the credit before rounding.
						creditFees = (registrationFee + unleadenWeightFee) * percentTravel / 100.0d;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,Convert.ToString(creditFees) ?? "");
						logger.Debug("creditFees = " + Convert.ToString(creditFees) + debugKeyValue);
						logger.Debug("VehicleFeeResponse = " + response + debugKeyValue);
						logger.Debug("EXIT" + debugKeyValue);
					}
				}
			}
		}
	}
}
