/*
 * Computes Velvania registration charges for one vehicle. calculateBaseJurisFee turns the
 * request's supplement and service types into a list of admin fee types. It looks up their amounts
 * by the bill receipt month and multiplies the MVAC amount by the months billed, negating it for a
 * vehicle deletion. getNewFees and getCreditFees mirror each other: each looks up a weight or
 * registration rate, applies the rounded percent of travel, an optional half rate and an optional
 * exchange rate, then rounds to cents and to a whole dollar. Each records its inputs and formula
 * text in the response under NEW_, OLD_ or CREDIT_ keys, and both share roundFee and
 * roundToNearestDollar.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.ab
{



	/// <summary>
	/// This class added for Velvania's CALCULATION changes  
	/// 
	/// </summary>

	public class VelvaniaFeeCalculator07012015 : VelvaniaFeeCalculator05012014
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(VelvaniaFeeCalculator05012014));

		/// <summary>
		/// This is an client utility method Used to Calculate the fee's applicable
		/// to a single jurisdiction vehicle
		/// 
		/// Province/jurisdiction - Velvania</summary>
		/// <param name="request">  Vehicle fee request </param>
		/// <param name="response"> Response which will have all get's/set's </param>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");

			// The checks below read the supplement type first; for COMBINED or RENEWAL supplements
			// they also look at the service type to decide the case.
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();

			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
			VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
			FleetBase fleet = request.getFleetFee().getNewFleet();
			WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();
			Jurisdiction jurisdiction = request.getJurisdiction();
			List<string> adminFeeTypes = new List<string>();
			Query command = request.getQuery();
			bool tearFlag = request.getQuery().TearFlag;
			FleetBase oldFleet = request.getFleetFee().getNewFleet();

			int maxGrossWeight = weightGroup.getWeight(newVehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			bool newVeh = false;
			bool duplicatePlate = false;
			bool newTransAccount = false;
			bool veh_amend_renewal = false;
			bool veh_dele_renewal = false;
			bool veh_plate_amend = false;

			if(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE))
			{
				veh_plate_amend = true;
			}
			else if(StringUtils.equalsIgnoreCase(supplementType,SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType,SupplementServiceTypes.AMEND_VEHICLE,SupplementServiceTypes.AME))
			{
				veh_plate_amend = true;
			}

			// The new plate flag test is an exact, case-sensitive match on "Y", unlike the
			// case-insensitive type tests around it.
			if(newVehicle.NewPlateF == "Y" || StringUtils.equalsIgnoreCaseOr(serviceType,SupplementServiceTypes.DUPLICATE_PLATE))
			{
				duplicatePlate = true;
			}

			// newVeh holds for new registrant, NFL, add vehicle and add-with-transfer supplements,
			// and for an ADD_VEHICLE service inside a COMBINED or RENEWAL supplement; below it
			// feeds the MVAC decision.
			if(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER))
			{
				newVeh = true;
			}
			else if(StringUtils.equalsIgnoreCaseOr(supplementType,SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
			{
				newVeh = true;
			}

			// Under a RENEWAL supplement, a RENEWAL, AMEND_VEHICLE or AME service type marks the
			// renewal case that also draws the MVAC charge.
			if(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
			{
				veh_amend_renewal = true;
			}

			if(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType,SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
			{
				veh_dele_renewal = true;
			}

			// newTransAccount marks a vehicle deletion: a DELETE_VEHICLE service type under a
			// DELETE_VEHICLE or COMBINED supplement. It selects the delete admin fee instead of
			// the general one and makes the MVAC amount negative further down.
			if(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
			{
				newTransAccount = true;
			}

			if(newTransAccount)
			{
				// By De Morgan this adds the fee unless the run is both an error correction and at
				// the Distance EOD level; the same guard wraps every fee type, so such a run
				// collects no admin fee types at all.
				if(!StringUtils.equalsIgnoreCase(command.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(command.getEodLevel(), "Distance"))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.AdminFeeForDeleteVehicle);
				}
			}
			else
			{
				// Outside a deletion, the general admin fee is charged except for an AME
				// supplement or a DELETE_VEHICLE or NAME_CHANGE service type.
				if(!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AME) && !StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE) && !StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.NAME_CHANGE))
				{
					if(!StringUtils.equalsIgnoreCase(command.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(command.getEodLevel(), "Distance"))
					{
						adminFeeTypes.Add(AdminFeeTypesInFees.AdminFee);
					}
				}
			}

			// MVAC is charged for a new vehicle, a renewal or a deletion, but not for an
			// ADD_WITH_TRANSFER supplement even though that supplement sets newVeh.
			if((newVeh || veh_amend_renewal || newTransAccount) && !StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER))
			{
				if(!StringUtils.equalsIgnoreCase(command.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(command.getEodLevel(), "Distance"))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.MVAC);
				}
			}
			int months;
			// Months default to the vehicle's own count. When this jurisdiction is the base and a
			// base computation date is set, they are recounted inclusively from that date's month
			// to the registration month. Example: a date in July 2015 with registration year 2016
			// and month 3 gives (2016-2015)*12 + (3-7) + 1 = 9 months.
			months = newVehicle.getMonths();
			if(command.getBaseJurisdiction() == jurisdiction.getJurisdiction() && command.BaseJurFeeComputationDt != System.DateTime.MinValue)
			{
			months=(command.getRegYear() - command.BaseJurFeeComputationDt.Year) * 12 + (command.getRegMonth() - command.BaseJurFeeComputationDt.Month) + 1;
			}

			
			// With no fee types collected, no lookup runs and the response's admin fee map is left
			// as it was.
			if(adminFeeTypes != null && !adminFeeTypes.Equals("") && adminFeeTypes.Count != 0)
			{
				// Amounts are looked up for Velvania at the bill receipt date's year and month,
				// keyed by fee type; only the MVAC entry is changed afterwards, the others are
				// stored as looked up.
				Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypes, Jurisdictions.VELVANIA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
				logger.Debug("AdminFeeMap = " + adminFeeMap);
				if(adminFeeMap.ContainsKey(AdminFeeTypesInFees.MVAC))
				{
					// The MVAC amount is multiplied by the months: a looked-up 5 with 9 months
					// becomes 45, or -45 for a deletion, so that charge comes back as a credit.
					if(newTransAccount)
					{
						adminFeeMap[AdminFeeTypesInFees.MVAC] = decimal.MinusOne * adminFeeMap[AdminFeeTypesInFees.MVAC] * (decimal)months;
					}
					else
					{
						adminFeeMap[AdminFeeTypesInFees.MVAC] = adminFeeMap[AdminFeeTypesInFees.MVAC] * (decimal)months;
					}

				}
				response.setAdminFeeMap(adminFeeMap);
			}
		}


		/// <summary>
		/// Method to round off the Fee to the nearest dollar like
		/// 147.33 would round to 147.00, while 147.52 would round to 148.00
		/// </summary>
		public double roundToNearestDollar(double value)
		{
			// Rounds to zero decimals with midpoints away from zero, so 147.5 gives 148 and -147.5
			// gives -148; the value passes through decimal for the rounding and is converted back
			// to double.
			int precision = 0;
			decimal roundOff = decimal.Round((decimal)value, precision, System.MidpointRounding.AwayFromZero);
			return (double)roundOff;
		}

		/// <summary>
		/// Added for Velvania New Fee Calc
		/// </summary>
		public override double roundFee(double value)
		{
			// Rounds to cents with midpoints away from zero, so 12.125 becomes 12.13 and -12.125
			// becomes -12.13, rather than the banker's rounding decimal.Round uses by default.
			int precision = 2;
			decimal roundOff = decimal.Round((decimal)value, precision, System.MidpointRounding.AwayFromZero);
			return (double)roundOff;
		}

		/// <summary>
		/// Computes the fee for the new vehicle state and leaves the result only in the response;
		/// nothing is returned to the caller.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugSuffix = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugSuffix);
			logger.Debug("Query = " + query + debugSuffix);
			logger.Debug("FleetBase = " + fleet + debugSuffix);
			logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
			logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
			logger.Debug("VehicleBase = " + vehicle + debugSuffix);

			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			// The maximum gross weight comes from the weight group for this jurisdiction; it feeds
			// both the rate lookup and the weight test for the half rate.
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");

			bool isVelvaniaCarrierType = false;

			// Only when Velvania is the base jurisdiction is the regulation code recorded and the
			// half-rate test run below.
			if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
			{
				isVelvaniaCarrierType = true;
				response.set(HandCalcKeys.NEW_REGULATION_CODE, vehicle.RegulationCode);
			}

			logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugSuffix);
			// When this configuration flag is set, the query's exchange rate is applied to the
			// fee; otherwise the rate stays 1.0 and the multiplication below leaves the fee
			// unchanged.
			bool isUSAMonthlyFees = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1.0;
			if(isUSAMonthlyFees)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			double mileagePer = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePer + "");
			// The raw percent is recorded before rounding, so the response holds the input while
			// the formula text shows the rounded value actually used.
			mileagePer = roundPercentageTravel(mileagePer);
			logger.Debug("After rounding Mileage Percentage = " + mileagePer);

			double feeRate = 0.0;
			int months;
			months = vehicle.getMonths();
			// Same inclusive month count as in calculateBaseJurisFee, so the rate is looked up for
			// the months from the base computation date when one is set.
			if(query.getBaseJurisdiction() == jurisdiction.getJurisdiction() && query.BaseJurFeeComputationDt != System.DateTime.MinValue)
			{
			months=(query.getRegYear() - query.BaseJurFeeComputationDt.Year) * 12 + (query.getRegMonth() - query.BaseJurFeeComputationDt.Month) + 1;
			}

			// BS vehicles are looked up with weight 0 and recorded as a registration fee; every
			// other type uses the maximum gross weight and is recorded as a weight fee. Each key
			// string concatenates the same arguments passed to getFeeRate so the lookup can be
			// reproduced by hand.
			if(!vehicle.getVehicleType().Equals(VehicleTypes.BS))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + months + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, months, true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
				logger.Debug("feeRate = " + feeRate + debugSuffix);
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + months + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, months, true);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, feeRate + "");
				logger.Debug("feeRate = " + feeRate + debugSuffix);
			}
			bool velvaniaDiscountFlag = false;

			if(isVelvaniaCarrierType)
			{
				// Half rate applies only when Velvania is the base jurisdiction and one of three
				// cases holds: regulation code 12 for a private carrier's TK vehicle, code 13 for
				// a TK vehicle at or above 13000 kg converted to pounds, or code 14 for a private
				// carrier. This test must stay the same as the one in getCreditFees so the new fee
				// and the credit are computed the same way.
				if((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)) || (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && maxGrossWeight >= FeeUtil.convertKgToLb(13000)) || (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)))
				{
					velvaniaDiscountFlag = true;
				}
			}
			// The half rate is applied to the looked-up rate before the percent of travel.
			// Example: a rate of 1000 halved to 500, at 37.5 percent, gives 187.50, which rounds
			// to 188.
			if(velvaniaDiscountFlag)
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePer + "/" + 100 + ") * 50%");
				feeRate = feeRate * 0.5;
			}
			else if(isUSAMonthlyFees)
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePer + "/" + 100 + ")*" + exchangeRate);
			}
			else
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePer + "/" + 100 + ")");
			}

			// Rounding happens three times in order: to cents after applying the percent, to cents
			// after the exchange rate, then to a whole dollar. Example: rate 1000, percent 37.5
			// and exchange rate 1.3 give 375.00, then 487.50, then 488.
			double newFees = roundFee((feeRate * mileagePer) / 100);
			newFees = roundFee((newFees * exchangeRate));
			newFees = roundToNearestDollar(newFees);

			// The stored value has already been rounded to a whole dollar by the steps above.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + debugSuffix);
			logger.Debug("VehicleFeeResponse = " + response + debugSuffix);
			logger.Debug("EXIT" + debugSuffix);
		}
		/// <summary>
		/// Computes the credit for the old vehicle state the same way getNewFees computes the new
		/// fee, writing OLD_ and CREDIT_ keys instead.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugSuffix = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugSuffix);
			logger.Debug("Query = " + query + debugSuffix);
			logger.Debug("FleetBase = " + fleet + debugSuffix);
			logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
			logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
			logger.Debug("VehicleBase = " + vehicle + debugSuffix);

			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");

			logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugSuffix);
			bool isVelvaniaCarrierType = false;
			if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
			{
				isVelvaniaCarrierType = true;
				response.set(HandCalcKeys.OLD_REGULATION_CODE, vehicle.RegulationCode);
			}

			bool isUSAMonthlyFees = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1.0;
			if(isUSAMonthlyFees)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			double oldFees = 0.0;
			// A vehicle with no months left gets no rate lookup and a credit of 0. Unlike
			// getNewFees, the months here are always the vehicle's own count, with no recount from
			// the base computation date.
			if(vehicle.getMonths() > 0)
			{
				double oldMileagePer = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, oldMileagePer + "");
				oldMileagePer = roundPercentageTravel(oldMileagePer);
				logger.Debug("After rounding Mileage Percentage = " + oldMileagePer);
				double feeRate = 0.0;
				if(!vehicle.getVehicleType().Equals(VehicleTypes.BS))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
					logger.Debug("feeRate = " + feeRate + debugSuffix);
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, feeRate + "");
					logger.Debug("feeRate = " + feeRate + debugSuffix);
				}
				bool velvaniaDiscountFlag = false;
				if(isVelvaniaCarrierType)
				{
					if((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)) || (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && maxGrossWeight >= FeeUtil.convertKgToLb(13000)) || (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)))
					{
						velvaniaDiscountFlag = true;
					}
				}
				if(velvaniaDiscountFlag)
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + oldMileagePer + "/" + 100 + ") * 50%");
					feeRate = feeRate * 0.5;
				}
				else if(isUSAMonthlyFees)
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + oldMileagePer + "/" + 100 + ")*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + oldMileagePer + "/" + 100 + ")");
				}
				// Records the rate after any halving but before the percent of travel is applied.
				response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, feeRate + "");
				oldFees = roundFee((feeRate * oldMileagePer) / 100);
				oldFees = roundFee((oldFees * exchangeRate));
				oldFees = roundToNearestDollar(oldFees);
			}
			// Set outside the months check, so a vehicle with no months still gets a 0 entry under
			// this key.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + debugSuffix);
			logger.Debug("VehicleFeeResponse = " + response + debugSuffix);
			logger.Debug("EXIT" + debugSuffix);
		}
	}
}
