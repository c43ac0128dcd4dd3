/*
 * Computes a vehicle's new fees and its credit fees for one jurisdiction, by overriding the base
 * calculator's two fee methods. Each method looks up a rate from the vehicle's maximum gross
 * weight, or from its seat count for BS vehicles. It also adds an ad valorem fee from purchase
 * price and years since purchase, except for weight changes and weight-group changes. Each part is
 * prorated by the rounded travel percentage and rounded. Every raw value, lookup key and formula
 * string is written into the response under HandCalcKeys, so the result can be checked by hand.
 * The sum is stored unrounded; credit fees are computed only when the vehicle has a positive month
 * count.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ky
{
	/// <summary>
	/// Only the new-fee and credit-fee steps are replaced here; debugKey, the rounding helpers,
	/// getFeeRate, getFeeType, getVehicleType and getYearsSincePurchage come from the base class.
	/// </summary>
	class ZentefenFeeCalculator06052023 : ZentefenFeeCalculator10082021
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator06052023));

		/// <summary>
		/// Fills the response with the new-vehicle fee breakdown and ends with
		/// NEW_FEE_BEFORE_ROUND; nothing is returned, so callers read the results from the
		/// response.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
			VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);

			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The raw travel percentage is recorded before rounding, but every later formula and
			// proration uses the rounded value.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			// Age for the new vehicle is measured up to the fleet's effective date, while the
			// credit calculation measures up to the fee computation date.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()));
			logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()));

			double feeRate;
			bool weightGroupChange = false;
			// An amendment is either an AMEND_VEHICLE supplement, or a COMBINED supplement whose
			// response service type is AMEND_VEHICLE. Only then are the new and old weight groups
			// compared.
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE }) ||
				(StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				// A different weight between the old and new groups suppresses both the
				// year-change flag and the ad valorem fee below.
				if (oldWeight != newWeight)
				{
					weightGroupChange = true;
				}
			}

			double purchasePrice = vehicle.getPurchasePrice();
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE }) ||
				(StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				DateTime purchaseDate = vehicle.getPurchaseDate();
				Double oldPurchasePrice = response.getOldVehicle().getPurchasePrice();
				DateTime oldPurchaseDate = response.getOldVehicle().getPurchaseDate();
				// When an amendment lowers the price or moves the purchase year earlier without a
				// weight change, YEAR_CHANGE_EXISTS is set to "Yes". In every other case that key
				// is left unwritten.
				if ((purchasePrice < oldPurchasePrice || purchaseDate.Year < oldPurchaseDate.Year) &&
					!weightGroupChange)
				{
					response.set(HandCalcKeys.YEAR_CHANGE_EXISTS, "Yes");
				}
			}

			/* Calculate Weight Fee */
			int maximumGrossWeight;
			// BS vehicles are rated on seat count, and all other types on the group's maximum
			// gross weight. Both branches store the key string built from the same arguments that
			// are passed to getFeeRate.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
					+ CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
					CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
				// The assignment inside the expression replaces feeRate with its prorated, rounded
				// value, and that value is the one summed at the end. For example, a rate of 500
				// at 75 percent gives 500*75/100 = 375 before roundFee.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * percentageTravel / 100)));
			}
			else
			{
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
					+ CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
					CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
				// As in the weight branch, feeRate now holds the prorated, rounded seat fee.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * percentageTravel / 100)));
			}

			double rateVehicle1 = 0.0, ad_valorem = 0.0;
			/* If weight change or weight group change, don't need to calculate Advalorem fees. */
			if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.WEIGHT_CHANGE }) && !weightGroupChange)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA
					+ 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
					getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 12 + true);
				// The ad valorem lookup always uses fee type TR and vehicle type AA with 12
				// months, whatever the vehicle is, and years since purchase serves as the lookup
				// value.
				rateVehicle1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
					0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), 12, true);
				// Dividing by 1000 turns the table rate into a multiplier on price. For example, a
				// rate of 2.5 becomes 0.0025, and a price of 40000 then gives 100.
				rateVehicle1 /= 1000;
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE, "" + rateVehicle1);
				logger.Debug("feeRate1 = " + rateVehicle1 + debugKey);
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, "(" + rateVehicle1 + "*" + purchasePrice + ")");
				ad_valorem = rateVehicle1 * purchasePrice;
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, "" + ad_valorem);
				logger.Debug("feeRate2 = " + ad_valorem + debugKey);
				// Rounding happens twice: first on the full ad valorem amount, then again after
				// proration. In the example, 100 at 50 percent ends as 50.
				ad_valorem = roundFee(ad_valorem);
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_FORMULA, ad_valorem + "*(" + percentageTravel + "/" + 100 + ")");
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, "" + (ad_valorem = roundFee(ad_valorem * percentageTravel / 100)));
				logger.Debug("feeRate2 = " + ad_valorem + debugKey);
			}

			// Both addends are already prorated and rounded; the total itself is left unrounded
			// here.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + ad_valorem + ")");
			double newFees = feeRate + ad_valorem;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Mirrors getNewFees for the outgoing vehicle and writes to the OLD_ and CREDIT_ keys. It
		/// uses the old travel percentage, never sets the year-change flag, and also skips ad
		/// valorem for plate transfers.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
			VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);

			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double creditFees = 0;
			// A month count of zero or less skips every lookup, and the credit recorded below is
			// 0.
			if (vehicle.getMonths() > 0)
			{
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				// Age here is measured to the vehicle's fee computation date rather than the
				// fleet's effective date.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));
				logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));

				double feeRate;
				bool weightGroupChange = false;
				// This is the same amendment test and weight comparison as in getNewFees, so both
				// sides agree on whether ad valorem applies.
				if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE }) ||
					(StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (oldWeight != newWeight)
					{
						weightGroupChange = true;
					}
				}

				// The price comes from the vehicle passed in, not from response.getOldVehicle();
				// the caller decides which vehicle is credited.
				double purchasePrice = vehicle.getPurchasePrice();

				/* Calculate Weight Fee */
				int maximumGrossWeight;
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
						+ CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
					// feeRate is overwritten with the prorated, rounded weight fee.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * percentageTravel / 100)));
				}
				else
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
						+ CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
					// feeRate is overwritten with the prorated, rounded seat fee.
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * percentageTravel / 100)));
				}

				double rateVehicle1 = 0.0, ad_valorem = 0.0;
				// A transfer is either an ADD_WITH_TRANSFER supplement, or a COMBINED supplement
				// whose business service is PLATE_TRANSFER.
				bool addTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.ADD_WITH_TRANSFER }) || (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new string[] { ServiceTypes.PLATE_TRANSFER }));
				/* If transfer, weight change or weight group change, don't need to calculate Advalorem fees. */
				if (!addTransfer && !StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.WEIGHT_CHANGE }) && !weightGroupChange)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction()
						+ FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
						+ vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 12 + true);
					rateVehicle1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
						0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), 12, true);
					// As for the new vehicle, the table rate is per thousand of purchase price.
					rateVehicle1 /= 1000;
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE, "" + rateVehicle1);
					logger.Debug("feeRate1 = " + rateVehicle1 + debugKey);
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, "(" + rateVehicle1 + "*" + purchasePrice + ")");
					ad_valorem = rateVehicle1 * purchasePrice;
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, "" + ad_valorem);
					logger.Debug("feeRate2 = " + ad_valorem + debugKey);
					// The credit is rounded in two stages: first the full amount, then the
					// prorated share.
					ad_valorem = roundFee(ad_valorem);
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_FORMULA, ad_valorem + "*(" + percentageTravel + "/" + 100 + ")");
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, "" + (ad_valorem = roundFee(ad_valorem * percentageTravel / 100)));
					logger.Debug("feeRate2 = " + ad_valorem + debugKey);
				}
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + ad_valorem + ")");
				// The credit is the prorated weight or seat fee plus any prorated ad valorem fee.
				creditFees = feeRate + ad_valorem;
			}
			// This key is written in every case, with 0 when the month count is not positive, so
			// the response always carries a credit value.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
			logger.Debug("oldFees = " + creditFees + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
	}
}
