/*
 * Computes Arizona new and credit fees where the rate also depends on the vehicle's years in
 * service. A new fee is a licence fee plus a public safety fee looked up under fee type PF, except
 * for the supplement types excluded by the check. Each part is scaled by the rounded new-travel
 * percentage and rounded to cents before they are added. The credit covers the licence fee alone,
 * uses the old-travel percentage, and is zero when the vehicle has no months. Every step is
 * recorded on the response under HandCalcKeys.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

using Query = com.welvidex.feecalc.busobj.Query;

namespace com.welvidex.feecalc.juris.az
{
	public class ArizonaFeeCalculator06012020 : ArizonaFeeCalculator01012019
    {
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ArizonaFeeCalculator06012020));

		public override void getNewFees(Query query, FleetBase fleet
				, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
				VehicleBase vehicle, VehicleFeeResponse response) {
			string DEBUG_KEY = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + DEBUG_KEY);
			logger.Debug("Query = " + query + DEBUG_KEY);
			logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
			logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
			logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
			logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);

			double vehicleLicFee = 0;
			// Stays 0 when the public safety block is skipped, so the total is then the licence
			// fee alone.
			double puclicSafetyFee = 0;

			int maximumWeightInWeightGroup = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumWeightInWeightGroup.ToString());
			logger.Debug("MaximumGrossWeight = " + maximumWeightInWeightGroup.ToString() + DEBUG_KEY);
			// Years in service at the fee computation date is passed to getFeeRate and also
			// written into the rate key, so key and call must list the same values.
			int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
			logger.Debug("YearsInService :: " + yearsInService.ToString() + DEBUG_KEY);
			// The key joins the lookup arguments with no separators; it uses getFeeType(vehicle)
			// but the literal AA rather than getVehicleType.
			response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0.ToString() +
					CarrierTypes.ALL + CommadityClasses.A + yearsInService.ToString() + vehicle.getFeeComputationDate() + maximumWeightInWeightGroup.ToString() +
					vehicle.getMonths().ToString() + true.ToString());
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService,
					vehicle.getFeeComputationDate(), maximumWeightInWeightGroup, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_FEE_RATE, (feeRate.ToString()??""));
			logger.Debug("feeRate = " + feeRate.ToString() + DEBUG_KEY);

			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (mileagePercentage.ToString())??"");
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

			response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
			// Each component is rounded on its own before summing, e.g. a rate of 301.17 at 45
			// percent gives 135.5265, stored as 135.53.
			vehicleLicFee = roundFee(feeRate * mileagePercentage / 100);
			response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, vehicleLicFee);
            // The public safety fee is skipped when the supplement type matches AMEND_VEHICLE or
            // WEIGHT_CHANGE, or when it is COMBINED and the response's service type matches
            // AMEND_VEHICLE or AME; the matching goes through StringUtils.equalsIgnoreCaseOr.
            string[] vehicleAmendmentOrWeightChange = new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE };
            string[] vehicleAmendmentOrName = new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME };
            bool isVehicleAmendmentOrWeightChange = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),vehicleAmendmentOrWeightChange);
            bool isCombinedAmendmentOrName = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), vehicleAmendmentOrName);
            if (!(isVehicleAmendmentOrWeightChange) && !(isCombinedAmendmentOrName))
			{
				// The public safety lookup caps months at 12, e.g. 18 months looks up 12 and 7
				// looks up 7.
				int pfMonths = vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths();
				// Uses the literal fee type PF and years in service 0, unlike the licence lookup;
				// the key again mirrors the getFeeRate arguments.
				response.set(HandCalcKeys.NEW_PUBLIC_SAFETY_RATE_KEY, jurisdiction.getJurisdiction() + "PF" + VehicleTypes.AA + 0.ToString() +
						CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumWeightInWeightGroup.ToString() +
						pfMonths.ToString() + true.ToString());
				puclicSafetyFee = getFeeRate(jurisdiction.getJurisdiction(), "PF", VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(), maximumWeightInWeightGroup, pfMonths, true);
				response.set(HandCalcKeys.NEW_PUBLIC_SAFETY_RATE, puclicSafetyFee.ToString() ?? "");
				logger.Debug("publicSafetyFee = " + puclicSafetyFee.ToString() + DEBUG_KEY);
				response.set(HandCalcKeys.NEW_PUBLIC_SAFETY_FEE_FORMULA, puclicSafetyFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
				// Scaled by the same rounded travel percentage as the licence fee, then rounded to
				// cents.
				puclicSafetyFee = roundFee(puclicSafetyFee * mileagePercentage / 100);
				response.set(HandCalcKeys.NEW_PUBLIC_SAFETY_FEE, puclicSafetyFee);
			}

			// Both parts are already rounded, e.g. 135.53 + 12.40 = 147.93, but the sum itself is
			// not passed through roundFee.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, vehicleLicFee.ToString() + " + " + puclicSafetyFee.ToString());
			double totalNewFee = vehicleLicFee + puclicSafetyFee;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (totalNewFee.ToString())??"");
			logger.Debug("newFees = " + totalNewFee.ToString());
			logger.Debug("VehicleFeeResponse = " + response + DEBUG_KEY);
			logger.Debug("EXIT" + DEBUG_KEY);
		}

		public override void getCreditFees(Query query, FleetBase fleet
				, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
				VehicleBase vehicle, VehicleFeeResponse response) {
			string DEBUG_KEY = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + DEBUG_KEY);
			logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
			logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
			logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
			logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);
	
			// Stays 0 when the vehicle has no months; the credit has no public safety part.
			double vehicleLicFee = 0;

			if (vehicle.getMonths() > 0) {
				int maximumWeightInWeightGroup = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumWeightInWeightGroup.ToString());
				logger.Debug("MaximumGrossWeight = " + maximumWeightInWeightGroup.ToString() + DEBUG_KEY);
				int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
				logger.Debug("YearsInService :: " + yearsInService.ToString() + DEBUG_KEY);
				response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL
						+ CommadityClasses.A + yearsInService.ToString() + vehicle.getFeeComputationDate() + maximumWeightInWeightGroup.ToString() +
						vehicle.getMonths().ToString() + true.ToString());
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, CarrierTypes.ALL,
						CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumWeightInWeightGroup, vehicle.getMonths(), true);
				response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString() ?? "");
				logger.Debug("Credit Fee Rate = " + feeRate.ToString() + DEBUG_KEY);
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				vehicleLicFee = roundFee(feeRate * mileagePercentage / 100);
				logger.Debug("Credit Fee Formula = " + mileagePercentage.ToString());
				// Unlike the new-fee formula, this records the percentage already divided by 100,
				// e.g. 500*0.4.
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*" + (mileagePercentage/100).ToString());
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, vehicleLicFee.ToString() ?? "");
			logger.Debug("creditFees = " + vehicleLicFee.ToString() + DEBUG_KEY);
			logger.Debug("VehicleFeeResponse = " + response + DEBUG_KEY);
			logger.Debug("EXIT" + DEBUG_KEY);
		}

		/// <summary>
		/// Same two-decimal, midpoint-away-from-zero rounding as the Obrodor calculator; the
		/// decimal cast throws OverflowException for NaN, infinity or values beyond decimal's
		/// range.
		/// </summary>
		public override double roundFee(double r)
		{
			int scale = 2;
			decimal roundedValue = decimal.Round((decimal)r, scale, System.MidpointRounding.AwayFromZero);
			return (double)roundedValue;
		}

	}
}
