/*
 * Computes the new-registration fee and the credit fee for one vehicle in one jurisdiction, and
 * writes each intermediate rate, lookup key, formula string and amount into the response as well
 * as the debug log. Both methods follow the same path: round the percent of travel, look up a
 * weight fee (or a seat fee for BS vehicles) through getFeeRate, apportion it by percent of travel
 * and round it, then optionally add a value-based tax from a per-thousand rate times purchase
 * price, also apportioned and rounded. Neither method returns a value, so callers read every
 * result from the response. For amend-vehicle supplements the old and new weights are compared,
 * and a change in weight suppresses the value-based tax.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.ky
{
	/// <summary>
	/// Zentefen fee rules in force from 02/22/2023, layered on the 10/08/2021 calculator: a weight
	/// or seat fee plus a value-based tax, each apportioned by percent of travel.
	/// </summary>
	internal class ZentefenFeeCalculator02222023 : ZentefenFeeCalculator10082021
	{
		/// <summary>
		/// One static logger is shared by every instance; each message is suffixed with a debug key
		/// built from the vehicle and jurisdiction so lines from different vehicles can be told
		/// apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator02222023));

		/// <summary>
		/// Fills the NEW_ keys of the response and the NEW_FEE_BEFORE_ROUND total. Apart from the
		/// log lines, query, fleet, jurisdiction, vehicle and response are used without null
		/// checks, and amend-vehicle cases also need the response to carry new and old vehicles and
		/// weight groups.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query?.ToString() + debugKey);
			logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
			logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
			logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);
			// The raw percent is stored before rounding, so the response shows the unrounded
			// figure while every later formula uses the rounded one.
			double percentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravel.ToString() ?? ""));
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel);
			// Vehicle age here is measured against the fleet effective date, and the same value is
			// recomputed for the log and again for the value-based tax lookup.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, (getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()).ToString() ?? ""));
			logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()));
			double weightOrSeatFee = 0.0;
			bool weightGroupChanged = false;
			// An amendment is either an amend-vehicle supplement or a combined supplement whose
			// response service type is amend-vehicle; the check compares looked-up weights, so two
			// different group numbers with the same weight count as unchanged.
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int weight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				int weight2 = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (weight2 != weight)
				{
					weightGroupChanged = true;
				}
			}
			// Purchase price of the vehicle being priced, used only for the value-based tax.
			double purchasePrice = vehicle.getPurchasePrice();
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				DateTime purchaseDate = vehicle.getPurchaseDate();
				double purchasePrice2 = response.getOldVehicle().getPurchasePrice();
				DateTime purchaseDate2 = response.getOldVehicle().getPurchaseDate();
				// Flags a year change when the new price is lower or the purchase year earlier
				// than the old vehicle's, but only if the weight did not change; the flag is only
				// ever set to "Yes" here and does not alter any amount.
				if ((purchasePrice < purchasePrice2 || purchaseDate.Year < purchaseDate2.Year) && !weightGroupChanged)
				{
					response.set(HandCalcKeys.YEAR_CHANGE_EXISTS, "Yes");
				}
			}
			// BS vehicles are priced by seat count and all others by maximum gross weight; each
			// branch stores a key string built from the same arguments passed to getFeeRate, so
			// the two must be changed together.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int weight3 = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight3.ToString());
				logger.Debug("MaximumGrossWeight = " + weight3 + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight3 + vehicle.getMonths() + true);
				weightOrSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight3, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightOrSeatFee.ToString());
				logger.Debug("feeRate = " + weightOrSeatFee + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightOrSeatFee.ToString() + "*(" + percentTravel + "/" + 100 + ")");
				// The assignment inside the call replaces the full fee with its apportioned,
				// rounded share, which is what enters the total; for example a 1200 fee at 25
				// percent travel becomes 1200 * 25 / 100 = 300 before roundFee.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightOrSeatFee = roundFee(weightOrSeatFee * percentTravel / 100.0)).ToString());
			}
			else
			{
				int seats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + seats);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true);
				weightOrSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightOrSeatFee.ToString());
				logger.Debug("feeRate = " + weightOrSeatFee + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, weightOrSeatFee.ToString() + "*(" + percentTravel + "/" + 100 + ")");
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, (weightOrSeatFee = roundFee(weightOrSeatFee * percentTravel / 100.0)).ToString());
			}
			double advaloremRate = 0.0;
			double advaloremFee = 0.0;
			// Weight-change supplements and amended vehicles whose weight changed carry no
			// value-based tax, so advaloremFee stays 0.
			if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.WEIGHT_CHANGE) && !weightGroupChanged)
			{
				// The value-based tax always uses fee type TR, vehicle type AA, vehicle age as the
				// lookup value and a fixed 12 months, whatever the vehicle's own months are.
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 12 + true);
				advaloremRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), 12, true);
				// The looked-up rate is treated as per thousand of purchase price: a rate of 15
				// becomes 0.015, and a 40000 price gives 600.
				advaloremRate /= 1000.0;
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE, advaloremRate.ToString());
				logger.Debug("feeRate1 = " + advaloremRate + debugKey);
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, "(" + advaloremRate + "*" + purchasePrice + ")");
				advaloremFee = advaloremRate * purchasePrice;
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, advaloremFee.ToString());
				logger.Debug("feeRate2 = " + advaloremFee + debugKey);
				// The tax is rounded once before apportioning and again after; continuing the
				// example, 600 at 25 percent travel gives 150.
				advaloremFee = roundFee(advaloremFee);
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_FORMULA, advaloremFee + "*(" + percentTravel + "/" + 100 + ")");
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, (advaloremFee = roundFee(advaloremFee * percentTravel / 100.0)).ToString());
				logger.Debug("feeRate2 = " + advaloremFee + debugKey);
			}
			// The total adds the apportioned weight or seat fee to the tax, which is 0 when the
			// tax was skipped; it is stored as the before-round figure and is not rounded further
			// here.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightOrSeatFee + "+" + advaloremFee + ")");
			double newFees = weightOrSeatFee + advaloremFee;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Fills the OLD_ keys and CREDIT_FEE_BEFORE_ROUND for the fees already paid, using the old
		/// percent of travel and measuring vehicle age against the vehicle's fee computation date
		/// instead of the fleet effective date.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query?.ToString() + debugKey);
			logger.Debug("FleetBase = " + fleet?.ToString() + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKey);
			logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKey);
			logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKey);
			double oldFees = 0.0;
			// With zero or negative months nothing is looked up, no OLD_ keys are written and the
			// credit total is recorded as 0.
			if (vehicle.getMonths() > 0)
			{
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravel.ToString() ?? ""));
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel);
				// Age for the credit is taken from the vehicle's fee computation date, so it can
				// differ from the age used in getNewFees for the same vehicle.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, (getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()).ToString() ?? ""));
				logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));
				double weightOrSeatFee = 0.0;
				bool weightGroupChanged = false;
				// Same weight comparison as in getNewFees, but the credit path sets no year-change
				// flag.
				if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					int weight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int weight2 = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (weight2 != weight)
					{
						weightGroupChanged = true;
					}
				}
				double purchasePrice = vehicle.getPurchasePrice();
				// Assigned and read only in the non-BS branch; BS vehicles go by seat count
				// instead.
				int maxGrossWeight;
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
					logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
					weightOrSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightOrSeatFee.ToString());
					logger.Debug("feeRate = " + weightOrSeatFee + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightOrSeatFee.ToString() + "*(" + percentTravel + "/" + 100 + ")");
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightOrSeatFee = roundFee(weightOrSeatFee * percentTravel / 100.0)).ToString());
				}
				else
				{
					int seats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + seats);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true);
					weightOrSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightOrSeatFee.ToString());
					logger.Debug("feeRate = " + weightOrSeatFee + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, weightOrSeatFee.ToString() + "*(" + percentTravel + "/" + 100 + ")");
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, (weightOrSeatFee = roundFee(weightOrSeatFee * percentTravel / 100.0)).ToString());
				}
				double advaloremRate = 0.0;
				double advaloremFee = 0.0;
				// A transfer is an add-with-transfer supplement, or a combined supplement whose
				// business service is plate transfer; unlike getNewFees, a transfer also removes
				// the value-based tax from the credit.
				bool transfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER) || (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER));
				// The credit carries a value-based tax only when there is no transfer, the
				// supplement is not a weight change and the weight group did not change.
				if (!transfer && !StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.WEIGHT_CHANGE) && !weightGroupChanged)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 12 + true);
					advaloremRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), 12, true);
					advaloremRate /= 1000.0;
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE, advaloremRate.ToString());
					logger.Debug("feeRate1 = " + advaloremRate + debugKey);
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, "(" + advaloremRate + "*" + purchasePrice + ")");
					advaloremFee = advaloremRate * purchasePrice;
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, advaloremFee.ToString());
					logger.Debug("feeRate2 = " + advaloremFee + debugKey);
					advaloremFee = roundFee(advaloremFee);
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_FORMULA, advaloremFee + "*(" + percentTravel + "/" + 100 + ")");
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, (advaloremFee = roundFee(advaloremFee * percentTravel / 100.0)).ToString());
					logger.Debug("feeRate2 = " + advaloremFee + debugKey);
				}
				// Records the credit sum as text in the same form as the new-fee sum, inside the
				// months check so it is absent when no credit applies.
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightOrSeatFee + "+" + advaloremFee + ")");
				oldFees = weightOrSeatFee + advaloremFee;
			}
			// Written outside the months check so the credit total key is always present, holding
			// 0 when no credit was computed.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? ""));
			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
	}
}
