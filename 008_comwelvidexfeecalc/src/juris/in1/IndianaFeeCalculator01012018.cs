/*
 * Computes two fee totals for one vehicle in one jurisdiction: the new registration fee and the
 * credit for fees already paid. Each total is built from up to five table rates: a base fee, an
 * ownership tax, an improvement fee, an electric fee and a hybrid fee. Each rate comes from the
 * inherited getFeeRate, keyed by vehicle type, carrier, fee date, registered weight and months.
 * The pieces are summed and scaled by the rounded percentage of travel. Every lookup key, rate and
 * formula is written into the response as a string. getCreditFees reads the new improvement,
 * electric and hybrid rates from that response, so getNewFees must run first on the same response
 * object.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.in1
{


	/// <summary>
	/// Overrides the new-fee and credit-fee calculations of IndianaFeeCalculator01012017 and keeps
	/// whatever else that class provides.
	/// </summary>
	public class IndianaFeeCalculator01012018 : IndianaFeeCalculator01012017
	{

		/// <summary>
		/// A single static logger shared by all instances; every debug line ends with the vehicle
		/// and jurisdiction key from debugKey, so one vehicle's trace can be picked out.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(IndianaFeeCalculator01012018));

		/// <summary>
		/// Fills the NEW_* entries of the response and ends by storing the unrounded total in
		/// NEW_FEE_BEFORE_ROUND. Each rate starts at zero, so a fee whose conditions fail adds
		/// nothing to the sum.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			// The key is built once and appended to each log message instead of being rebuilt for
			// every line.
			string debugText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugText);
			logger.Debug("Query = " + query + debugText);
			logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
			logger.Debug("WeightGroup = " + weightGroup + debugText);
			logger.Debug("VehicleBase = " + vehicle + debugText);

			// All five rates default to 0.0. The final formula always adds all five, so a skipped
			// lookup counts as zero and is never left undefined.
			double feeRate = 0.0;
			double taxFeeRate = 0.0;
			double improveFeeRate = 0.0;
			double electricFeeRate = 0.0;
			double hybridFeeRate = 0.0;

			// The registered weight for the vehicle's weight group drives every threshold below:
			// 11000 for the base-fee months and the tax fee, and 26000 for the improvement fee.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
			logger.Debug("maximumRegisteredWeight = " + Convert.ToString(maximumRegisteredWeight) + debugText);

			// The raw travel percentage is stored in the response before rounding. The rounded
			// value is the one used in the fee formula and shown in NEW_FEE_COMPUTE.
			double mileage = jurisdiction.getPercentTravelNew();

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileage);



			mileage = roundPercentageTravel(mileage);


			logger.Debug("After rounding Mileage Percentage = " + mileage);

			//ML_26593: START
			string SupplementType = query.getSupplementType();
			// Set to true when the supplement is an amended vehicle, or a combined supplement
			// whose service type is an amended vehicle, and the old vehicle's registered weight
			// differs from this one's.
			bool greaterWeightWithAmendVehicle = false;

			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int registeredOldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (registeredOldWeight != maximumRegisteredWeight)
				{
					greaterWeightWithAmendVehicle = true;
				}
			}
//ML_26593: END


			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) && CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
			{
					// Private-carrier buses get a base fee only above 11000, looked up with
					// carrier "P" over 12 months. At 11000 or less, feeRate stays 0, and this
					// branch never looks up an ownership tax.
					if (maximumRegisteredWeight > 11000)
					{
					// The key string concatenates the same arguments passed to getFeeRate on the
					// next line, so the response records exactly which table row was used. Keep
					// the two in step whenever an argument changes.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.BS + 0 + "P" + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.BS, 0, "P", CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
					response.set(HandCalcKeys.NEW_FEE_RATE,"" + feeRate);
						logger.Debug("feeRate = " + Convert.ToString(feeRate) + debugText);

					}

			}
			else
			{
				// Wreckers are looked up as type WR with the vehicle's own month count at any
				// weight. Other vehicles use type TT.
				if (vehicle.IsWrecker)
				{
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE,"" + feeRate);
					logger.Debug("feeRate = " + Convert.ToString(feeRate) + debugText);

					// Wreckers pay ownership tax only above 11000. At or below that, the tax stays
					// zero and no tax key or rate is written for the new fee.
					if (maximumRegisteredWeight > 11000)
					{
						response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
						taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE,"" + taxFeeRate);
						logger.Debug("taxFeeRate = " + Convert.ToString(taxFeeRate));

					}
					else
					{
						taxFeeRate = 0.0;
					}
				}
				else
				{
					// At 11000 or less the base fee is always taken for 12 months, whatever the
					// vehicle's month count. Above that, the vehicle's months are used. For
					// example, a 10000 weight with 6 months still looks up 12.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + ((maximumRegisteredWeight <= 11000) ? 12 : vehicle.getMonths()) + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, (maximumRegisteredWeight <= 11000) ? 12 : vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE,"" + feeRate);
					logger.Debug("feeRate = " + Convert.ToString(feeRate) + debugText);

					// Buses reach this branch only when their carrier is not private. They still
					// get the TT base fee but never the ownership tax, even above 11000.
					if (maximumRegisteredWeight > 11000 && !(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
					{
						response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
						taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE,"" + taxFeeRate);
						logger.Debug("taxFeeRate = " + Convert.ToString(taxFeeRate));
					}
					else
					{
						taxFeeRate = 0.0;
					}
				}					
			}

			// This is the same lookup as maximumRegisteredWeight, so the improvement fee uses the
			// same weight as the other fees.
			int Registeredweight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			// The improvement fee applies only at 26000 or less and is always taken for 12 months.
			// Its stored rate is what getCreditFees later reads to decide whether any improvement
			// credit is due.
			if (Registeredweight <= 26000)
			{
				response.set(HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + true);
				improveFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
				response.set(HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE, "" + improveFeeRate);
				logger.Debug("improveFeeRate = " + Convert.ToString(improveFeeRate) + debugText);
			}

			// Electric and hybrid fees are both taken over 12 months at the registered weight.
			// Their stored rates later cap the matching credit amounts in getCreditFees.
			if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
			{
				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + true);
				electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, "" + electricFeeRate );
				logger.Debug("electricFeeRate = " + Convert.ToString(electricFeeRate) + debugText);
			}
			// The hybrid fee applies to the hybrid fuel constant and also to fuel type "I".
			if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE || vehicle.getFuelType() =="I")
			{

				response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + true);
				hybridFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
				response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE , "" + hybridFeeRate);
				logger.Debug("hybridFeeRate = " + Convert.ToString(hybridFeeRate) + debugText);
			}

			// Records the formula with the actual numbers so the result can be checked by hand,
			// e.g. "(100+50+20+0+0)*(80/100)".
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate +  "+" + improveFeeRate + "+" + electricFeeRate + "+" + hybridFeeRate + ")*(" + mileage + "/" + 100 + ")");

			double newFees = 0.0;
			// Sum of the five rates times the rounded percentage over 100. For example, 100+50+20
			// at 80 percent gives 170*80/100 = 136. No rounding of the amount happens here; the
			// result is stored as the before-round value.
			newFees = (feeRate + taxFeeRate + improveFeeRate + electricFeeRate + hybridFeeRate) * mileage / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,"" + newFees);
			logger.Debug("newFees = " + Convert.ToString(newFees) + debugText);

			logger.Debug("VehicleFeeResponse = " + response + debugText);
			logger.Debug("EXIT" + debugText);
		}



//Oldfees

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Computes the credit for the previous registration using the old travel percentage.
			// Nothing runs and no CREDIT_* or OLD_* entry is written unless the vehicle has a
			// positive month count.
			string debugText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugText);
			logger.Debug("Query = " + query + debugText);
			logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
			logger.Debug("WeightGroup = " + weightGroup + debugText);
			logger.Debug("VehicleBase = " + vehicle + debugText);


			// Stays 0.0 and is stored as the credit when the supplement type is not one of those
			// that earn a credit below.
			double oldFee = 0.0;
			// Create three new fees ET entries for In (oldfees logic) START
			if (vehicle.getMonths() > 0)
			{
				// These locals shadow nothing outside the months check, so every rate starts at
				// zero for each call.
				double feeRate = 0.0;
				double taxFeeRate = 0.0;
				double improveFeeRate = 0.0;
				double electricFeeRate = 0.0;
				double hybridFeeRate = 0.0;

				// The registered weight of the vehicle passed in sets the thresholds for the
				// credit lookups, just as in getNewFees.
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				//ML_26593: START
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
				//ML_26593: END
				logger.Debug("maximumRegisteredWeight = " + Convert.ToString(maximumRegisteredWeight) + debugText);

				// The old travel percentage is stored raw, then rounded with the same helper used
				// for the new fee.
				double mileage = jurisdiction.getPercentTravelOld();

				//ML_26593: START
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileage);
                //ML_26593: END
                mileage = roundPercentageTravel(mileage);

				logger.Debug("After rounding Mileage Percentage = " + mileage);
            //ML_26593: START
				string SupplementType = query.getSupplementType();
				bool greaterWeightWithAmendVehicle = false;

				// For amended vehicles this compares the new vehicle's weight with the old
				// vehicle's weight, both taken from the response, rather than the weight of the
				// vehicle argument.
				if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					int regWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int registeredOldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (registeredOldWeight != regWeight)
					{
						greaterWeightWithAmendVehicle = true;
					}
				}
   //ML_26593: END
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) && CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
				{
					// As in getNewFees, a private bus gets a base credit only above 11000. Here
					// CREDIT_FEE_RATE is written either way, as 0 when no lookup runs.
					if (maximumRegisteredWeight > 11000)
					{
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.BS + 0 + "P" + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + true);
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.BS, 0, "P", CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
					}
					//ML_26593: START
					response.set(HandCalcKeys.CREDIT_FEE_RATE,  ""+ feeRate);
                    //ML_26593: END
                    logger.Debug("feeRate = " + Convert.ToString(feeRate) + debugText);


					// Private buses never carry an ownership tax credit, so zero is recorded
					// explicitly for them.
					response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ""+ taxFeeRate);
					logger.Debug("taxFeeRate = " + Convert.ToString(taxFeeRate));
				}
				else
				{
					// The wrecker and TT branches mirror getNewFees. The difference is that they
					// also write a zero tax entry when the weight is 11000 or less, so
					// OLD_OWNERSHIP_TAX_FEE is always present.
					if (vehicle.IsWrecker)
					{
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
						//ML_26593: START
						response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + feeRate);
						//ML_26593: END

						logger.Debug("feeRate = " + Convert.ToString(feeRate) + debugText);

						// The tax credit needs a weight above 11000, the same threshold used for
						// the new tax fee.
						if (maximumRegisteredWeight > 11000)
						{
							response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
							taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
							response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ""+ taxFeeRate);
							logger.Debug("taxFeeRate = " + Convert.ToString(taxFeeRate));
						}
						else
						{
							taxFeeRate = 0.0;
							response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ""+ taxFeeRate);
							logger.Debug("taxFeeRate = " + Convert.ToString(taxFeeRate));
						}
					}
					else
					{
						// The same 12-month rule applies at 11000 or less, so the base credit uses
						// the same month count as the new base fee.
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + ((maximumRegisteredWeight <= 11000) ? 12 : vehicle.getMonths()) + true);
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, (maximumRegisteredWeight <= 11000) ? 12 : vehicle.getMonths(), true);
						response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + feeRate);
						logger.Debug("feeRate = " + Convert.ToString(feeRate) + debugText);

						// Non-private buses get no tax credit, matching the new-fee side.
						if (maximumRegisteredWeight > 11000 && !(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
						{
							response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
							taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
							response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE,"" + taxFeeRate);
							logger.Debug("taxFeeRate = " + Convert.ToString(taxFeeRate));
						}
						else
						{
							taxFeeRate = 0.0;
							response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ""+taxFeeRate);
							logger.Debug("taxFeeRate = " + Convert.ToString(taxFeeRate));
						}
					}
				}
				// Improvement credit is possible only when a positive new improvement rate was
				// stored by getNewFees. If getNewFees has not run on this response, the entry is
				// empty, this stays 0, and the credit is zero.
				double newImproveFeeRate = 0;
            //ML_26593: START
				string newImproveWeireFeeRate = response.get(HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE);
				if (!StringUtils.isEmpty(newImproveWeireFeeRate))
				{
					newImproveFeeRate = Convert.ToDouble(newImproveWeireFeeRate);
				}
				// True for a combined supplement whose business service is a plate transfer. This
				// case qualifies for the improvement and fuel credits alongside the listed
				// supplement types.
				bool plateTransferWeightChange = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

				// Every path out of this block writes OLD_IMPROVEMENT_FEE_RATE, as a looked-up
				// rate or as 0.
				if (newImproveFeeRate > 0)
				{
					//ML_26593: END
					if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.ADD_WITH_TRANSFER) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)) || plateTransferWeightChange) //ML_26593
					{
						// Holds the weight used to pick the improvement credit, not a switch
						// selector.
						int ImproveFeeSwitchCase = 0;
                     //ML_26593: START
						if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
						{
							// For amended vehicles the improvement credit uses the old vehicle's
							// registered weight. That weight is what the old improvement fee was
							// charged on.
							ImproveFeeSwitchCase = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
						}
						else
						{
							ImproveFeeSwitchCase = maximumRegisteredWeight;
						}
						// The same 26000 limit as the new improvement fee. An old weight above it
						// gives zero credit even when the new vehicle pays the fee.
						if (ImproveFeeSwitchCase <= 26000)
						{
							response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + ImproveFeeSwitchCase + 12 + true);
							improveFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), ImproveFeeSwitchCase, 12, true);
							response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE, "" + improveFeeRate);
							logger.Debug("improveFeeRate = " + Convert.ToString(improveFeeRate) + debugText);
						}
						else
						{
							// Above 26000 the credit is zero and improveFeeRate stays 0, so the
							// stored value and the sum agree.
							response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE, "" + 0);
							logger.Debug("taxFeeRate = " + Convert.ToString(improveFeeRate));
						}
						//ML_26593: END

					}
					else
					{
						// Supplement types outside the listed ones get no improvement credit.
						response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE, "" + 0);
						logger.Debug("taxFeeRate = " + Convert.ToString(improveFeeRate));
					}
				}
				else
				{
					// No new improvement fee means no improvement credit.
					response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE, "" + 0);
					logger.Debug("taxFeeRate = " + Convert.ToString(improveFeeRate));
				}
			// Create three new fees ET entries for In (oldfees logic) START

				if (StringUtils.equalsIgnoreCaseOr(SupplementType, new string[] {SupplementServiceTypes.ADD_WITH_TRANSFER,SupplementServiceTypes.AMEND_VEHICLE,SupplementServiceTypes.WEIGHT_CHANGE}) || (plateTransferWeightChange) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) //ML_26593
				{
					// Takes the new electric rate, then the new hybrid rate if one is stored. A
					// non-empty hybrid entry replaces the electric value, so the hybrid rate
					// becomes the cap when both exist.
					double newFeeRate = 0;
					string ewfefee = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
					if (!StringUtils.isEmpty(ewfefee))
					{
						newFeeRate = Convert.ToDouble(ewfefee);
					}
					// An empty hybrid entry leaves the electric value in place.
					string hwfefee = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);
					if (!StringUtils.isEmpty(hwfefee))
					{
						newFeeRate = Convert.ToDouble(hwfefee);
					}
					// With no positive new fuel rate, no old fuel entries are written and both
					// fuel credits stay zero.
					if (newFeeRate > 0)
					{
					if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
					{
						response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + true);
						electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
							// The credit is capped at the new fee. For example, an old electric
							// rate of 150 against a new one of 100 yields a credit of 100.
							if(electricFeeRate > newFeeRate)
							{
								electricFeeRate = newFeeRate;
							}
						response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + electricFeeRate);
						response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + 0);
						logger.Debug("electricFeeRate = " + Convert.ToString(electricFeeRate) + debugText);
					}
					// Each fuel branch zeroes the other fuel's entry, so only one fuel credit is
					// ever non-zero in the response.
					if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE || vehicle.getFuelType() =="I")
					{

						response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + true);
						hybridFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
							// The same cap applies to the hybrid credit against the new rate read
							// above.
							if(hybridFeeRate > newFeeRate)
							{
								hybridFeeRate = newFeeRate;
							}
						response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE , "" + hybridFeeRate);
						response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + 0);
						logger.Debug("hybridFeeRate = " + Convert.ToString(hybridFeeRate) + debugText);
					}
					// Vehicles of any other fuel type get explicit zero fuel credits.
					if(!StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),FuelTypes.HYBRID_ELECTRIC_GASOLINE,FuelTypes.ELECTRIC, "I"))
					{
						response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + 0);
						response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + 0);
						logger.Debug("hybridFeeRate = " + Convert.ToString(hybridFeeRate) + debugText);
					}			
					}
					// The formula string and the sum use the same five locals, so the stored text
					// always matches the computed credit.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + "+" + improveFeeRate + "+" + electricFeeRate + "+" + hybridFeeRate + ")*(" + mileage + "/" + 100 + ")");
					// Same formula as the new fee: the rate total times the rounded old percentage
					// over 100. For example, 100+50 at 50 percent gives 75.
					oldFee = (feeRate + taxFeeRate + improveFeeRate + electricFeeRate + hybridFeeRate) * mileage / 100;
				}
				// Written for every vehicle with positive months, including the 0.0 left when the
				// supplement type earned no credit.
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,""+ oldFee);
				logger.Debug("oldFees = " + Convert.ToString(oldFee) + debugText);

				logger.Debug("VehicleFeeResponse = " + response + debugText);
				logger.Debug("EXIT" + debugText);
			}
			// Create three new fees ET entries for In  (oldfees logic) END
		}
	}

}
