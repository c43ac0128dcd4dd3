/*
 * Computes a vehicle's new fee and credit fee for a jurisdiction and records each intermediate
 * value in the VehicleFeeResponse under HandCalcKeys entries. Both methods follow the same steps.
 * They pick a weight in the configured unit and take an exchange rate when conversion is on. They
 * round the percent travel and look up a rate through getFeeRate, using the real weight for non-BS
 * vehicles and weight 0 for BS. When Velvania is the base jurisdiction, the rate is halved for
 * certain regulation codes. The rate is then prorated by percent travel, converted and rounded.
 * Neither method returns the fee; it exists only as response entries.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ab
{

	/// <summary>
	/// Velvania fee calculator that overrides new-fee and credit-fee computation for the base class
	/// it extends, applying half fees for certain regulation codes when Velvania is the base
	/// jurisdiction.
	/// </summary>
	public class VelvaniaFeeCalculator12222020 : VelvaniaFeeCalculator08062020
	{

		private static readonly ILog logger = LogFactory.GetLogger(typeof(VelvaniaFeeCalculator12222020));

		/// <summary>
		/// Fills the NEW_* entries for the vehicle's new registration, using the new-jurisdiction
		/// percent travel. The months come from the vehicle unless the month override below
		/// applies. The rate lookup runs whatever the month count is.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string logKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + logKey);

			logger.Debug("Query = " + query + logKey);
			logger.Debug("FleetBase = " + fleet + logKey);
			logger.Debug("Jurisdiction = " + jurisdiction + logKey);
			logger.Debug("WeightGroup = " + weightGroup + logKey);
			logger.Debug("VehicleBase = " + vehicle + logKey);

			int weight = 0;
			bool weightInKg = false;
			// The unit flag chooses the weight table and the response key. weightInKg is passed to
			// getFeeRate so the lookup reads the weight in the same unit. The 13000 threshold in
			// the half-fee rule is compared against this same value.
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				weight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, weight.ToString());
				weightInKg = true;
			}
			else
			{
				weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			}


			// Regulation codes only take effect when Velvania is the base jurisdiction, so the code
			// is only reported in that case.
			bool isAB = false;
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
			{
				// isAB also gates the half-fee rules further down.
				isAB = true;
				response.set(HandCalcKeys.NEW_REGULATION_CODE, vehicle.RegulationCode);
			}

			logger.Debug("MaximumGrossWeight = " + weight + logKey);

		   // Decide whether we have to calculate fee in US dollar
		   bool calcFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
		   // The rate stays 1 when conversion is off, so the final multiply leaves the fee
		   // unchanged.
		   double exchangeRate = 1D;
		   if (calcFeeInUSDollar)
		   {
			  exchangeRate = query.getExchangeRate();
			  response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
			  logger.Debug("exchangeRate = " + exchangeRate);
		   }

			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding, so the response shows the unrounded
			// value while the fee is computed from the rounded one.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
			percentageTravel = roundPercentageTravel(percentageTravel);
		   logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
		   double feeRate = 0.0;
		   int months = vehicle.getMonths();
		   //RSC#142967: Bsed on the client feedback, calculation of fees is done based on number of months beween reg. Start and Expiry Date,instead of comparing the fleet No
		   // ie., based on vehicle and fleet expiry date.
		   if ((query.getBaseJurisdiction() == jurisdiction.getJurisdiction()) && query.BaseJurFeeComputationDt != DateTime.MinValue)
		   {
			   // Counts months inclusively from the base computation month to the registration
			   // month. For example, a registration year one later than the computation year,
			   // registration month 3 and computation month 12 give 12 + (3 - 12) + 1 = 4. This
			   // applies only when the jurisdiction string equals the base jurisdiction under ==,
			   // which is case-sensitive, and the date is not DateTime.MinValue.
			   months = ((query.getRegYear() - query.BaseJurFeeComputationDt.Year) * 12) + (query.getRegMonth() - query.BaseJurFeeComputationDt.Month) + 1;
		   }
		   
		   // BS vehicles are looked up with weight 0 and recorded under the registration-fee keys.
		   // All other vehicle types use the real weight and the weight-fee keys.
		   if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
		   {
			   // The key string joins the same arguments that the next line passes to getFeeRate,
			   // with the bool true rendered as "True". Change the key and the call together so
			   // the recorded key keeps matching the lookup.
			   response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + months + true);
			   feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, months, true, weightInKg);
			   response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
			   logger.Debug("feeRate = " + feeRate + logKey);
		   }
		   else
		   {
			   response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + months + true);
			   feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, months, true, weightInKg);
			   response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, feeRate.ToString() ?? "");
			   logger.Debug("feeRate = " + feeRate + logKey);
		   }

		   bool half = false;
		   if (isAB)
		   {
			  // && binds tighter than ||, so this condition reads as (code 12, private carrier and
			  // TK) or (code 13, TK and weight at least 13000). Code 14 only needs a private
			  // carrier, with no vehicle type or weight test.
			  if (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) || (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && weight >= 13000))
			  {
				 half = true;
			  }
			  else if (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE))
			  {
				 half = true;
			  }
		   }

		   if (half)
		   {
			  // The computation text uses the rate before halving. The exchange rate still
			  // multiplies the fee below in this branch too.
			  response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ") * 50%");
			  feeRate *= 0.5;
		   }
		   else if (calcFeeInUSDollar)
		   {
			  response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
		   }
		   else
		   {
			  response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
		   }
		   // Rounds three times, in order: after prorating by percent travel, after conversion,
		   // then to the nearest dollar. For example, rate 400 at 25% gives 100; a halved rate of
		   // 200 gives 50, and an exchange rate of 1 keeps it at 50. Reordering these steps can
		   // change the result through rounding.
		   double fees = roundFee(feeRate * percentageTravel / 100);
		   fees = roundFee(fees * exchangeRate);
		   fees = roundToNearestDollar(fees);
		   response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, fees.ToString() ?? "");


			logger.Debug("newFees = " + fees + logKey);

			logger.Debug("VehicleFeeResponse = " + response + logKey);
			logger.Debug("EXIT" + logKey);
		}

		/// <summary>
		/// Fills the OLD_* and CREDIT_* entries for the vehicle's existing registration, using the
		/// old-jurisdiction percent travel. It always uses vehicle.getMonths(); the base-date month
		/// override in getNewFees does not apply here.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string logKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + logKey);

			logger.Debug("Query = " + query + logKey);
			logger.Debug("FleetBase = " + fleet + logKey);
			logger.Debug("Jurisdiction = " + jurisdiction + logKey);
			logger.Debug("WeightGroup = " + weightGroup + logKey);
			logger.Debug("VehicleBase = " + vehicle + logKey);

			int weight = 0;
			bool weightInKg = false;
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				weight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, weight.ToString());
				weightInKg = true;
			}
			else
			{
				weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			}


			logger.Debug("MaximumGrossWeight = " + weight + logKey);

			bool isAB = false;
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
			{
				isAB = true;
				response.set(HandCalcKeys.OLD_REGULATION_CODE, vehicle.RegulationCode);
			}

			var calcFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (calcFeeInUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                logger.Debug("exchangeRate = " + exchangeRate);
			}

			double fees = 0;
			// With zero or negative months no lookup happens and fees stays 0, which is still
			// recorded as CREDIT_FEE_BEFORE_ROUND.
			if (vehicle.getMonths() > 0)
			{
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				double feeRate = 0.0;

			   if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
			   {
				 response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
				 feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true, weightInKg);
				 response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
				 logger.Debug("feeRate = " + feeRate + logKey);
			   }
			   else
			   {
				 response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
				 feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true, weightInKg);
				 response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, feeRate.ToString() ?? "");
				 logger.Debug("feeRate = " + feeRate + logKey);
			   }

			   bool half = false;
			   if (isAB)
			   {
				  // These are the same half-fee rules as in getNewFees, so keep the two in step.
				  if (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) || (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && weight >= 13000))
				  {
					 half = true;
				  }
				  else if (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE))
				  {
					 half = true;
				  }
			   }

			   if (half)
			   {
				  response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ") * 50%");
				  feeRate *= 0.5;
			   }
			   else if (calcFeeInUSDollar)
			   {
				  response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
			   }
			   else
			   {
				  response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
			   }
               // This is recorded after any halving, so it holds the halved rate when half
               // applies.
               response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, feeRate.ToString() ?? "");
               fees = roundFee(feeRate * percentageTravel / 100);
				fees = roundFee(fees * exchangeRate);
				fees = roundToNearestDollar(fees);
			}

			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, fees.ToString() ?? "");


			logger.Debug("oldFees = " + fees + logKey);

			logger.Debug("VehicleFeeResponse = " + response + logKey);
			logger.Debug("EXIT" + logKey);
		}
	}

}
