/*
 * Computes the new-registration fee and the credit fee for one vehicle in this jurisdiction, and
 * records every intermediate value in the response under hand-calculation keys. Both methods
 * follow the same path. They read the registered weight from the weight group and round the
 * percentage of travel. One of three branches then picks the fee type and vehicle type for the
 * rate lookups, and the result is (feeRate + taxFeeRate) * percent / 100. The credit path does
 * this only when the vehicle has a positive month count; otherwise its result is zero.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
namespace com.welvidex.feecalc.juris.in1
{
	/// <summary>
	/// Replaces both fee computations of IndianaFeeCalculator11012015 and uses its inherited
	/// helpers for rate lookup, fee and vehicle type choice, rounding and the debug key.
	/// </summary>
	public class IndianaFeeCalculator01012016 : IndianaFeeCalculator11012015
	{
		/// <summary>
		/// Shared by all instances; every message ends with the vehicle and jurisdiction key so
		/// lines from concurrent vehicles can be told apart.
		/// </summary>
		private static readonly com.welvidex.feecalc.util.ILog logger = LogFactory.GetLogger(typeof(IndianaFeeCalculator01012016));

		/// <summary>
		/// Writes the new-fee results into the response rather than returning them. The branches
		/// differ only in which fee and vehicle types reach getFeeRate and in whether a tax rate is
		/// looked up at all.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Built once so every debug line of this call carries the same suffix.
			string key = this.debugKey(vehicle, jurisdiction);
			IndianaFeeCalculator01012016.logger.Debug("ENTRY" + key);
			IndianaFeeCalculator01012016.logger.Debug("Query = " + ((query != null) ? query.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("FleetBase = " + ((fleet != null) ? fleet.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("Jurisdiction = " + ((jurisdiction != null) ? jurisdiction.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("WeightGroup = " + ((weightGroup != null) ? weightGroup.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("VehicleBase = " + ((vehicle != null) ? vehicle.ToString() : null) + key);
			// Both rates start at zero, and taxFeeRate stays zero in the branches that skip the
			// tax lookup, so the final formula still works unchanged.
			double feeRate = (double)0f;
			double taxFeeRate = (double)0f;
			// The weight group, vehicle and jurisdiction must be non-null from here on, since they
			// are dereferenced without checks despite the null-guarded logging above.
			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			IndianaFeeCalculator01012016.logger.Debug("maximumRegisteredWeight = " + weight.ToString() + key);
			double percentTravelNew = jurisdiction.getPercentTravelNew();
			// The unrounded percentage goes into the response; only the rounded value below is
			// used in the fee formula.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew.ToString() ?? "");
			percentTravelNew = this.roundPercentageTravel(percentTravelNew);
			IndianaFeeCalculator01012016.logger.Debug("After rounding Mileage Percentage = " + percentTravelNew.ToString());
			// First branch: only a fee rate is looked up. No ownership tax key or value is
			// written, so the tax part of the formula is zero.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// The key is the lookup arguments concatenated in the same order as the getFeeRate
				// call below, with no separators. It must be kept in step with that call if the
				// arguments change.
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, string.Concat(new string[]
				{
					jurisdiction.getJurisdiction(),
					this.getFeeType(vehicle, false),
					this.getVehicleType(vehicle),
					0.ToString(),
					CarrierTypes.ALL,
					CommadityClasses.A,
					0.ToString(),
					vehicle.getFeeComputationDate(),
					weight.ToString(),
					vehicle.getMonths().ToString(),
					true.ToString()
				}));
				feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");
				IndianaFeeCalculator01012016.logger.Debug("feeRate = " + feeRate.ToString() + key);
			}
			else if (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && (StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, new string[]
			{
				TnRVehicleTypes.TOW
			}) || (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, new string[]
			{
				"W"
			}))))
			{
				// Second branch: the query's base jurisdiction is NEW_YORK and the body style
				// matches TOW, ignoring case, or the special-use field is "W". The vehicle's own
				// fee type and vehicle type are replaced by FeeTypes.TF and VehicleTypes.WR.
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, string.Concat(new string[]
				{
					jurisdiction.getJurisdiction(),
					FeeTypes.TF,
					VehicleTypes.WR,
					0.ToString(),
					CarrierTypes.ALL,
					CommadityClasses.A,
					0.ToString(),
					vehicle.getFeeComputationDate(),
					weight.ToString(),
					vehicle.getMonths().ToString(),
					true.ToString()
				}));
				feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");
				IndianaFeeCalculator01012016.logger.Debug("feeRate = " + feeRate.ToString() + key);
				// The tax lookup in this branch keeps VehicleTypes.WR but switches the fee type to
				// FeeTypes.CF.
				response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, string.Concat(new string[]
				{
					jurisdiction.getJurisdiction(),
					FeeTypes.CF,
					VehicleTypes.WR,
					0.ToString(),
					CarrierTypes.ALL,
					CommadityClasses.A,
					0.ToString(),
					vehicle.getFeeComputationDate(),
					weight.ToString(),
					vehicle.getMonths().ToString(),
					true.ToString()
				}));
				taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");
				IndianaFeeCalculator01012016.logger.Debug("taxFeeRate = " + taxFeeRate.ToString());
			}
			else
			{
				// Default branch: the fee type and vehicle type come from the vehicle, with false
				// selecting the non-tax fee type.
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, string.Concat(new string[]
				{
					jurisdiction.getJurisdiction(),
					this.getFeeType(vehicle, false),
					this.getVehicleType(vehicle),
					0.ToString(),
					CarrierTypes.ALL,
					CommadityClasses.A,
					0.ToString(),
					vehicle.getFeeComputationDate(),
					weight.ToString(),
					vehicle.getMonths().ToString(),
					true.ToString()
				}));
				feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");
				IndianaFeeCalculator01012016.logger.Debug("feeRate = " + feeRate.ToString() + key);
				// A light truck at or below 11000 pays no ownership tax. Here no tax key or tax
				// value is written to the response, unlike the matching case in getCreditFees,
				// which records the zero.
				if (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()) && weight <= 11000)
				{
					taxFeeRate = 0.0;
				}
				else
				{
					// Passing true to getFeeType selects the ownership-tax fee type for the same
					// vehicle type and weight.
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, string.Concat(new string[]
					{
						jurisdiction.getJurisdiction(),
						this.getFeeType(vehicle, true),
						this.getVehicleType(vehicle),
						0.ToString(),
						CarrierTypes.ALL,
						CommadityClasses.A,
						0.ToString(),
						vehicle.getFeeComputationDate(),
						weight.ToString(),
						vehicle.getMonths().ToString(),
						true.ToString()
					}));
					taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");
					IndianaFeeCalculator01012016.logger.Debug("taxFeeRate = " + taxFeeRate.ToString());
				}
			}
			// Human-readable form of the formula computed on the next line, built from the same
			// values so the two agree.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, string.Concat(new string[]
			{
				"(",
				feeRate.ToString(),
				"+",
				taxFeeRate.ToString(),
				")*(",
				percentTravelNew.ToString(),
				"/",
				100.ToString(),
				")"
			}));
			// The percentage is a whole-number percent, hence the division by 100. For example, a
			// fee rate of 200, a tax of 50 and a rounded percentage of 40 give (200 + 50) * 40 /
			// 100 = 100.
			double newFees = (feeRate + taxFeeRate) * percentTravelNew / 100.0;
			// The value is stored unrounded; any rounding of the final amount happens outside this
			// method.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			IndianaFeeCalculator01012016.logger.Debug("newFees = " + newFees.ToString() + key);
			IndianaFeeCalculator01012016.logger.Debug("VehicleFeeResponse = " + ((response != null) ? response.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("EXIT" + key);
		}
		/// <summary>
		/// Mirrors getNewFees but uses the old travel percentage and the credit and old-ownership
		/// response keys. The computation is skipped entirely for a vehicle with no months.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string key = this.debugKey(vehicle, jurisdiction);
			IndianaFeeCalculator01012016.logger.Debug("ENTRY" + key);
			IndianaFeeCalculator01012016.logger.Debug("Query = " + ((query != null) ? query.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("FleetBase = " + ((fleet != null) ? fleet.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("Jurisdiction = " + ((jurisdiction != null) ? jurisdiction.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("WeightGroup = " + ((weightGroup != null) ? weightGroup.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("VehicleBase = " + ((vehicle != null) ? vehicle.ToString() : null) + key);
			// Stays zero when the month count is zero or negative, and that zero is still written
			// to the response below.
			double oldFees = (double)0f;
			// With no months, no weight, percentage, rate or formula entries are set; only the
			// zero credit before rounding is recorded.
			if (vehicle.getMonths() > 0)
			{
				double feeRate = (double)0f;
				double taxFeeRate = (double)0f;
				int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
				IndianaFeeCalculator01012016.logger.Debug("maximumRegisteredWeight = " + weight.ToString() + key);
				double percentTravelOld = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld.ToString() ?? "");
				percentTravelOld = this.roundPercentageTravel(percentTravelOld);
				IndianaFeeCalculator01012016.logger.Debug("After rounding Mileage Percentage = " + percentTravelOld.ToString());
				// Unlike the new-fee path, this branch explicitly records the zero ownership tax.
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, string.Concat(new string[]
					{
						jurisdiction.getJurisdiction(),
						this.getFeeType(vehicle, false),
						this.getVehicleType(vehicle),
						0.ToString(),
						CarrierTypes.ALL,
						CommadityClasses.A,
						0.ToString(),
						vehicle.getFeeComputationDate(),
						weight.ToString(),
						vehicle.getMonths().ToString(),
						true.ToString()
					}));
					feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString() ?? "");
					IndianaFeeCalculator01012016.logger.Debug("feeRate = " + feeRate.ToString() + key);
					response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");
					IndianaFeeCalculator01012016.logger.Debug("taxFeeRate = " + taxFeeRate.ToString());
				}
				else if (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && (StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, new string[]
				{
					TnRVehicleTypes.TOW
				}) || (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, new string[]
				{
					"W"
				}))))
				{
					response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, string.Concat(new string[]
					{
						jurisdiction.getJurisdiction(),
						FeeTypes.TF,
						VehicleTypes.WR,
						0.ToString(),
						CarrierTypes.ALL,
						CommadityClasses.A,
						0.ToString(),
						vehicle.getFeeComputationDate(),
						weight.ToString(),
						vehicle.getMonths().ToString(),
						true.ToString()
					}));
					feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString() ?? "");
					IndianaFeeCalculator01012016.logger.Debug("feeRate = " + feeRate.ToString() + key);
					response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, string.Concat(new string[]
					{
						jurisdiction.getJurisdiction(),
						FeeTypes.CF,
						VehicleTypes.WR,
						0.ToString(),
						CarrierTypes.ALL,
						CommadityClasses.A,
						0.ToString(),
						vehicle.getFeeComputationDate(),
						weight.ToString(),
						vehicle.getMonths().ToString(),
						true.ToString()
					}));
					taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");
					IndianaFeeCalculator01012016.logger.Debug("taxFeeRate = " + taxFeeRate.ToString());
				}
				else
				{
					response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, string.Concat(new string[]
					{
						jurisdiction.getJurisdiction(),
						this.getFeeType(vehicle, false),
						this.getVehicleType(vehicle),
						0.ToString(),
						CarrierTypes.ALL,
						CommadityClasses.A,
						0.ToString(),
						vehicle.getFeeComputationDate(),
						weight.ToString(),
						vehicle.getMonths().ToString(),
						true.ToString()
					}));
					feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString() ?? "");
					IndianaFeeCalculator01012016.logger.Debug("feeRate = " + feeRate.ToString() + key);
					// Same 11000 light-truck exemption as the new-fee path, but the zero tax is
					// written to the response.
					if (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()) && weight <= 11000)
					{
						taxFeeRate = 0.0;
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");
						IndianaFeeCalculator01012016.logger.Debug("taxFeeRate = " + taxFeeRate.ToString());
					}
					else
					{
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, string.Concat(new string[]
						{
							jurisdiction.getJurisdiction(),
							this.getFeeType(vehicle, true),
							this.getVehicleType(vehicle),
							0.ToString(),
							CarrierTypes.ALL,
							CommadityClasses.A,
							0.ToString(),
							vehicle.getFeeComputationDate(),
							weight.ToString(),
							vehicle.getMonths().ToString(),
							true.ToString()
						}));
						taxFeeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate.ToString() ?? "");
						IndianaFeeCalculator01012016.logger.Debug("taxFeeRate = " + taxFeeRate.ToString());
					}
				}
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, string.Concat(new string[]
				{
					"(",
					feeRate.ToString(),
					"+",
					taxFeeRate.ToString(),
					")*(",
					percentTravelOld.ToString(),
					"/",
					100.ToString(),
					")"
				}));
				// Same formula as the new fee. With a fee rate of 120, no tax and a rounded old
				// percentage of 25, the credit is 120 * 25 / 100 = 30.
				oldFees = (feeRate + taxFeeRate) * percentTravelOld / 100.0;
			}
			// Written on every call, so the key is present even when the computation above was
			// skipped.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
			IndianaFeeCalculator01012016.logger.Debug("oldFees = " + oldFees.ToString() + key);
			IndianaFeeCalculator01012016.logger.Debug("VehicleFeeResponse = " + ((response != null) ? response.ToString() : null) + key);
			IndianaFeeCalculator01012016.logger.Debug("EXIT" + key);
		}
	}
}
