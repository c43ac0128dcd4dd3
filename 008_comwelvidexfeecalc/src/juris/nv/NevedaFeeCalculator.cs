/*
 * Computes Nevada registration fees for one vehicle. Each fee is a weight fee plus an age fee, and
 * the sum is scaled by the percent of travel. The weight fee is looked up by gross weight and
 * months. The age fee comes from purchase price times a rate looked up by years in service.
 * getNewFees and getCreditFees run the same steps: one writes new-vehicle keys using the new
 * travel percent, and the other writes old-vehicle keys using the old travel percent. Every lookup
 * key, input and intermediate value is written to the response, and the final total is stored
 * before rounding. Credit on delete depends on settings, and fleet transfers are always allowed.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nv
{
	/// <summary>
	/// This class was created Sep 2, 2005 to hold the new Mhvd formula that will
	/// take care of computation needs for Nevada RB and RT only fees
	/// </summary>
	public abstract class NevedaFeeCalculator:VehicleFeeCalculator
	{
	

		/// <summary>
		/// Shared by all instances, and traces each step at debug level.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator));

		/// <summary>
		/// Left empty, so no base jurisdiction fee is computed here.
		/// </summary>
		public override void  calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			//do nothing as there is no Base Jurisdiction fee
		}

		/// <summary>
		/// Rounds to cents through decimal, with halves going away from zero, so 12.345 becomes
		/// 12.35 rather than 12.34.
		/// </summary>
		public override double roundFee(double r)
		{
			int roundTo = 2;
			decimal rounded = System.Decimal.Round((decimal) r, roundTo, MidpointRounding.AwayFromZero);
			double newR = (double)rounded;
			return newR;
		}

		/// <summary>
		/// Months 1 to 11 give month/12 cut to five decimals, such as 0.08333 for 1. Any other
		/// value, including 0, negatives and 13 or more, gives 1.0.
		/// </summary>
		public double getProrationFactor(int month)
		{
			if (month == 1)
			{
				return 0.08333;
			}
			else if (month == 2)
			{
				return 0.16666;
			}
			else if (month == 3)
			{
				return 0.25;
			}
			else if (month == 4)
			{
				return 0.33333;
			}
			else if (month == 5)
			{
				return 0.41666;
			}
			else if (month == 6)
			{
				return 0.5;
			}
			else if (month == 7)
			{
				return 0.58333;
			}
			else if (month == 8)
			{
				return 0.66666;
			}
			else if (month == 9)
			{
				return 0.75;
			}
			else if (month == 10)
			{
				return 0.83333;
			}
			else if (month == 11)
			{
				return 0.91666;
			}
			else
			{
				return 1.0;
			}
		}

		/// <summary>
		/// Rounds to whole dollars with halves away from zero, so 2.5 becomes 3 and -2.5 becomes
		/// -3.
		/// </summary>
		public double roundToNearestDollar(double r)
		{
			int roundTo = 0;
			decimal Rounded = System.Decimal.Round((decimal) r, roundTo, MidpointRounding.AwayFromZero);
			double newR = (double)Rounded;
			return newR;
		}
		/// <summary>
		/// Chooses the vehicle type for the age tax rate lookup. For example, 9999 gives
		/// LIGHT_TRUCK, while 10000 and above give AA.
		/// </summary>
		public string getAgeFeeVehicleType(int maximumGrossWeight)
		{
			if (maximumGrossWeight < 10000)
			{
				return VehicleTypes.LIGHT_TRUCK;
			}
			else
			{
				
				return VehicleTypes.AA;
			}
		}

		public override bool isCreditAllowedOnDelete()
		{
			// The base jurisdiction match ignores case. Either condition alone allows the credit.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NEVADA) || Settings.AllowForeignJurStoredCredit)
				return true;

			return false;
		}

		/// <summary>
		/// whether to process fee transferred from one fleet to another
		/// hence determine whether to allow or disallow credit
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
		/// NV fees are the weight fee plus an age fee,
		/// prorated by the percentage of travel.
		/// purchase price of the truck also comes in
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);

			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// This weight feeds both the weight fee lookup and the age fee vehicle type.
			int wt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, wt.ToString());
			logger.Debug("MaximumGrossWeight = " + wt.ToString());
			int yrs = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrs.ToString());
			logger.Debug("YearsInService :: " + yrs.ToString());
			// The recorded key concatenates the same arguments that the next call passes to
			// getFeeRate, so change both together.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + wt.ToString() + vehicle.getMonths().ToString() + false.ToString());
			double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wt, vehicle.getMonths(), false);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString() ?? "");

			// Rounding to cents happens only after the raw rate has been recorded.
			weightFee = roundFee(weightFee);
			logger.Debug("weightFee = " + weightFee.ToString());
			// Years in service sit where the weight went, and months are fixed at 12, so this rate
			// is annual. Proration by months happens later.
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + getAgeFeeVehicleType(wt) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yrs.ToString() + "12" + false.ToString());
			double taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, getAgeFeeVehicleType(wt), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, 12, false);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
			logger.Debug("taxRate = " + taxRate.ToString());
			double purachasePrice = vehicle.getFactoryPrice();
			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
			double FacPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
			double FacPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
			// A factory price equal to the getFacPriceCO figure for this type, model year and
			// axles is replaced by the getFacPriceNV figure. The credit path does not do this
			// swap.
			if (purachasePrice == FacPriceCO)
			{
				purachasePrice = FacPriceNV;
			}
			response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, purachasePrice.ToString() ?? "");
			logger.Debug("factoryPrice = " + purachasePrice.ToString());
			// Rounded twice, once annually and once after proration. For price 50000, rate 40 and
			// 7 months: 50000*40/1000 = 2000, then 2000*7/12 = 1166.67, which rounds to 1167.
			double ageFee = (purachasePrice * taxRate) / 1000;
			ageFee = roundToNearestDollar(ageFee);
			ageFee = (((ageFee * vehicle.getMonths()) / 12));
			ageFee = roundToNearestDollar(ageFee);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "(" + purachasePrice.ToString() + "*" + (taxRate / 1000).ToString() + ")*(" + vehicle.getMonths().ToString() + ")/12)");
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
			logger.Debug("ageFee = " + ageFee.ToString());
			//Fees are not feasibile for this vehicle, so charging the minimum ($6.00) fee.
			if (ageFee < 6)
			{
				ageFee = 6;
			}
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, ageFee.ToString() ?? "");
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
			// The travel percent is on a 0 to 100 scale. For example, (300 + 1167) * 25 / 100 =
			// 366.75, which is left unrounded here.
			double newFees = (((weightFee + ageFee)) * mileagePercentage) / 100;
			logger.Debug("New Fees = (" + weightFee.ToString() + "+" + ageFee.ToString() + ")*" + mileagePercentage.ToString() + "/100 =" + newFees.ToString());
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + ageFee.ToString() + ")*" + (mileagePercentage / 100).ToString());
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

			logger.Debug("newFees = " + newFees.ToString());

			logger.Debug("VehicleFeeResponse = " + response);

			logger.Debug("EXIT");
		}

		/// <summary>
		/// NV credit fees are the weight fee plus an age fee,
		/// prorated by the percentage of travel.
		/// purchase price of the truck also comes in
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);

			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			int wt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, wt.ToString());
			logger.Debug("MaximumGrossWeight = " + wt.ToString());
			int yrs = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrs.ToString());
			logger.Debug("YearsInService :: " + yrs.ToString());
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + wt.ToString() + vehicle.getMonths().ToString() + false.ToString());
			double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wt, vehicle.getMonths(), false);
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString() ?? "");

			weightFee = roundFee(weightFee);
			logger.Debug("weightFee = " + weightFee.ToString());
			response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + getAgeFeeVehicleType(wt) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yrs.ToString() + "12" + false.ToString());
			double taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, getAgeFeeVehicleType(wt), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, 12, false);
			response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
			logger.Debug("taxRate = " + taxRate.ToString());
			// Uses the stored factory price as is, with no getFacPriceNV substitution.
			double purachasePrice = vehicle.getFactoryPrice();
			response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, purachasePrice.ToString() ?? "");
			logger.Debug("purachasePrice = " + purachasePrice.ToString());
			double ageFee = (purachasePrice * taxRate) / 1000;
			ageFee = roundToNearestDollar(ageFee);
			ageFee = (((ageFee * vehicle.getMonths()) / 12));
			ageFee = roundToNearestDollar(ageFee);
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "(" + purachasePrice.ToString() + "*" + (taxRate / 1000).ToString() + ")*(" + vehicle.getMonths().ToString() + ")/12)");
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
			logger.Debug("ageFee = " + ageFee.ToString());
			//Fees are not feasibile for this vehicle, so charging the minimum ($6.00) fee.
			if (ageFee < 6)
			{
				ageFee = 6;
			}
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, ageFee.ToString() ?? "");
			// The credit uses the old travel percent, while getNewFees uses the new one.
			double mileagePercentage = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");

			double creditFees = (((weightFee + ageFee)) * mileagePercentage) / 100;
			response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + ageFee.ToString() + ")*" + (mileagePercentage / 100).ToString());
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString() ?? "");
			logger.Debug("CreditFee = " + creditFees.ToString());

			logger.Debug("VehicleFeeResponse = " + response);

			logger.Debug("EXIT");
		}

		/// <summary>
		/// This method returns the number of model years the vehicle has been in
		/// service
		/// @param effectiveDate
		/// </summary>
		public int getYearsInService(VehicleBase v, DateTime effectiveDate)
		{
			// Subtracts calendar years only. A model year later than the effective year gives a
			// negative result, which then goes into the tax rate lookup.
			return effectiveDate.Year - v.getModelYear();
		}
	}
}
