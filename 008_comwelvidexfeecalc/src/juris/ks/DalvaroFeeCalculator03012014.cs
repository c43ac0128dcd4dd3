/*
 * Computes Dalvaro-specific new registration fees and fee credits for one vehicle in one
 * jurisdiction, overriding the two calculation methods of the 01012014 calculator. Both methods
 * look up rates through the inherited getFeeRate. For each step they write the rate key, the rate,
 * a readable formula and the result into the VehicleFeeResponse under HandCalcKeys entries, and
 * they finish with a total before rounding. In the base jurisdiction the weight fee uses the CF or
 * LF fee type chosen by getFeeType, and a CV amount may be reported beside the total; other
 * jurisdictions add a VF amount to the total instead. getNewFees also prorates light PS vehicles
 * and handles custom harvester fleets, while getCreditFees counts months up to the fleet expiry
 * when a vehicle is deleted.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.ks
{
	/// <summary>
	/// Dalvaro rules that replace the new fee and credit calculations of the 01012014 calculator.
	/// </summary>
	public class DalvaroFeeCalculator03012014:DalvaroFeeCalculator01012014
	{
		/// <summary>
		/// The logger is obtained with the 01012014 calculator's type, so entries from this class
		/// are logged under that type's name.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator01012014));

		/// <summary>
		/// Computes the new registration fee for one vehicle in one jurisdiction and records every
		/// intermediate step in response. The result is not returned; the total ends up in
		/// NEW_FEE_BEFORE_ROUND.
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

			// Maximum registered weight for the vehicle's weight group in this jurisdiction. It
			// feeds every rate lookup below and the 12000 cutoff for the age bucket.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString ());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString () + debugKey);

			double newFees = 0.0;

			double percentageTravel = jurisdiction.getPercentTravelNew();
			if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
			{
				// A Dalvaro-based CMV carrier pays the full rate in every jurisdiction this runs
				// for, whatever share of distance was reported for it.
				percentageTravel = 100.0;
			}

			// Set only in the base jurisdiction when the replate/permit flag is M or L in any
			// case; getFeeType then returns LF instead of CF.
			bool is6000MlgOrLocalReg = false;

			if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr (vehicle.getChargeReplateVehiclePermitFlag(), "M", "L"))
			{
				is6000MlgOrLocalReg = true;
			}

			if (fleet.CustomHarvester != "Y")
			{
				// Base-jurisdiction PS vehicles with a gross weight of 12000 or less are prorated
				// by months rather than scaled by travel percentage. This test uses the vehicle's
				// gross weight, not the maximum registered weight.
				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
				{
					// The recorded key concatenates the same arguments passed to getFeeRate on the
					// next line, in the same order, so the two must be changed together.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,is6000MlgOrLocalReg) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString () + vehicle.getMonths().ToString () + true.ToString());
					double newFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, is6000MlgOrLocalReg), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, newFeeRate.ToString ());
					logger.Debug("feeRate = " + newFeeRate.ToString () + debugKey);

					int unitMonth = vehicle.getFeeComputationDateAsDate().Month;
					int numberOfMonths = vehicle.getMonths();

					// Outside renewals, a fee date after March prorates the annual rate: a rate of
					// 120 with 9 months gives 120/12*9 = 90. Renewals and dates from January to
					// March pay the full rate.
					if (unitMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(),SupplementServiceTypes.RENEWAL))
					{
						response.set(HandCalcKeys.NEW_FEE_COMPUTE,newFeeRate.ToString () + "/12 * " + numberOfMonths.ToString () );
						newFees = Convert.ToDouble(newFeeRate) / 12 * Convert.ToDouble(numberOfMonths);
					}
					else
					{
						response.set(HandCalcKeys.NEW_FEE_COMPUTE, newFeeRate.ToString () ?? "");
						newFees = newFeeRate;
					}
					response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString () ?? "");
				}
				else
				{

					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, is6000MlgOrLocalReg) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					double newFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, is6000MlgOrLocalReg), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, newFeeRate.ToString () );
					logger.Debug("feeRate = " + newFeeRate.ToString () + debugKey);
					// The raw percentage is stored before rounding, so the response shows it
					// alongside the rounded value used in the formula. For example, a rate of 500
					// at 40 percent gives 200.
					response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString () ?? "");
					percentageTravel = roundPercentageTravel(percentageTravel);
					logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString ());
					response.set(HandCalcKeys.NEW_FEE_COMPUTE,  newFeeRate.ToString () + "*(" + percentageTravel.ToString () + "/" + 100.ToString () + ")");
					newFees = newFeeRate * percentageTravel / 100;
					response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString () ?? "");
				}
			}
			else
			{
				// Harvester fleets get a CH fee only in the base jurisdiction. It is stored under
				// CH_REG_FEE and newFees stays 0, so only a VF fee below can add to the total.
				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
				{
					//When Harvester is supported new fee computation is not done. The FEE Rate is CH, hence cannot compute with CF, LF, CV, CM, PS Rates.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA,0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.CH_FEE_RATE, feeRate.ToString () );
					logger.Debug("feeRate = " + feeRate.ToString () + debugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString () ?? "");
					percentageTravel = roundPercentageTravel(percentageTravel);
					logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString ());
					response.set(HandCalcKeys.CH_FEE_COMPUTE, feeRate.ToString () + "*(" + percentageTravel.ToString () + "/" + 100.ToString () + ")");
					double newFees2 = feeRate * percentageTravel / 100;
					response.set(HandCalcKeys.CH_REG_FEE, newFees2.ToString () );
					logger.Debug("newFees = " + newFees2.ToString () + debugKey);
				}
			}
			// Here the base and other jurisdictions split: the base gets a CV fee that is reported
			// but never added to newFees, while others get a VF fee that is added.
			if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
			{
				// A blank value or N means not exempt; any other value skips the CV fee entirely.
				if (fleet.CMVFeeExempt == "N" || StringUtils.isBlank(fleet.CMVFeeExempt))
				{
					if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(),CarrierTypes.PUBLIC_UTILITY_FLEET))
					{
						int extraYears = 0;
						//If the vehicle weight is > 12,000, 0 extra Years are charged.
						if (maximumRegisteredWeight <= 12000)
						{
							// Vehicle age is bucketed for the CV rate lookup: 3 or less (including
							// negative) gives 0, 4 to 6 gives 3, over 6 gives 6. An age of 5, for
							// example, gives 3.
							extraYears = query.getRegYear() - vehicle.getModelYear();
							if (extraYears <= 3)
							{
								extraYears = 0;
							}
							else if (extraYears <= 6)
							{
								extraYears = 3;
							}
							else if (extraYears > 6)
							{
								extraYears = 6;
							}
						}
						// This overwrites the NEW_FEE_RATE_KEY written for the weight fee, so the
						// response keeps the CV key whenever a CV fee is computed.
						response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + extraYears.ToString () + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString () + vehicle.getMonths().ToString () + true.ToString());

						double cmvfeeRate = 0;

						cmvfeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, extraYears, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.CMV_FEE_RATE, cmvfeeRate.ToString () );
						logger.Debug("CMV Fee Rate = " + cmvfeeRate.ToString () + debugKey);
						// percentageTravel is rounded here only if a weight-fee or harvester
						// branch above rounded it; after the light PS branch it is still the raw
						// value.
						response.set(HandCalcKeys.CMV_FEE_COMPUTE, cmvfeeRate.ToString () + "*(" + percentageTravel.ToString () + "/" + 100.ToString () + ")");          

						double cmvfees = cmvfeeRate * percentageTravel / 100;
						logger.Debug("CMV Fees = " + cmvfeeRate.ToString () + debugKey);
						// The discount applies only to fleets with CMVFleetType C and carrier type
						// CMV that are marked as discounted. It keeps DiscountedCMVPerc percent of
						// the fee, so 200 at 80 becomes 160.
						if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
						{
							if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
							{
								response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, fleet.IsDiscountedCMV ?? "");
								response.set(HandCalcKeys.NEW_CMV_DISC_PERC, fleet.DiscountedCMVPerc.ToString () ?? "");
								response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, cmvfees.ToString () + "*" + fleet.DiscountedCMVPerc.ToString () + "/100");
								cmvfees = (cmvfees * fleet.DiscountedCMVPerc) / 100;
								logger.Debug("CMV Fees after Discount as = " + cmvfeeRate.ToString () + debugKey);
							}
						}
						response.set(HandCalcKeys.CMV_REG_FEE, cmvfees.ToString () ?? "");
					}
				}
			}
			else
			{
				// Non-base jurisdictions pay a VF fee at the travel percentage, discounted under
				// the same rule as the CV fee.
				response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY , jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

				double vfeeRate = 0;

				vfeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, vfeeRate.ToString () );
				logger.Debug("vehfeeRate = " + vfeeRate.ToString () + debugKey);
				response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE , vfeeRate.ToString () + "*(" + percentageTravel.ToString () + "/" + 100.ToString () + ")");

				double vehicleFees = vfeeRate * percentageTravel / 100;
				if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
				{
					if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
					{
						response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "", fleet.IsDiscountedCMV);
						response.set(HandCalcKeys.NEW_CMV_DISC_PERC , "", fleet.DiscountedCMVPerc.ToString () ?? "");
						response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT,vehicleFees.ToString () + "*" + fleet.DiscountedCMVPerc.ToString () + "/100");
						vehicleFees = (vehicleFees * fleet.DiscountedCMVPerc) / 100;  
						logger.Debug("CMV Fees after Discount as = " + vehicleFees.ToString () + debugKey);
					}
				}
				response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, vehicleFees.ToString () );
				// The VF fee is the only amount added to the weight fee in newFees.
				newFees = newFees + vehicleFees;
			}
			// Total before rounding: the weight fee plus, outside the base jurisdiction, the VF
			// fee. CH and CV amounts are never included.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees).ToString () );
			logger.Debug("newFees = " + newFees.ToString () + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		///*****************************************************
		// * For CMV credit Fees will be Credit Calculation of 
		// * * old fee type(CF or LF) and CV fee credit calculation (as is currently).
		// * *******************************************************/
		//
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,  VehicleFeeResponse response)
		{
			// Computes the credit for the old registration from the CF or LF weight fee and,
			// outside the base jurisdiction, the VF fee, both at the rounded old travel percentage
			// over the remaining months. Unlike getNewFees, it has no 100 percent override,
			// harvester branch, PS proration or CMV discount.
			string debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);

			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			int numberOfMonths = 0;

			if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
			{
				// For a deleted vehicle, the months run from the fee computation date to the fleet
				// expiry, each counted as year*12+month. An expiry in month 3 of the following
				// year and a date in month 10 give 5.
				numberOfMonths = fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth() - ((vehicle.getFeeComputationDateAsDate().Year * 12) + vehicle.getFeeComputationDateAsDate().Month);
			}
			else
			{
				numberOfMonths = vehicle.getMonths() ;
			}
			double newFees = 0.0;
			// Zero or negative months means no credit: no rate is looked up and
			// CREDIT_FEE_BEFORE_ROUND is 0.
			if (numberOfMonths >0)
			{
				bool is6000MlgOrLocalReg = false;

				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr (vehicle.getChargeReplateVehiclePermitFlag(), "M", "L"))
				{
					is6000MlgOrLocalReg = true;
				}

				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString ());
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString () + debugKey);
				// The remaining months, not vehicle.getMonths(), go into both the key and the
				// lookup, so a deleted vehicle is rated over the term left.
				response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,is6000MlgOrLocalReg) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + numberOfMonths.ToString() + true.ToString());

				double regfeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle,is6000MlgOrLocalReg), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, numberOfMonths, true);
				response.set(HandCalcKeys.OLD_REG_FEE_RATE, regfeeRate.ToString () );
				logger.Debug("regfeeRate = " + regfeeRate.ToString () + debugKey);

				// Credits use the old travel percentage; the CV and VF credits below reuse this
				// rounded value.
				double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString () ?? "");
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString ());
                response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, regfeeRate.ToString () + "*(" + percentageTravel.ToString () + "/" + 100.ToString () + ")");

				double regFees = (regfeeRate * percentageTravel / 100);

				response.set(HandCalcKeys.OLD_REG_FEE, regFees.ToString () );

				double vehicleFees = 0;
				// Base jurisdiction fleets other than public utility fleets get a CV credit. Other
				// jurisdictions get a VF credit instead. The CV credit is reported apart and is not
				// part of the total.
				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && !StringUtils.equalsIgnoreCaseOr (fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
				{
					int extraYears = 0;
					//If the vehicle weight is > 12,000, 0 extra Years are charged.
					if (maximumRegisteredWeight <= 12000)
					{
						// Same age bucketing as in getNewFees, applied only at 12000 or less.
						extraYears = query.getRegYear() - vehicle.getModelYear();
						if (extraYears <= 3)
						{
							extraYears = 0;
						}
						else if (extraYears <= 6)
						{
							extraYears = 3;
						}
						else if (extraYears > 6)
						{
							extraYears = 6;
						}
					}
					// The CV credit rate key is written under NEW_FEE_RATE_KEY, the same entry
					// getNewFees uses.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + extraYears.ToString () + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString () + (numberOfMonths).ToString () + true.ToString());

					double cmvfeeRate = 0;

					cmvfeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, extraYears, vehicle.getFeeComputationDate(), maximumRegisteredWeight, numberOfMonths, true);
					response.set(HandCalcKeys.CMV_FEE_RATE, cmvfeeRate.ToString () );
					logger.Debug("CMV Fee Rate = " + cmvfeeRate.ToString () + debugKey);

					response.set(HandCalcKeys.CMV_CRD_COMPUTE, cmvfeeRate.ToString () + "*(" + percentageTravel.ToString () + "/" + 100.ToString () + ")");
					double cmvfees = cmvfeeRate * percentageTravel / 100;
					response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, cmvfees.ToString () ?? "");
				}
				else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())
				{
					response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY ,jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + numberOfMonths.ToString() + true.ToString());

					double vfeeRate = 0;

					vfeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, numberOfMonths, true);
					response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, vfeeRate.ToString () );
					logger.Debug("vehfeeRate = " + vfeeRate.ToString () + debugKey);
					response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, vfeeRate.ToString () + "*(" + percentageTravel.ToString () + "/" + 100.ToString () + ")");

					// Only this VF credit reaches vehicleFees, so it is the only amount added to
					// the weight credit.
					vehicleFees = vfeeRate * percentageTravel / 100;
					response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, vehicleFees.ToString () );
				}

				// In the base jurisdiction vehicleFees stays 0, so the credit is the weight fee
				// alone.
				newFees = regFees + vehicleFees;
			}

			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString ());
			logger.Debug("newFees = " + newFees.ToString () + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Returns LF when the mileage/local flag is set and CF otherwise; the vehicle argument is
		/// not read.
		/// </summary>
		protected string getFeeType(VehicleBase vehicle, bool is6000MlgOrLocalReg)
		{
			if (is6000MlgOrLocalReg)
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
