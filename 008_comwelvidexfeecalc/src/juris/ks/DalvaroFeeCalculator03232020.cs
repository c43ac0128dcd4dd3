/*
 * Computes, for one vehicle in one jurisdiction, a new fee and a credit fee under the Dalvaro
 * rules, through two overrides that fill the VehicleFeeResponse passed in. Each override writes
 * every rate key, rate, formula and amount it produces into that response. Both first pick a path:
 * a flat rate for a rental fleet based in Dalvaro, otherwise a weight or harvester fee plus either
 * a CMV fee in the base jurisdiction or a commercial vehicle fee elsewhere. Rates come from the
 * inherited getFeeRate, and years in service are bucketed into 0, 3 or 6. The credit path also
 * reads earlier supplement CMV fees and vehicle data through the FeeDriver returned by
 * ServiceLocator.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ks
{


	/// <summary>
	/// Dalvaro fee rules for fee computation dates covered by this calculator; overrides new-vehicle
	/// fees and credits, and adds the lease/regular fee type choice. Each step writes its rate key,
	/// rate and formula into the response so staff can redo the sum by hand.
	/// </summary>
	public class DalvaroFeeCalculator03232020 : DalvaroFeeCalculator03112020
	{
	private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator03232020));

	/// <summary>
	/// Fills the new-fee part of the response and leaves the summed amount in NEW_FEE_BEFORE_ROUND.
	/// On the non-rental path, that sum is the weight fee plus, outside the base jurisdiction, the
	/// commercial vehicle fee. The harvester and CMV amounts are written under their own keys and
	/// are not added into it.
	/// </summary>
	public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
	{
		// Every log line carries this vehicle and jurisdiction suffix, so that interleaved calls
		// for different vehicles can be told apart.
		string vehicleFeeKey = debugKey(vehicle, jurisdiction);
		logger.Debug("ENTRY" + vehicleFeeKey);
		logger.Debug("Query = " + query + vehicleFeeKey);
		logger.Debug("FleetBase = " + fleet + vehicleFeeKey);
		logger.Debug("Jurisdiction = " + jurisdiction + vehicleFeeKey);
		logger.Debug("WeightGroup = " + weightGroup + vehicleFeeKey);
		logger.Debug("VehicleBase = " + vehicle + vehicleFeeKey);

		// This weight, looked up from the vehicle's weight group for this jurisdiction, feeds
		// every rate lookup below and every 12000 threshold used for the years-in-service buckets.
		int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
		logger.Debug("maximumRegisteredWeight = " + Convert.ToString(maximumRegisteredWeight) + vehicleFeeKey);
		double newFees = 0;

		bool isRentalFleet = false;
		// A rental fleet is recognised only when Dalvaro is the base jurisdiction; such vehicles
		// get the flat RF rate with no distance share, month proration or CMV fee.
		if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
		{
			isRentalFleet = true;
		}
		if (isRentalFleet)
		{
			// The recorded key joins the same arguments, in the same order, that the next line
			// passes to getFeeRate, so a reader can match the stored rate to its lookup.
			response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

			response.set(HandCalcKeys.NEW_FEE_RATE, Convert.ToString(feeRate));
			logger.Debug("feeRate = " + Convert.ToString(feeRate) + vehicleFeeKey);
			// A rental fleet pays the rate as it stands, with no proration or distance share.
			newFees = feeRate;
			response.set(HandCalcKeys.NEW_WGT_FEE, "" + Convert.ToString(newFees));
		}
		else
		{
			bool isNonUse = false;
			// This is the new-side distance share for this jurisdiction, in percent; it may be
			// replaced by 100 just below.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// Dalvaro-based CMV carriers pay the full fee in every jurisdiction, so the recorded
			// distance share is replaced by 100 percent. This uses case-sensitive Equals, unlike
			// the rental check above.
			if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
			{
				percentageTravel = 100;
			}
			// The registration type stays empty outside the base jurisdiction, so getFeeType then
			// always returns CF there.
			string registrationType = "";
			// String == compares values in C#, so this is an exact, case-sensitive match of the
			// jurisdiction codes.
			if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
			{
				registrationType = vehicle.getChargeReplateVehiclePermitFlag();
				// Non-use applies only in the base jurisdiction, to fleet type C with NonUseF set
				// to Y. It skips the weight fee but not the CMV fee further down.
				if (StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "C") && StringUtils.equalsIgnoreCase(vehicle.NonUseF, "Y"))
				{
					isNonUse = true;
				}
			}
			bool isKsTitleNewReg = true;
			// For 2014 fee dates, an M or L registration without a new Dalvaro title skips the
			// weight fee entirely; the CMV or commercial vehicle fee below is still computed.
			if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(registrationType,"M", "L") && !StringUtils.equalsIgnoreCase(vehicle.NewDalvaroTitleReq,"Y"))
			{
				isKsTitleNewReg = false;
			}
			if (isKsTitleNewReg && !isNonUse)
			{
				// This compares exactly with "Y", so a null or lower-case value is treated as not
				// a custom harvester.
				if (fleet.CustomHarvester != "Y")
				{
					// This branch tests the vehicle's gross weight, not maximumRegisteredWeight. A
					// PS vehicle of at most 12000 in the base jurisdiction is charged by months
					// instead of by distance share.
					if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
					{
						response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,registrationType) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
						double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle,registrationType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

						response.set(HandCalcKeys.NEW_FEE_RATE, Convert.ToString(feeRate));
						logger.Debug("feeRate = " + Convert.ToString(feeRate) + vehicleFeeKey);
						int feeMonth = vehicle.getFeeComputationDateAsDate().Month;
						int feeMonths = vehicle.getMonths();
						// Proration applies when the fee month is April or later and the
						// supplement is not a renewal. For example, a rate of 120 with 6 months
						// gives 120/12*6 = 60. A January to March fee date, or any renewal, pays
						// the full rate.
						if (feeMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL))
						{
							response.set(HandCalcKeys.NEW_FEE_COMPUTE, Convert.ToString(feeRate) + "/12 * " + Convert.ToString(feeMonths));
							newFees = Convert.ToDouble(feeRate) / 12 * Convert.ToDouble(feeMonths);
						}
						else
						{
							response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + Convert.ToString(feeRate));
							newFees = feeRate;
						}
						response.set(HandCalcKeys.NEW_WGT_FEE, "" + Convert.ToString(newFees));
					}
					else
					{
						response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,registrationType) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
						double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle,registrationType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

						response.set(HandCalcKeys.NEW_FEE_RATE, Convert.ToString(feeRate));
						logger.Debug("feeRate = " + Convert.ToString(feeRate) + vehicleFeeKey);
						// The share is recorded before rounding, and the formula string below
						// shows the rounded value, so both appear in the hand calculation.
						response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + Convert.ToString(percentageTravel));
						percentageTravel = roundPercentageTravel(percentageTravel);
						logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(percentageTravel));
						response.set(HandCalcKeys.NEW_FEE_COMPUTE, Convert.ToString(feeRate) + "*(" + Convert.ToString(percentageTravel) + "/" + Convert.ToString(100) + ")");
						// For example, a rate of 200 with a rounded share of 40 gives 200*40/100 =
						// 80.
						newFees = (feeRate * percentageTravel) / 100;
						response.set(HandCalcKeys.NEW_WGT_FEE, "" + Convert.ToString(newFees));
					}
				}
				else
				{
					// A custom harvester is charged only in the base jurisdiction; elsewhere no
					// weight fee is computed for it.
					if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
					{
						response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
						double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

						response.set(HandCalcKeys.CH_FEE_RATE, Convert.ToString(feeRate));
						logger.Debug("feeRate = " + Convert.ToString(feeRate) + vehicleFeeKey);
						response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + Convert.ToString(percentageTravel));
						percentageTravel = roundPercentageTravel(percentageTravel);
						logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(percentageTravel));
						response.set(HandCalcKeys.CH_FEE_COMPUTE, Convert.ToString(feeRate) + "*(" + Convert.ToString(percentageTravel) + "/" + Convert.ToString(100) + ")");
						double newVehicleFees = (feeRate * percentageTravel) / 100;
						// The harvester amount is kept under the CH keys and leaves newFees
						// unchanged.
						response.set(HandCalcKeys.CH_REG_FEE, Convert.ToString(newVehicleFees));
						logger.Debug("newFees = " + Convert.ToString(newVehicleFees) + vehicleFeeKey);
					}
				}
			}
			// After the weight fee, the base jurisdiction adds a CMV fee and any other
			// jurisdiction adds a commercial vehicle fee. This step runs whether or not the weight
			// fee was skipped.
			if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
			{
				// Only "N" or a blank value leaves the CMV fee in force; any other value skips it.
				if (fleet.CMVFeeExempt == "N" || StringUtils.isBlank(fleet.CMVFeeExempt))
				{
					if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
					{

						// Years in service stay 0 above 12000, so heavier vehicles always use the
						// zero bucket in the CV key.
						int yearsInService = 0;
						if (maximumRegisteredWeight <= 12000)
						{

							// Here age is counted from the registration year. For example, a
							// registration year of 2020 and a model year of 2015 give 5, which
							// falls in bucket 3; an age of 2 falls in bucket 0 and an age of 9 in
							// bucket 6.
							yearsInService = query.getRegYear() - vehicle.getModelYear();
							if (yearsInService <= 3)
							{
								yearsInService = 0;
							}
							else if (yearsInService <= 6)
							{
								yearsInService = 3;
							}
							else if (yearsInService > 6)
							{
								yearsInService = 6;
							}
						}
						response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(yearsInService) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
						double cmvfeeRate = 0d;

						cmvfeeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

						response.set(HandCalcKeys.CMV_FEE_RATE, Convert.ToString(cmvfeeRate));

						logger.Debug("CMV Fee Rate = " + Convert.ToString(cmvfeeRate) + vehicleFeeKey);
						// percentageTravel is used as the branches above left it: rounded only if
						// the distance-share or harvester branch ran, and 100 for a Dalvaro-based
						// CMV carrier.
						response.set(HandCalcKeys.CMV_FEE_COMPUTE, Convert.ToString(cmvfeeRate) + "*(" + Convert.ToString(percentageTravel) + "/" + Convert.ToString(100) + ")");
						double cmvFees = (cmvfeeRate * percentageTravel) / 100;
						logger.Debug("CMV Fees = " + Convert.ToString(cmvFees) + vehicleFeeKey);
						if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
						{
							if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
							{
								response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "" + fleet.IsDiscountedCMV);
								response.set(HandCalcKeys.NEW_CMV_DISC_PERC, "" + Convert.ToString(fleet.DiscountedCMVPerc));
								response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, Convert.ToString(cmvFees) + "*" + Convert.ToString(fleet.DiscountedCMVPerc) + "/100");
								// The stored percentage is the share that is kept. For example, a
								// fee of 50 with 80 percent becomes 50*80/100 = 40.
								cmvFees = cmvFees * fleet.DiscountedCMVPerc / 100;
								logger.Debug("CMV Fees after Discount as = " + Convert.ToString(cmvFees) + vehicleFeeKey);
							}
						}
						// The CMV fee is recorded here only and is not added to newFees.
						response.set(HandCalcKeys.CMV_REG_FEE, "" + Convert.ToString(cmvFees));
					} // if
				}// if
			}
			else
			{
				int yearsInService = 0;
				if (maximumRegisteredWeight <= 12000)
				{

					// Outside the base jurisdiction, age comes from the inherited
					// getYearsInService using the fleet's effective date instead of the
					// registration year. The same 0, 3 and 6 buckets follow.
					yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
					if (yearsInService <= 3)
					{
						yearsInService = 0;
					}
					else if (yearsInService <= 6)
					{
						yearsInService = 3;
					}
					else if (yearsInService > 6)
					{
						yearsInService = 6;
					}
				}
				response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(yearsInService) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));

				double vehfeeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, Convert.ToString(vehfeeRate));
				logger.Debug("vehfeeRate = " + Convert.ToString(vehfeeRate) + vehicleFeeKey);
				response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE, Convert.ToString(vehfeeRate) + "*(" + Convert.ToString(percentageTravel) + "/" + Convert.ToString(100) + ")");
				double commercialVehicleFees = (vehfeeRate * percentageTravel) / 100;
				if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
				{
					if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
					{
						response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "", fleet.IsDiscountedCMV);
						response.set(HandCalcKeys.NEW_CMV_DISC_PERC, "", "" + Convert.ToString(fleet.DiscountedCMVPerc));
						response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, Convert.ToString(commercialVehicleFees) + "*" + Convert.ToString(fleet.DiscountedCMVPerc) + "/100");
						// The same rule as the base-jurisdiction discount applies: the stored
						// percentage is the share of the fee that is kept.
						commercialVehicleFees = commercialVehicleFees * fleet.DiscountedCMVPerc / 100;
						logger.Debug("CMV Fees after Discount as = " + Convert.ToString(commercialVehicleFees) + vehicleFeeKey);
					}
				}
				response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, "" + Convert.ToString(commercialVehicleFees));
				// Unlike the CMV fee, the commercial vehicle fee is added to the total in newFees.
				newFees += commercialVehicleFees;
			} // if

		}  // if
		response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + Convert.ToString(newFees));
		logger.Debug("newFees = " + Convert.ToString(newFees) + vehicleFeeKey);
		logger.Debug("VehicleFeeResponse = " + response + vehicleFeeKey);
		logger.Debug("EXIT" + vehicleFeeKey);
	}
	/// <summary>
	/// Fills the credit part of the response and leaves the total in CREDIT_FEE_BEFORE_ROUND. It
	/// mirrors getNewFees, but uses the old distance share and a month count that, for a deleted
	/// vehicle, is the remainder of the fleet year.
	/// </summary>
	public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
	{
		string vehicleFeeKey = debugKey(vehicle, jurisdiction);
		logger.Debug("ENTRY" + vehicleFeeKey);
		logger.Debug("Query = " + query + vehicleFeeKey);
		logger.Debug("FleetBase = " + fleet + vehicleFeeKey);
		logger.Debug("Jurisdiction = " + jurisdiction + vehicleFeeKey);
		logger.Debug("WeightGroup = " + weightGroup + vehicleFeeKey);
		logger.Debug("VehicleBase = " + vehicle + vehicleFeeKey);

		int months = 0;
		if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
		{
			// The remaining months run from the fee computation month to the fleet expiry month.
			// For example, an expiry of 2021 month 3 and a fee date of 2020 month 5 give 24255 -
			// 24245 = 10, which the next step caps at 9. A fee date on or after expiry gives zero
			// or less, so no credit is computed.
			months = fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth() - (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);
			// Dalvaro caps the refundable months at 9.
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && months > 9)
			{
				months = 9;
			}
		}
		else
		{
			months = vehicle.getMonths();
		}

		int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		double newFees = 0;

		// The rental branch below keys and looks up its rate with vehicle.getMonths(), not with
		// the months computed above.
		bool isRentalFleet = false;
		if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
		{
			isRentalFleet = true;
		}
		if (isRentalFleet)
		{
			response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

			response.set(HandCalcKeys.OLD_FEE_RATE, Convert.ToString(feeRate));
			logger.Debug("feeRate = " + Convert.ToString(feeRate) + vehicleFeeKey);
			newFees = feeRate;
			response.set(HandCalcKeys.OLD_WGT_FEE, "" + Convert.ToString(newFees));
		} else
		{
			string registrationType = "";
			if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
			{
				registrationType = vehicle.getChargeReplateVehiclePermitFlag();
			}
			bool reRegNoReCharge = true;
			bool isKStitleRequired = true;
			// Deleting an M-registered vehicle in the base jurisdiction produces no credit at all:
			// the whole recalculation block below is skipped and the total stays 0.
			if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr(vehicle.getChargeReplateVehiclePermitFlag(),"M") && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
			{
				reRegNoReCharge = false;
			}
			else if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(registrationType, "M", "L"))
			{
				// For 2014 M or L registrations, the vehicle data recorded when it was added
				// decides the title rule. The dictionary indexer needs the KS_TITLE_IND key to be
				// present, and a null value leaves the title flag true.
				FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
				Dictionary<string, Object> retrievedVehicleInformation = feeDriver.getVehInfoWhenAdded(query, vehicle.getVehicleId());
				if (retrievedVehicleInformation["KS_TITLE_IND"] != null && (string)retrievedVehicleInformation["KS_TITLE_IND"] != "Y")
				{
					isKStitleRequired = false;
				}

			}
			double oldVehicleFees = 0;
			// Months must be positive for any credit, so a zero or negative remainder leaves
			// newFees at 0.
			if (months > 0 && reRegNoReCharge)
			{
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
				logger.Debug("maximumRegisteredWeight = " + Convert.ToString(maximumRegisteredWeight) + vehicleFeeKey);
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + Convert.ToString(percentageTravel));
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(percentageTravel));
				double fees;
				List<double> prevSupplFees;
				// When the recorded title indicator is present and not Y, the registration-fee
				// credit is skipped and only the CMV or commercial part below is computed.
				if (isKStitleRequired)
				{
					if (fleet.CustomHarvester != "Y")
					{
						response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,registrationType) + getVehicleType(vehicle) + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(months) + Convert.ToString(true));
						// The rate is looked up with the months computed above, so a deleted
						// vehicle is rated on its remaining or capped months.
						double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle,registrationType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

						response.set(HandCalcKeys.OLD_REG_FEE_RATE, Convert.ToString(feeRate));
						logger.Debug("regfeeRate = " + Convert.ToString(feeRate) + vehicleFeeKey);
						response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, Convert.ToString(feeRate) + "*(" + Convert.ToString(percentageTravel) + "/" + Convert.ToString(100) + ")");
						fees = (feeRate * percentageTravel) / 100;
						response.set(HandCalcKeys.OLD_REG_FEE, "" + Convert.ToString(fees));
						oldVehicleFees = fees;
					}
					else
					{
						if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
						{
							// The harvester rate is looked up with the remaining months used
							// elsewhere in this method.
							response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(months) + Convert.ToString(true));
							double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

							response.set(HandCalcKeys.OLD_REG_FEE_RATE, Convert.ToString(feeRate));
							logger.Debug("regfeeRate = " + Convert.ToString(feeRate) + vehicleFeeKey);
							response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, Convert.ToString(feeRate) + "*(" + Convert.ToString(percentageTravel) + "/" + Convert.ToString(100) + ")");
							fees = (feeRate * percentageTravel) / 100;
							response.set(HandCalcKeys.OLD_REG_FEE, "" + Convert.ToString(fees));
							oldVehicleFees = fees;
						}
					}
				}

				// Only the non-base commercial fee goes into cmvReCalcFees; the base CMV credit is
				// written under its own key and leaves this at 0.
				double cmvReCalcFees = 0;
				prevSupplFees = null;
				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() &&
				  !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
				{

					FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
					// A fleet transfer looks up the earlier CMV fees by the fleet's own number,
					// expiry and supplement. Any other supplement uses the query's fleet,
					// registration year, month and supplement.
					if (query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER))
					{
						prevSupplFees = feeDriver.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
						// When the first lookup returns nothing, or a first element that is not
						// positive, the VIN-correction lookup is tried with the same identifiers,
						// less the base jurisdiction.
						if (prevSupplFees.Count <= 0 || !(prevSupplFees[0] > 0.00))
						{
							prevSupplFees = feeDriver.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
						}
					}
					else
					{
						prevSupplFees = feeDriver.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
						if (prevSupplFees.Count <= 0 || !(prevSupplFees[0] > 0.00))
						{
							prevSupplFees = feeDriver.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
						}
					}
					// A CMV credit is computed only when a positive earlier CMV fee exists. The
					// list is then read at index 1 as well, so it must hold at least two values.
					if (prevSupplFees.Count > 0 && prevSupplFees[0] > 0.00)
					{
						int yearsInService = 0;
						if (maximumRegisteredWeight <= 12000)
						{

							yearsInService = query.getRegYear() - vehicle.getModelYear();
							if (yearsInService <= 3)
							{
								yearsInService = 0;
							}
							else if (yearsInService <= 6)
							{
								yearsInService = 3;
							}
							else if (yearsInService > 6)
							{
								yearsInService = 6;
							}
						}
						response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(yearsInService) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(months) + Convert.ToString(true));
						double feeRate = 0;
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

						response.set(HandCalcKeys.CMV_FEE_RATE, Convert.ToString(feeRate));

						logger.Debug("CMV Fee Rate = " + Convert.ToString(feeRate) + vehicleFeeKey);
						response.set(HandCalcKeys.CMV_CRD_COMPUTE, Convert.ToString(feeRate) + "*(" + Convert.ToString(percentageTravel) + "/" + Convert.ToString(100) + ")");
						double cmvFees = (feeRate * percentageTravel) / 100;
						// Index 1 holds the discount percentage applied in the earlier supplement;
						// when it is positive, the credit keeps the same share. For example, a
						// credit of 60 with 75 percent gives 45.
						if (prevSupplFees[1] > 0)
						{
							response.set(HandCalcKeys.OLD_CMV_DISC_PERC, "" + Convert.ToString(prevSupplFees[1]));
							response.set(HandCalcKeys.OLD_CMV_FEE_AFTER_DISCOUNT, Convert.ToString(cmvFees) + "*" + Convert.ToString(prevSupplFees[1]) + "/100");
							cmvFees = cmvFees * prevSupplFees[1] / 100;
						}
						// The CMV credit is recorded under its own key and is not included in the
						// total below.
						response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, "" + Convert.ToString(cmvFees));
					}//if prev suppl exist
				}
				else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())
				{
					int yearsInService = 0;
					if (maximumRegisteredWeight <= 12000)
					{

						// The non-base path buckets age from the fleet effective date, in the same
						// way as in getNewFees.
						yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
						if (yearsInService <= 3)
						{
							yearsInService = 0;
						}
						else if (yearsInService <= 6)
						{
							yearsInService = 3;
						}
						else if (yearsInService > 6)
						{
							yearsInService = 6;
						}
					}
					response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(yearsInService) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(months) + Convert.ToString(true));

					double vehfeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
					response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, Convert.ToString(vehfeeRate));
					logger.Debug("vehfeeRate = " + Convert.ToString(vehfeeRate) + vehicleFeeKey);
					response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, Convert.ToString(vehfeeRate) + "*(" + Convert.ToString(percentageTravel) + "/" + Convert.ToString(100) + ")");
					cmvReCalcFees = (vehfeeRate * percentageTravel) / 100;
					response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, "" + Convert.ToString(cmvReCalcFees));
				} // if

				// The total is the registration-fee credit plus the non-base commercial vehicle
				// credit; either part is 0 when its branch did not run.
				newFees = oldVehicleFees + cmvReCalcFees;
			} // if re reg
		}

		response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + Convert.ToString(newFees));
		logger.Debug("newFees = " + Convert.ToString(newFees) + vehicleFeeKey);
		logger.Debug("VehicleFeeResponse = " + response + vehicleFeeKey);
		logger.Debug("EXIT" + vehicleFeeKey);
	}
    /// <summary>
    /// Returns LF for an M or L registration type in any letter case, and CF for anything else,
    /// including an empty or null type.
    /// </summary>
    protected string getFeeType(VehicleBase vehicle, string registrationType)
    {
        if (StringUtils.equalsIgnoreCaseOr(registrationType, "M", "L"))
        {
          return FeeTypes.LF;
        }
        else
        {
          return FeeTypes.CF;
        }
    }
}
}
