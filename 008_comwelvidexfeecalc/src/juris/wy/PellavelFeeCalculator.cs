/*
 * Computes a vehicle's fees for one fleet and jurisdiction. getNewFees handles the new
 * registration and getCreditFees handles the old one, and both follow the same steps. Each step
 * writes its input, lookup key, formula text or result into the response under HandCalcKeys. The
 * fleet's getWyIntraStF flag chooses the fee type passed to getFeeRate and whether a registration
 * part with an age-based share of factory price is added. Weight fee, overweight surcharge and
 * that part are summed, scaled by the rounded travel percentage and stored unrounded as the
 * before-round figure.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wy
{

	public abstract class PellavelFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// One logger is shared by all calculators of this type, and every debug line appends the
		/// debugKey value so entries for different vehicles and jurisdictions can be told apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator));

		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		/// <summary>
		/// Rounds through decimal so that ties go away from zero at two places, e.g. 187.125
		/// becomes 187.13; casting a NaN, infinite or out-of-range double to decimal throws
		/// OverflowException.
		/// </summary>
		public override double roundFee(double r)
		{
			var scale = 2;
			var bd = decimal.Round((decimal) r, scale, MidpointRounding.AwayFromZero);
			return (double) bd;
		}

		/// <summary>
		/// Same rounding to a whole number, used on the count of 2000-unit steps above 80000, so
		/// 0.5 becomes 1 and 2.5 becomes 3.
		/// </summary>
		public double roundFee1(double r)
		{
			var scale = 0;
			var bd = decimal.Round((decimal) r, scale, MidpointRounding.AwayFromZero);
			return (double) bd;
		}

		/// <summary>
		/// Returns the same constant whatever isTax is.
		/// </summary>
		public string getFeeType(bool isTax)
		{
			return FeeTypes.CF;
		}

		/// <summary>
		/// Returns one constant for every vehicle without reading the argument.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle)
		{
			return VehicleTypes.AA;
		}

		/// <summary>
		/// These rule answers are fixed for every vehicle: no credit on delete, while
		/// fleet-to-fleet transfer is allowed and gives credit.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}

	    public override bool isFleetToFleetTransferAllowed()
	    {
	        return true;
	    }

	    public override  bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		// NEW VEHICLE CALCULATION
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Each step stores its input or result in the response under a NEW_VEHICLE key, so the
			// response carries every figure behind the fee and not just the total.
			var dbgkey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + dbgkey);
			logger.Debug("Query = " + query + dbgkey);
			logger.Debug("FleetBase = " + fleet + dbgkey);
			logger.Debug("Jurisdiction = " + jurisdiction + dbgkey);
			logger.Debug("WeightGroup = " + weightGroup + dbgkey);
			logger.Debug("VehicleBase = " + vehicle + dbgkey);
			// This instance Equals call throws if getWyIntraStF returns null, before any fee is
			// computed.
			if (fleet.getWyIntraStF().Equals("Y"))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
			}


			// The weight from the vehicle's weight group for this jurisdiction drives both the
			// weight-fee lookup and the overweight surcharge.
			var maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
			logger.Debug("MaximumRegisteredWeight = " + maxGrossWeight + dbgkey);

			var mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			// The raw percentage is stored above, but only the value returned by
			// roundPercentageTravel enters the fee.
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);


			// Purchase price is only recorded; the registration part uses getFactoryPrice instead.
			var purchasePrice = vehicle.getPurchasePrice();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
			logger.Debug("purchasePrice = " + purchasePrice);

			// Years in service pick the factory-price percentage in the "Y" branch; in the "N"
			// branch they are only recorded.
			var yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
			logger.Debug("yrsInService :: " + yrsInService);


			// All parts start at zero so that a part the chosen branch skips adds nothing; if the
			// flag is neither "Y" nor "N", both blocks are skipped and the fee is 0.
			double overWeightFees = 0, intraFees = 0, gstWeightFee = 0, regFees = 0;

			if ("N".Equals(fleet.getWyIntraStF()))
			{
				// The key is the concatenation of the same arguments passed to getFeeRate next,
				// stored so the rate lookup can be traced.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);

				gstWeightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, gstWeightFee.ToString());
				logger.Debug("weightFee = " + gstWeightFee + dbgkey);

				// Above 80000 a surcharge of 75 per rounded 2000-step is prorated by months: 90000
				// with 6 months gives roundFee1(5) = 5 and 5*75*6/12 = 187.5, while 81000 gives
				// 0.5, which rounds to 1.
				if (maxGrossWeight > 80000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWeight + "-" + 80000 + ")/" + 2000 + "*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
					// roundFee1 returns a double, so the division by 12 is floating-point even
					// when months is an integer.
					overWeightFees = roundFee1((maxGrossWeight - 80000.0) / 2000.0) * 75 * vehicle.getMonths() / 12;

					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overWeightFees + "");
				}
			}

			// This branch uses the "AF" fee type in place of getFeeType, a rate of 25 per step in
			// the surcharge, and adds a registration part.
			if ("Y".Equals(fleet.getWyIntraStF()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);

				gstWeightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, gstWeightFee.ToString());
				logger.Debug("weightFee = " + gstWeightFee + dbgkey);

				if (maxGrossWeight > 80000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWeight + "-" + 80000 + ")/" + 2000 + "*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
					overWeightFees = (roundFee1((maxGrossWeight - 80000.0) / 2000.0)) * 25 * vehicle.getMonths() / 12;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overWeightFees + "");
				}

				// The registration lookup passes 999999 as the weight, so its rate does not depend
				// on the vehicle's weight group.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);

				regFees = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, regFees + "");
				logger.Debug("regFees = " + regFees + dbgkey);

				// The base 0.03 is scaled by age: under 2 years by 0.6 (0.018), 2 years by 0.5, 3
				// by 0.4, 4 by 0.3, 5 by 0.2, and anything older by 0.15; negative ages fall into
				// the first case.
				double percentFactory = 0.03;
				if (yrsInService < 2)
				{
					percentFactory *= .6;
				}
				else if (yrsInService == 2)
				{
					percentFactory *= .5;
				}
				else if (yrsInService == 3)
				{
					percentFactory *= .4;
				}
				else if (yrsInService == 4)
				{
					percentFactory *= .3;
				}
				else if (yrsInService == 5)
				{
					percentFactory *= .2;
				}
				else
				{
					percentFactory *= .15;
				}
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, regFees + "+(" + percentFactory + "*" + vehicle.getFactoryPrice() + ")");

				// The looked-up fee plus the percentage of factory price, e.g. 3 years and a price
				// of 20000 give regFees + 0.012*20000 = regFees + 240, is written under the same
				// key used above for regFees alone.
				intraFees = (regFees + (percentFactory * vehicle.getFactoryPrice()));
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, intraFees + "");

			}

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + gstWeightFee + "+" + overWeightFees + "+" + intraFees + ")*(" + mileagePercentage + "/" + 100 + ")");
			// For example, (300 + 187.5 + 0) at 50 percent gives 243.75; the result is left
			// unrounded here.
			var newFees = (gstWeightFee + overWeightFees + intraFees) * (mileagePercentage / 100.0);

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

			logger.Debug("newFees = " + newFees + dbgkey);
			logger.Debug("VehicleFeeResponse = " + response + dbgkey);
			logger.Debug("EXIT" + dbgkey);
		}


		// CREDIT CALCULATION
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Mirrors getNewFees but reads getPercentTravelOld and writes OLD_VEHICLE and CREDIT
			// keys.
			var dbgkey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + dbgkey);
			logger.Debug("Query = " + query + dbgkey);
			logger.Debug("FleetBase = " + fleet + dbgkey);
			logger.Debug("Jurisdiction = " + jurisdiction + dbgkey);
			logger.Debug("WeightGroup = " + weightGroup + dbgkey);
			logger.Debug("VehicleBase = " + vehicle + dbgkey);



			double oldFees = 0;

			// With zero or negative months nothing is looked up and oldFees stays 0; only the
			// before-round key is still written below.
			if (vehicle.getMonths() > 0)
			{

				if (fleet.getWyIntraStF().Equals("Y"))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
				}


				var maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
				logger.Debug("MaximumRegisteredWeight = " + maxGrossWeight + dbgkey);

				var mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);


				var purchasePrice = vehicle.getPurchasePrice();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
				logger.Debug("purchasePrice = " + purchasePrice);

				var yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
				logger.Debug("yrsInService :: " + yrsInService);


				double overWeightFees = 0, intraFees = 0, gstWeightFee = 0, regFees = 0;

				if ("N".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);

					gstWeightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, gstWeightFee.ToString());
					logger.Debug("weightFee = " + gstWeightFee + dbgkey);

					// Same overweight rule as for new vehicles: 75 per rounded 2000-step over
					// 80000, prorated by months.
					if (maxGrossWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWeight + "-" + 80000 + ")/" + 2000 + "*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
						overWeightFees = (roundFee1((maxGrossWeight - 80000.0) / 2000.0)) * 75 * vehicle.getMonths() / 12;

						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overWeightFees + "");
					}
				}

				// Matches the "Y" branch of getNewFees, including the 999999 weight for the
				// registration lookup.
				if ("Y".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);

					gstWeightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, gstWeightFee.ToString());
					logger.Debug("weightFee = " + gstWeightFee + dbgkey);

					if (maxGrossWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWeight + "-" + 80000 + ")/" + 2000 + "*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
						overWeightFees = (roundFee1((maxGrossWeight - 80000.0) / 2000.0)) * 25 * vehicle.getMonths() / 12;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overWeightFees + "");
					}


					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);

					regFees = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, regFees + "");
					logger.Debug("regFees = " + regFees + dbgkey);


					// Same age table as in getNewFees; both copies must change together for credit
					// and new fee to match.
					double percentFactory = 0.03;
					if (yrsInService < 2)
					{
						percentFactory *= .6;
					}
					else if (yrsInService == 2)
					{
						percentFactory *= .5;
					}
					else if (yrsInService == 3)
					{
						percentFactory *= .4;
					}
					else if (yrsInService == 4)
					{
						percentFactory *= .3;
					}
					else if (yrsInService == 5)
					{
						percentFactory *= .2;
					}
					else
					{
						percentFactory *= .15;
					}
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFees + "+(" + percentFactory + "*" + vehicle.getFactoryPrice() + ")");

					intraFees = (regFees + (percentFactory * vehicle.getFactoryPrice()));
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, intraFees + "");

				}

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + gstWeightFee + "+" + overWeightFees + "+" + intraFees + ")*(" + mileagePercentage + "/" + 100 + ")");
				// Computed like the new fee and left unrounded.
				oldFees = (gstWeightFee + overWeightFees + intraFees) * (mileagePercentage / 100.0);

			}
			// Written whether or not months was positive, so this key is always present and holds
			// 0 when the calculation was skipped.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + dbgkey);
			logger.Debug("VehicleFeeResponse = " + response + dbgkey);
			logger.Debug("EXIT" + dbgkey);
		}
	}
}
