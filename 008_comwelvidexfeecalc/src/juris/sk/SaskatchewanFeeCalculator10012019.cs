using System;
using System.Globalization;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.sk
{
	/// <summary>
	/// Computes fees for SP1A which was updated by Order 000437 on 10/01/2019. Per this order a percentage of the fees should not be rounded up/down until the end of the calculation.
	/// Changes: In  getCreditFees - methods changed rounding calculated fees to 6 decimal places and moved significant rounding up/down to end of fee calculation; OSBBWEB-33625
	/// </summary>
	public class SaskatchewanFeeCalculator10012019 : SaskatchewanFeeCalculator07012017
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator07012017));


		/// <summary>
		/// Builds the credit for the vehicle's old registration. Every intermediate value is
		/// written to the response so the hand calculation page can show each step. When the
		/// vehicle has no remaining months, the credit is 0.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debug_key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debug_key); //NOSONAR
			logger.Debug("Query = " + query + debug_key); //NOSONAR
			logger.Debug("FleetBase = " + fleet  + debug_key); //NOSONAR
			logger.Debug("Jurisdiction = " + jurisdiction  + debug_key); //NOSONAR
			logger.Debug("WeightGroup = " + weightGroup  + debug_key); //NOSONAR
			logger.Debug("VehicleBase = " + vehicle + debug_key); //NOSONAR
			bool isDeleteVehicle = false;

			//adding fleet transfer credit to the  query is added by the caller 	performing partial not a whole credit.			
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] {SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED}) && //GUI Changes adding services
				StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new string[] {SupplementServiceTypes.DELETE_VEHICLE})) //GUI Changes adding services
			{
				isDeleteVehicle = true;
			}
			
			//OSBBWEB-19602		  for plate transfer deleted vehicle should use term date instead of plate transfer transaction date
			bool useTermDate = false;
			// Evaluates to (delete supplement or combined with a delete service) or fleet transfer
			// or plate transfer. In any of these cases the day count below drops the inclusive
			// extra day. The fleet-transfer test is case-sensitive, unlike the others.
			if (!(!(StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] {SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED}) && //GUI Changes adding services
					StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new string[] {SupplementServiceTypes.DELETE_VEHICLE})) && //GUI Changes adding services
					!query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER)) || //both supplemental and fleet transfer uses transaction effective date
					StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new string[] {ServiceTypes.PLATE_TRANSFER})) //but only plate transfer should use term date OSBBWEB-19602
			{
				useTermDate = true;
			}

			double oldFees = 0;
			// With zero or negative months, the credit is 0, but the before-round credit is still
			// recorded below.
			if (vehicle.getMonths() > 0)
			{
				//OSBBWEB-25239 Include fee calc numbers in the hand calc page
				response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
				response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet, useTermDate).ToString() ?? "");
				// The old weight group's maximum gross weight drives both the seat surcharge and
				// the weight fee lookup.
				int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString()); //NOSONAR
				logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debug_key); //NOSONAR

				string supplementServiceType = query.getSupplementType();
				// Without the US dollar setting, the exchange rate stays 1 and amounts remain in
				// Canadian dollars.
				bool calcInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1;
				if (calcInUSDollar)
				{
					exchangeRate = query.getExchangeRate();
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}
				// The purchase price is taken in Canadian dollars. The tax part is never
				// multiplied by the exchange rate.
				double purchasePrice = vehicle.getPurchasePriceCad();
				//OSBBWEB-25239 Include fee calc numbers in the hand calc page
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
				logger.Debug("purchasePrice = " + purchasePrice); //NOSONAR

				// Adding 1 makes the first year of service count as year 1. This year count is the
				// lookup key for the tax rate, in place of weight.
				int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
				logger.Debug("yrsSincePurchased = " + yrsSincePurchased); //NOSONAR
				//TO : Fix code vulnerability issue OSBBWEB-36754  - Part: Fix for : Log Forging
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString() ?? "");
				double mileagePercentage = jurisdiction.getPercentTravelOld();

				//OSBBWEB-25239 Include fee calc numbers in the hand calc page
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
				// The raw percentage is recorded above. Only the rounded value feeds the fee
				// arithmetic.
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage); //NOSONAR
				double seatWeightFeeBeforeRound = 0;
				double taxRate = 0;
				//This change for fixing OSBBWEB-29629 issue, makesure to avoid writing too many getter functions to duplicate huge settig of attribute
				//a calcultation of the weight and seat fee fror SP1A, thre should be only one weight and seat fee part of the credit fee.
				bool ignoreSeatWeightFeeCalculation = false;
				// For an amend that moves the vehicle to a different weight, the tax part of the
				// credit is skipped below. The weight or seat part is still computed.
				if (StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] {SupplementServiceTypes.AMEND_VEHICLE}) || (StringUtils.equalsIgnoreCase(supplementServiceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))//GUI Changes adding services
				{
					int newMaximumGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldMaxGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (oldMaxGrossWeight != newMaximumGrossWeight)
					{
						ignoreSeatWeightFeeCalculation = true;
					}
				}
				// Buses use the seat fee lookup. All other vehicle types use the weight fee. Both
				// look up the rate by maximum gross weight over a 12-month term.
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int nSeats = vehicle.getSeats();
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + 12 + false);
					// The key recorded above concatenates the same arguments as this lookup, so
					// the hand calculation shows exactly which rate row was used.
					seatWeightFeeBeforeRound = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, 12, false);
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, seatWeightFeeBeforeRound.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, seatWeightFeeBeforeRound.ToString() + "*" + getNumberOfDays(vehicle, fleet, useTermDate).ToString() + "/" + 365.ToString()); //NOSONAR - days in a year should not use variable
					// Prorates the annual rate by days. For example, 1200 * 180 / 365 = 591.78.
					seatWeightFeeBeforeRound = (double)(seatWeightFeeBeforeRound * getNumberOfDays(vehicle, fleet, useTermDate) / 365);
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, seatWeightFeeBeforeRound.ToString() ?? "");
					//2.205 is the number of pounds in 1 kg.
					response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, maxGrossWeight.ToString() + "/" + 2.205.ToString());
					// Gross weight is held in pounds, and 2.205 pounds make one kilogram.
					double vehicleMaxGrossWeightInKg = (double)maxGrossWeight / 2.205;
					// Seat fees get a surcharge above 32000 kg of 75 per extra 1000 kg. For
					// example, 80000 lb / 2.205 = 36281.18 kg, which is 4281.18 kg over the limit,
					// adding 321.09. This branch records no seat fee formula for the hand
					// calculation.
					if (vehicleMaxGrossWeightInKg > 32000)
					{
						vehicleMaxGrossWeightInKg = vehicleMaxGrossWeightInKg - 32000;
						vehicleMaxGrossWeightInKg /= 1000;
						vehicleMaxGrossWeightInKg *= 75;
						seatWeightFeeBeforeRound += vehicleMaxGrossWeightInKg;
						//OSBBWEB-34077  added increment in millage calculation.
						seatWeightFeeBeforeRound = roundtoNearestDollar(seatWeightFeeBeforeRound * mileagePercentage / 100)*exchangeRate; //NOSONAR - duplicates are needed for code clarity
					}
					else
					{
						if (calcInUSDollar)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatWeightFeeBeforeRound.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
						}
						else
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatWeightFeeBeforeRound.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
						}
						// The distance share is rounded to the dollar first, and the exchange rate
						// is applied afterwards. Doing it in this order is why roundFee runs again
						// below. For example, 591.78 * 80% = 473.42, rounded to 473, then * 0.75 =
						// 354.75.
						seatWeightFeeBeforeRound = roundtoNearestDollar(seatWeightFeeBeforeRound * mileagePercentage / 100) * exchangeRate;
						//OSBBWEB-34077 - code optimization - converting division with multiplication
					}
					//OSBBWEB-25239 TMS_133679__GOLIVE_ Hand Cal page - change the wording or move things around to show 2 to 4 digits after a decimal point
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, seatWeightFeeBeforeRound.ToString() ?? "");
					// Final rounding of the seat part, applied after the exchange rate.
					seatWeightFeeBeforeRound = roundFee(seatWeightFeeBeforeRound);
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, seatWeightFeeBeforeRound.ToString() ?? "");
				}
				else
				{
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + 12 + false);
					seatWeightFeeBeforeRound = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, 12, false);
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, seatWeightFeeBeforeRound.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, seatWeightFeeBeforeRound.ToString() + "*" + getNumberOfDays(vehicle, fleet, useTermDate).ToString() + "/" + 365.ToString()); //NOSONAR - days in a year should not use variable
					seatWeightFeeBeforeRound = (double)(seatWeightFeeBeforeRound * getNumberOfDays(vehicle, fleet, useTermDate) / 365);
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, seatWeightFeeBeforeRound.ToString() ?? "");
					if (calcInUSDollar)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, seatWeightFeeBeforeRound.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, seatWeightFeeBeforeRound.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
					}
					// Same order as the seat fee: round the distance share to the dollar before
					// converting.
					seatWeightFeeBeforeRound = roundtoNearestDollar(seatWeightFeeBeforeRound * mileagePercentage / 100);
					//OSBBWEB-34077 OSBBWEB-34077 OSBBWEB-34077 - code optimization.
					seatWeightFeeBeforeRound *= exchangeRate;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, seatWeightFeeBeforeRound.ToString() ?? "");
					// Final rounding of the weight part, applied after the exchange rate.
					seatWeightFeeBeforeRound = roundFee(seatWeightFeeBeforeRound);
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, seatWeightFeeBeforeRound.ToString() ?? "");
				}

				//OSBBWEB-30037 Plate transfer for Combined SP1A's not working
				bool isCombinedAndPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] {SupplementServiceTypes.COMBINED}) && //GUI Changes adding services
					StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new string[] {ServiceTypes.PLATE_TRANSFER}); //OSBBWEB-30037 Checking if we're doing a Plate transfer for Combined SP1A's

				double taxFeeBeforeRound = 0; //TMS_135320__OSBB__FIx_code_responsible_for_duplicated_department_of_motor_vehicle_fee : fixes OSBBWEB-19487 NOSONAR
				// The purchase tax is credited only when none of these apply: weight change,
				// delete, combined delete, amend with a weight change, add with transfer, or
				// combined plate transfer. Otherwise the tax stays 0 and the credit is the weight
				// or seat part alone.
				if (!StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] {SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.DELETE_VEHICLE}) && (!(StringUtils.equalsIgnoreCase(supplementServiceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))) && //GUI Changes adding services
						!ignoreSeatWeightFeeCalculation && !StringUtils.equalsIgnoreCase(supplementServiceType, SupplementServiceTypes.ADD_WITH_TRANSFER) && !isCombinedAndPlateTransfer) //For Combined SP1A's for Plate Transfer we would have no weight or seat fee!
				{
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
					taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxRate.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice.ToString() + "*" + taxRate.ToString() + "/1000*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")"); //NOSONAR - months in a year should not use variable
					// Tax is price * rate per 1000, prorated by whole months and then by distance
					// share. For example, 100000 * 10 / 1000 = 1000 a year; for 6 months that is
					// 500, and at 80% it is 400. Unlike the weight fee, this value is not rounded
					// to the dollar before roundFee.
					taxRate = (double)(purchasePrice * taxRate / 1000) * vehicle.getMonths() / 12 * mileagePercentage / 100;
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
					taxFeeBeforeRound = roundFee(taxRate);
					//OSBBWEB-25239 Include fee calc numbers in the hand calc page
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFeeBeforeRound.ToString() ?? "");
				}
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFeeBeforeRound.ToString() + "+" + seatWeightFeeBeforeRound.ToString()); //NOSONAR - code clarity is more important than duplicated string
				// Both parts have already been rounded, so the sum needs no further rounding here.
				oldFees = taxFeeBeforeRound + seatWeightFeeBeforeRound;
			}

			//OSBBWEB-25239 Include fee calc numbers in the hand calc page
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
			logger.Debug("oldFees = " + oldFees + debug_key); //NOSONAR
			logger.Debug("VehicleFeeResponse = " + response + debug_key); //NOSONAR
			logger.Debug("EXIT" + debug_key); //NOSONAR
		} //get credit fees

		/// <summary>
		/// Calculates the number of days used to prorate the weight and seat fees
		/// </summary>
		/// <param name="vehicle">vehicle data and objects</param>
		/// <param name="fleet">fleet data and objects</param>
		/// <param name="isDeleteVehicle">flag if we're deleting a vehicle or not</param>
		/// <returns>number of fee calc days</returns>
		protected virtual long getNumberOfDays(VehicleBase vehicle, FleetBase fleet, bool isDeleteVehicle)
		{
			// If the expiry date cannot be parsed, this stays at DateTime's default value. The day
			// count then comes out as a large negative number.
			DateTime lastDayOfMonth = new DateTime();
			try
			{
				//fees based on a 1 year Motor Carrier period	   - fee computation end date = effective date + 1yr
				//fees based on a 1 year Calendar Year period	   - fee computation end date = last day in December
				int days = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
				//TO : Fix code vulnerability issue OSBBWEB-39351
				string daysValue = days.ToString();
				// Builds a month/day/year string. This only round-trips because the invariant
				// culture parses the month first.
				string endOfCalYear = fleet.getFleetExpiryMonth() + "/" + daysValue + "/" + fleet.getFleetExpiryYear();

				//TO : Fix code vulnerability issue OSBBWEB-36167
				lastDayOfMonth = Convert.ToDateTime(endOfCalYear, CultureInfo.InvariantCulture);
			}

			catch (FormatException) {
				logger.Error("Error in SK");
			}
			var startDate = fleet.getEffectiveDate();
			var endDate = lastDayOfMonth;
			// Normally counts both the effective date and the expiry date. For example, 01/01 to
			// 12/31 of a common year gives 365 days.
			var days2 = (endDate - startDate).Days + 1;
			if (isDeleteVehicle)
			{
				// When the flag is set, the end date is not counted. The same 01/01 to 12/31 span
				// gives 364 days.
				days2 = endDate.Subtract(startDate).Days;
			}
			// A full leap-year term is capped at 365 so the daily proration below never exceeds
			// one full annual fee. Only exactly 366 is capped.
			if (days2 == 366)
			{
				return 365;
			}
			else
			{
				return (long)days2;
			} //new one year term handling
		}
	}

}
