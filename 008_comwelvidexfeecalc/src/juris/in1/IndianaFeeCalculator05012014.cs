/*
 * Computes Indiana fees for a vehicle being registered and the credit for the vehicle it replaces,
 * overriding the inherited calculator for those two steps and for fee rounding. Each path reads
 * the maximum registered weight from the weight group, takes the percent travel and rounds it with
 * the inherited roundPercentageTravel, then looks up a base fee rate and, in some cases, an
 * ownership tax rate through getFeeRate. The result is prorated as (fee + tax) × percent / 100.
 * Every input, lookup key, formula and unrounded result is written into the response under
 * HandCalcKeys so the figure can be checked by hand. Ownership tax is left at zero for BS
 * vehicles, for weight change requests, and for amend-vehicle requests whose weight changed.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.in1
{

	/// <summary>
	/// Only new fees, credit fees and fee rounding are redefined here; the weight, fee type,
	/// vehicle type and fee rate lookups come from the base calculator.
	/// </summary>
	public class IndianaFeeCalculator05012014 : IndianaFeeCalculator01012000
	{

		private static readonly ILog logger = LogFactory.GetLogger(typeof(IndianaFeeCalculator05012014));

		/// <summary>
		/// Leaves the prorated new fee, not yet rounded, in the response under NEW_FEE_BEFORE_ROUND
		/// instead of returning it.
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

			// Both rates start at zero, so a skipped ownership tax lookup adds nothing to the sum
			// below.
			double feeRate = 0;
			double taxFeeRate = 0;

			// get the maximum registered weight
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

			// get the non-expired percent travel
			double percentTravel = jurisdiction.getPercentTravelNew();
			// The raw percent is recorded before rounding, so the response shows the unrounded
			// value while the fee uses the rounded one.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel);

			// is this a weight change request?
			string serviceType = query.getSupplementType();
			bool isAmendVeh = false;
			// An amend is either an AMEND_VEHICLE supplement or a COMBINED supplement whose
			// response service type is AMEND_VEHICLE; in both cases the response must already hold
			// the old vehicle and its weight group.
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int maximumRegisteredWeightOld = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				// Only a change of registered weight counts, so an amend that keeps the same
				// weight still has ownership tax added.
				if (maximumRegisteredWeightOld != maximumRegisteredWeight)
				{
					isAmendVeh = true;
				}
			}
			// BS vehicles get only the base fee rate; no ownership tax is looked up, so taxFeeRate
			// stays zero.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// The key is built by joining the same arguments passed to getFeeRate on the next
				// line, which records which rate row was used; the two must be changed together.
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");

                logger.Debug("feeRate = " + feeRate + debugKey);
			}
			else
			{
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");

                logger.Debug("feeRate = " + feeRate + debugKey);

                // Ownership tax is added only when the request is neither a weight change nor an
                // amend with a new weight; the true flag on getFeeType selects the tax lookup.
                if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !isAmendVeh)
				{
					// Query OwnershipTaxFee	
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

					taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");

					logger.Debug("taxFeeRate = " + taxFeeRate);
				}
			}

            // The recorded formula mirrors the computation below, with the rounded percent in it.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + ")*(" + percentTravel + "/" + 100 + ")");

            // For example, a fee rate of 100, a tax of 50 and 40 percent travel give (100 + 50) ×
            // 40 / 100 = 60.
            double fees = (feeRate + taxFeeRate) * percentTravel / 100;

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, fees.ToString() ?? "");

			logger.Debug("newFees = " + fees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Mirrors getCreditFees' counterpart for the old vehicle: it uses the old percent travel
		/// and writes CREDIT_ and OLD_ keys, with the unrounded credit stored under
		/// CREDIT_FEE_BEFORE_ROUND.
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

			// With zero (or negative) months the block is skipped, so a credit of zero is still
			// written to the response below.
			double fees = 0;

			// when vehicle.getMonths() == 0 it implies edit, no credit fees for edit.
			if (vehicle.getMonths() > 0)
			{
				double feeRate = 0;
				double taxFeeRate = 0;

				// get the maximum registered weight
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

				// get the non-expired percent travel
				double percentTravel = jurisdiction.getPercentTravelOld();

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");

				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel);

				// is this a weight change request?
				string serviceType = query.getSupplementType();
				bool isAmendVeh = false;
				if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					// Unlike getNewFees, both weights here come from the response's new and old
					// vehicles rather than from the vehicle passed in.
					int maximumRegisteredWeightNew = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int maximumRegisteredWeightOld = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (maximumRegisteredWeightOld != maximumRegisteredWeightNew)
					{
						isAmendVeh = true;
					}
				}
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString() ?? "");

					logger.Debug("feeRate = " + feeRate + debugKey);

                    // The zero tax is recorded for BS vehicles too, so OLD_OWNERSHIP_TAX_FEE is
                    // present on every path that has positive months.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");

                    logger.Debug("taxFeeRate = " + taxFeeRate);

				}
				else
				{
					response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString() ?? "");

					logger.Debug("feeRate = " + feeRate + debugKey);

					// When it's NOT a weight change, query ownership tax amount.
					if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !isAmendVeh)
					{
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
						taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");

						logger.Debug("taxFeeRate = " + taxFeeRate);
					}
					else
					{
						// Recording zero here keeps OLD_OWNERSHIP_TAX_FEE present when the tax is
						// skipped; only the key entry is left unset.
						taxFeeRate = 0;
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");
						logger.Debug("taxFeeRate = " + taxFeeRate);
					}
				}

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + ")*(" + percentTravel + "/" + 100 + ")");
                // Same proration as the new fee; for example, a fee rate of 80, no tax and 25
                // percent travel give 80 × 25 / 100 = 20.
                fees = ((feeRate + taxFeeRate) * percentTravel / 100);
            }

			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, fees.ToString() ?? "");

			logger.Debug("oldFees = " + fees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// The value is converted to decimal and rounded to two places with midpoints going away
		/// from zero, so 10.125 becomes 10.13 and -10.125 becomes -10.13. A NaN, an infinity or a
		/// value too large for decimal makes the conversion throw OverflowException.
		/// </summary>
		public override double roundFee(double r)
		{
			int decimals = 2;
			decimal v = decimal.Round((decimal)r, decimals, MidpointRounding.AwayFromZero);
			return (double)v;

		}

	}
}
