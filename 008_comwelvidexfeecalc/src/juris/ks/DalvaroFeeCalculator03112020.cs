/*
 * Computes the Dalvaro new-fee and credit amounts for one vehicle in one jurisdiction. It looks up
 * rates through the inherited getFeeRate and scales them by travel percentage, month count or a
 * discount percentage. getNewFees and getCreditFees follow the same path: read the registered
 * weight from the weight group, then branch on rental fleet, base versus foreign jurisdiction and
 * fleet flags. Each branch writes its rate key, rate, formula text and result into the response
 * under HandCalcKeys, and the method ends by setting a total before rounding. getCreditFees also
 * asks the FeeDriver from the ServiceLocator for stored vehicle data and earlier CMV fees, and
 * getFeeType maps the registration type to LF or CF for both methods.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ks
{

	/// <summary>
	/// Dalvaro fee rules for fees computed on or after the date in the class name. It overrides the
	/// new-fee and credit calculations of the earlier Dalvaro calculator and records every
	/// intermediate value in the response for hand-calculation display.
	/// </summary>
	public class DalvaroFeeCalculator03112020 : DalvaroFeeCalculator02012020
	{
		/// <summary>
		/// One static logger is shared by every instance, and each message carries the debugKey
		/// text of the current vehicle and jurisdiction.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator03112020));

		/// <summary>
		/// Returns nothing; the result is NEW_FEE_BEFORE_ROUND in the response. newFees becomes the
		/// rental rate, or the weight fee, or for a foreign jurisdiction the weight fee plus the
		/// commercial vehicle fee. The custom-harvester amount and the home-jurisdiction CMV fee
		/// are only written under their own keys and are not added to newFees.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			// Computed once so that every log line of this call carries the same vehicle and
			// jurisdiction suffix.
			string debugText = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugText);
			logger.Debug("Query = " + query + debugText);
			logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
			logger.Debug("WeightGroup = " + weightGroup + debugText);
			logger.Debug("VehicleBase = " + vehicle + debugText);

			// This weight feeds every rate lookup below and decides, against the 12000 limit,
			// whether years in service are bucketed.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugText);

			double newFees = 0;

			bool isRentalFleetInDalvaro = false;

			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
			{

				isRentalFleetInDalvaro = true;

			}

			// Rental fleets based in Dalvaro pay the flat rental rate as it is, with no month
			// proration, mileage share or CMV fee.
			if (isRentalFleetInDalvaro)
			{

				// The key text is the lookup arguments concatenated in the same order, with no
				// separators, so the display shows which rate row was used; keep it in step with
				// the getFeeRate call.
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
				logger.Debug("feeRate = " + feeRate + debugText);
				// The rate is used as the whole fee, with no travel share applied.
				newFees = feeRate;
				response.set(HandCalcKeys.NEW_WGT_FEE, newFees + "");

			}

			else
			{
				// Set only for the home jurisdiction with fleet type C and NonUseF Y; it blocks
				// the weight and custom-harvester fees but not the CMV fee, which is computed
				// outside that guard.
				bool isNonUse = false;

				// The value is a percentage from 0 to 100. It is replaced by the rounded value
				// only inside the two weight-fee paths further down, so the CMV and commercial
				// vehicle fees use the rounded value only when one of those paths ran, and the raw
				// value otherwise.
				double mileagePercentage = jurisdiction.getPercentTravelNew();

				// Dalvaro-based CMV carriers pay the full fee regardless of the reported travel
				// percentage.
				if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
				{

					mileagePercentage = 100;

				}

				// Stays empty for a foreign jurisdiction, so it is not M or L there: getFeeType
				// returns CF and the 2014 check does not match.
				string registrationType = "";

				// String == in C# compares values, so this is a case-sensitive match of the two
				// jurisdiction codes.
				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
				{
					registrationType = vehicle.getChargeReplateVehiclePermitFlag();

					if (StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "C") && StringUtils.equalsIgnoreCase(vehicle.NonUseF, "Y"))
						isNonUse = true;
				}

				bool proceedFees = true;
				// For 2014 fee dates, M or L registrations without a new Dalvaro title get no
				// weight fee. The CMV or commercial vehicle fee further down is still computed,
				// because it is outside this check.
				if (vehicle.getFeeComputationDateAsDate().Year == 2014 && 
					(StringUtils.equalsIgnoreCaseOr(registrationType, new string[] { "M", "L" }) && !StringUtils.equalsIgnoreCase(vehicle.NewDalvaroTitleReq, "Y"))
					)
				{
					// With no weight fee, newFees stays 0 for the home jurisdiction unless the
					// foreign branch adds to it.
					proceedFees = false;
				}

				if (proceedFees && !isNonUse)
				{
					
					// Any value other than exactly "Y", including null, takes the ordinary
					// weight-fee path.
					if (fleet.CustomHarvester != "Y")
					{

						// Home-jurisdiction PS vehicles of at most 12000 gross weight get a
						// month-prorated rate with no travel share. All other vehicles get the
						// full rate scaled by travel percentage.
						if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)

						{
							response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, registrationType) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
							double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, registrationType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
							response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
							logger.Debug("feeRate = " + feeRate + debugText);

							int feeCmpDateMonth = vehicle.getFeeComputationDateAsDate().Month;
							int monthFlag = vehicle.getMonths();

							// Proration applies only when the fee computation month is April or
							// later and the supplement is not a renewal. For example, a rate of
							// 120 with 6 months gives 120/12*6 = 60.
							if (feeCmpDateMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL))
							{

								response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate + "") + "/12 * " + monthFlag);
								// Both operands are converted to double, so the division by 12
								// keeps its fraction instead of truncating.
								newFees = Convert.ToDouble(feeRate) / 12 * Convert.ToDouble(monthFlag);

							}

							else
							{

								response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "");
								newFees = feeRate;
							}

							response.set(HandCalcKeys.NEW_WGT_FEE, newFees + "");
						}

						else

						{
							response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, registrationType) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
							double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, registrationType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
							response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
							logger.Debug("feeRate = " + feeRate + debugText);

							response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
							// The raw percentage is recorded first, so the display shows the
							// reported travel while the formula uses the rounded value.
							mileagePercentage = roundPercentageTravel(mileagePercentage);

							logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

							response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
							// For example, a rate of 200 with a rounded travel of 40 gives
							// 200*40/100 = 80.
							newFees = ((feeRate) * mileagePercentage) / 100;
							response.set(HandCalcKeys.NEW_WGT_FEE, newFees + "");

						}

					}

					else
					{
						// Custom-harvester fees are computed only for the home jurisdiction; a
						// custom harvester in a foreign jurisdiction gets no weight fee from this
						// block.
						if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
						{
							response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
							double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
							response.set(HandCalcKeys.CH_FEE_RATE, feeRate.ToString());
							logger.Debug("feeRate = " + feeRate + debugText);

							response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
							mileagePercentage = roundPercentageTravel(mileagePercentage);
							logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

							response.set(HandCalcKeys.CH_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
							// Stored as CH_REG_FEE only; newFees is left unchanged by this path.
							double cchComputed = ((feeRate) * mileagePercentage) / 100;
							response.set(HandCalcKeys.CH_REG_FEE, cchComputed + "");
							logger.Debug("newFees = " + cchComputed + debugText);
						}
					}

				}

				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
				{
					// The CMV fee is skipped when the exemption flag holds any value other than N
					// or blank, and also for public utility fleets.
					if (fleet.CMVFeeExempt == "N" || StringUtils.isBlank(fleet.CMVFeeExempt))
					{

							if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET)) {
						// For weights up to 12000, years in service are bucketed to 0, 3 or 6,
						// with years taken as registration year minus model year. For example,
						// 2020 - 2015 = 5 gives 3, and 2020 - 2012 = 8 gives 6. Heavier vehicles
						// keep 0.
						int vehicleYearsInService = 0;

						if (maximumRegisteredWeight <= 12000)
						{
							vehicleYearsInService = query.getRegYear() - vehicle.getModelYear();
							if (vehicleYearsInService <= 3)
							{
								vehicleYearsInService = 0;
							}

							else
							{
								if (vehicleYearsInService <= 6)
								{
									vehicleYearsInService = 3;
								}
								else if (vehicleYearsInService > 6)
								{
									vehicleYearsInService = 6;
								}
							}

						}

						// This key is written under the same NEW_FEE_RATE_KEY as the weight-fee
						// rate key above, but uses the CV fee type and the bucketed years.
						response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + vehicleYearsInService + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

						double cmvFeeRate = 0;

						cmvFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, vehicleYearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.CMV_FEE_RATE, cmvFeeRate.ToString());
						logger.Debug("CMV Fee Rate = " + cmvFeeRate + debugText);

						response.set(HandCalcKeys.CMV_FEE_COMPUTE, cmvFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");

						// When the earlier override set mileagePercentage to 100, this is the full
						// CMV rate.
						double cmvFeesComputed = ((cmvFeeRate) * mileagePercentage) / 100;

						logger.Debug("CMV Fees = " + cmvFeeRate + debugText);



						// The discount applies only to fleet type C CMV carriers flagged
						// IsDiscountedCMV. DiscountedCMVPerc is the share kept, not the share
						// removed: 300 with 80 gives 300*80/100 = 240.
						if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
						{
							if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
							{

								response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, fleet.IsDiscountedCMV + "");
								response.set(HandCalcKeys.NEW_CMV_DISC_PERC, (fleet.DiscountedCMVPerc + "") + "");
								response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, (cmvFeesComputed + "") + "*" + (fleet.DiscountedCMVPerc + "") + "/100");

								cmvFeesComputed = (cmvFeesComputed * fleet.DiscountedCMVPerc) / 100;

								logger.Debug("CMV Fees after Discount as = " + cmvFeeRate + debugText);
							}

						}

						// The CMV fee is reported separately and is not added to newFees.
						response.set(HandCalcKeys.CMV_REG_FEE, (cmvFeesComputed + "") + "");

					}
					}

				}

				else
				{
					// In a foreign jurisdiction, a commercial vehicle fee (VF) is charged with the
					// same 0/3/6 bucketing. Here the years come from getYearsInService with the
					// model year and the fleet effective date, not the registration year.
					int vehicleYearsInService = 0;

					if (maximumRegisteredWeight <= 12000)
					{
						vehicleYearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());

						if (vehicleYearsInService <= 3)
						{
							vehicleYearsInService = 0;
						}

						else
						{
							if (vehicleYearsInService <= 6)
							{
								vehicleYearsInService = 3;
							}
							else if (vehicleYearsInService > 6)
							{
								vehicleYearsInService = 6;
							}
						}

					}

					response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + vehicleYearsInService + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

					double vehFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, vehicleYearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

					response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, vehFeeRate.ToString());
					logger.Debug("vehfeeRate = " + vehFeeRate + debugText);

					// mileagePercentage here is the value left by the weight-fee branch above,
					// rounded if that branch ran.
					response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE, vehFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");

					double newFeesOthState = ((vehFeeRate) * mileagePercentage) / 100;

					if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
						{
						if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
						{
							response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "", fleet.IsDiscountedCMV);
							response.set(HandCalcKeys.NEW_CMV_DISC_PERC, "", fleet.DiscountedCMVPerc + "");
							response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, (newFeesOthState + "") + "*" + (fleet.DiscountedCMVPerc + "") + "/100");
							// Same kept-share rule as the home CMV discount: the fee is multiplied
							// by DiscountedCMVPerc/100.
							newFeesOthState = (newFeesOthState * fleet.DiscountedCMVPerc) / 100;
							logger.Debug("CMV Fees after Discount as = " + newFeesOthState + debugText);
						}
					}

					response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, (newFeesOthState + "") + "");

					// For example, a weight share of 80 plus a commercial vehicle share of 50
					// gives newFees = 130.
					newFees = newFees + newFeesOthState;
				}
			}

			// This is the unrounded total; no rounding is done in this method.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

			logger.Debug("newFees = " + newFees + debugText);

			logger.Debug("VehicleFeeResponse = " + response + debugText);

			logger.Debug("EXIT" + debugText);

		}



	/// <summary>
	/// Returns nothing; it writes CREDIT_FEE_BEFORE_ROUND as oldFees. For non-rental fleets,
	/// oldFees = regFee + regCMVfee, where regCMVfee is set only for a foreign jurisdiction; the
	/// home CMV credit is written under CMV_REG_CREDIT_FEE only.
	/// </summary>
	public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			string debugText = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugText);
			logger.Debug("Query = " + query + debugText);
			logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
			logger.Debug("WeightGroup = " + weightGroup + debugText);
			logger.Debug("VehicleBase = " + vehicle + debugText);

			int remainingMonth = 0;

			if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
			{
				// Counts the months from the fee computation date to the fleet expiry. For
				// example, expiry month 3 of 2021 and a fee date in November 2020 give (2021*12+3)
				// - (2020*12+11) = 4. A fee date at or past expiry gives 0 or less, and then no
				// credit is computed below.
				remainingMonth = ((fleet.getFleetExpiryYear() * 12) + fleet.getFleetExpiryMonth()) - ((vehicle.getFeeComputationDateAsDate().Year * 12) + vehicle.getFeeComputationDateAsDate().Month);
				// Dalvaro-based fleets are credited for at most 9 months.
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && remainingMonth > 9)
				{
					remainingMonth = 9;
				}
			}

			else
			{
				// Service types other than vehicle deletion use the vehicle's month count without
				// the 9-month limit.
				remainingMonth = vehicle.getMonths();
			}

			int registeredGrossWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			double oldFees = 0;

			bool isRentalFleetInDalvaro = false;

			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
			{

				isRentalFleetInDalvaro = true;

			}

			// The rental credit is the flat rate looked up with vehicle.getMonths(), and it does
			// not depend on remainingMonth.
			if (isRentalFleetInDalvaro)
			{

				response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + registeredGrossWt + vehicle.getMonths() + true);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), registeredGrossWt, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_FEE_RATE, feeRate.ToString());
				logger.Debug("feeRate = " + feeRate + debugText);
				oldFees = feeRate;
				response.set(HandCalcKeys.OLD_WGT_FEE, oldFees + "");
			}

			else

			{
				String registrationType = "";

				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
				{
					registrationType = vehicle.getChargeReplateVehiclePermitFlag();
				}

				// When fetchWeightRelatedFees is false, the whole credit block is skipped, CMV
				// part included, so a home-jurisdiction M deletion gets 0. When validCredit is
				// false, only the registration fee credit is withheld.
				bool fetchWeightRelatedFees = true;
				bool validCredit = true;
				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr(vehicle.getChargeReplateVehiclePermitFlag(), "M") && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
				{
					fetchWeightRelatedFees = false;
				}
				else if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(registrationType, "M", "L") )
				{
					// For 2014 M or L registrations, the stored data of the vehicle at the time it
					// was added is fetched. The credit is denied when KS_TITLE_IND is present and
					// not "Y"; a null value keeps the credit.
					ServiceLocatorInterface serviceLocator = ServiceLocator.getInstance();
					FeeDriver feeDriver = serviceLocator.getFeeDriver();


					var attrcValues = feeDriver.getVehInfoWhenAdded(query, vehicle.getVehicleId());
					if (attrcValues["KS_TITLE_IND"] != null && (string)attrcValues["KS_TITLE_IND"] != "Y")
					{
						validCredit = false;
					}
				}

					double regFee = 0;
				// Both credits require at least one remaining month.
				if (remainingMonth > 0 && fetchWeightRelatedFees)
				{

					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, registeredGrossWt.ToString());
					logger.Debug("maximumRegisteredWeight = " + registeredGrossWt + debugText);

					// The old travel percentage is recorded raw and then rounded, and the rounded
					// value feeds every credit formula below.
					double mileagePercentage = jurisdiction.getPercentTravelOld();

					response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");

					mileagePercentage = roundPercentageTravel(mileagePercentage);

					logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
					if (validCredit)
					{
						// Unlike the new-fee path, the month argument here is remainingMonth, so
						// the rate lookup reflects only the months being credited.
						response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, registrationType) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + registeredGrossWt + remainingMonth + true);

						double regFeesRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, registrationType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), registeredGrossWt, remainingMonth, true);

						response.set(HandCalcKeys.OLD_REG_FEE_RATE, regFeesRate + "");
						logger.Debug("regfeeRate = " + regFeesRate + debugText);

						response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, regFeesRate + "*(" + mileagePercentage + "/" + 100 + ")");
						regFee = ((regFeesRate) * mileagePercentage) / 100;

						response.set(HandCalcKeys.OLD_REG_FEE, regFee + "");
					}
					double regCMVfee = 0;

					// Element 0 must be above 0 for a CMV credit, and element 1, when above 0, is
					// the discount percentage applied to it.
					List<double> getPreviousMonthInformation = null;

					if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))

					{


						ServiceLocatorInterface serviceLocator = ServiceLocator.getInstance();
						FeeDriver feeDriver = serviceLocator.getFeeDriver();

						// A fleet transfer looks up earlier fees by the fleet's expiry year,
						// expiry month and supplement number; other supplements use the query's
						// registration year, month and supplement number. In both cases the
						// VIN-correction lookup is tried when the first result is empty or its
						// first element is not above 0.
						if (query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER))
						{
							getPreviousMonthInformation = feeDriver.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());

							if (!(getPreviousMonthInformation.Count > 0 && getPreviousMonthInformation[0] > 0))
							{
								getPreviousMonthInformation = feeDriver.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
							}

						}

						else
						{
							getPreviousMonthInformation = feeDriver.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());

							if (!(getPreviousMonthInformation.Count > 0 && getPreviousMonthInformation[0] > 0))
							{
								getPreviousMonthInformation = feeDriver.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
							}

						}


						// Element 0 only decides whether a credit is given. The amount is
						// recomputed from the current CV rate with remainingMonth and the travel
						// share.
						if (getPreviousMonthInformation.Count > 0 && getPreviousMonthInformation[0] > 0)
						{
							int vehicleYearsInService = 0;

							if (registeredGrossWt <= 12000)
							{
								vehicleYearsInService = query.getRegYear() - vehicle.getModelYear();
								if (vehicleYearsInService <= 3)
								{
									vehicleYearsInService = 0;
								}

								else
								{
									if (vehicleYearsInService <= 6)
									{
										vehicleYearsInService = 3;
									}
									else if (vehicleYearsInService > 6)
									{
										vehicleYearsInService = 6;
									}
								}

							}

							response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + vehicleYearsInService + vehicle.getFeeComputationDate() + registeredGrossWt + remainingMonth + true);

							double cmvFeeRate = 0;

							cmvFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, vehicleYearsInService, vehicle.getFeeComputationDate(), registeredGrossWt, remainingMonth, true);

							response.set(HandCalcKeys.CMV_FEE_RATE, cmvFeeRate.ToString());
							logger.Debug("CMV Fee Rate = " + cmvFeeRate + debugText);

							response.set(HandCalcKeys.CMV_CRD_COMPUTE, cmvFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");

							double cmvFeesComputed = ((cmvFeeRate) * mileagePercentage) / 100;

							// The earlier discount is applied as a kept share, for example
							// 300*80/100 = 240.
							if (getPreviousMonthInformation[1] > 0)
							{
								response.set(HandCalcKeys.OLD_CMV_DISC_PERC, (getPreviousMonthInformation[1] + "") + "");

								response.set(HandCalcKeys.OLD_CMV_FEE_AFTER_DISCOUNT, (cmvFeesComputed + "") + "*" + (getPreviousMonthInformation[1] + "") + "/100");

								cmvFeesComputed = (cmvFeesComputed * getPreviousMonthInformation[1]) / 100;
							}

							// The home CMV credit is reported under its own key and is not added
							// to oldFees.
							response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, cmvFeesComputed + "");

						}

					}

					else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())

					{
						// Reached only for a foreign jurisdiction; home public utility fleets get
						// neither CMV nor commercial vehicle credit. Years in service use
						// getYearsInService with the fleet effective date, as in getNewFees.
						int vehicleYearsInService = 0;

						if (registeredGrossWt <= 12000)
						{
							vehicleYearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
							if (vehicleYearsInService <= 3)
							{
								vehicleYearsInService = 0;
							}

							else
							{
								if (vehicleYearsInService <= 6)
								{
									vehicleYearsInService = 3;
								}
								else if (vehicleYearsInService > 6)
								{
									vehicleYearsInService = 6;
								}
							}

						}

						response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + vehicleYearsInService + vehicle.getFeeComputationDate() + registeredGrossWt + remainingMonth + true);

						double vehFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, vehicleYearsInService, vehicle.getFeeComputationDate(), registeredGrossWt, remainingMonth, true);

						response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, vehFeeRate.ToString());
						logger.Debug("vehfeeRate = " + vehFeeRate + debugText);

						response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, vehFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");

						// Only this foreign commercial vehicle credit sets regCMVfee.
						regCMVfee = ((vehFeeRate) * mileagePercentage) / 100;

						response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, regCMVfee + "");
					}

					// For example, a regFee of 80 plus a regCMVfee of 50 gives 130. The sum is 0
					// when validCredit is false and the jurisdiction is home.
					oldFees = regFee + regCMVfee;
				}

			}

			// Stays 0 when remainingMonth is not positive or the vehicle is a home M deletion.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");

			logger.Debug("newFees = " + oldFees + debugText);

			logger.Debug("VehicleFeeResponse = " + response + debugText);

			logger.Debug("EXIT" + debugText);

		}



		/// <summary>
		/// Returns LF for M or L registration types and CF for anything else, including the empty
		/// type used for foreign jurisdictions; both fee methods pass their registrationType here.
		/// </summary>
		protected string getFeeType(VehicleBase vehicle, String registrationType)
		{

			if (StringUtils.equalsIgnoreCaseOr(registrationType, new string[] { "M", "L" }))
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
