/*
 * Computes one jurisdiction's share of a vehicle's fee in three steps: a new fee, a credit for the
 * old vehicle, and the final fee after netting the two. getNewFees and getCreditFees each look up
 * a base rate, scale it by the rounded percentage of travel and store the rate, a formula text and
 * the dollar-rounded result in the shared VehicleFeeResponse. roundFinalFees runs after both of
 * them. It reads those stored strings back, and uses them in place of its numeric arguments when
 * they are present. It then follows one of two rounding paths, chosen by service type, and writes
 * the rounded new, credit and final figures. Because these methods pass values to each other only
 * through the response keys, a key renamed in one method must be renamed in the others.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ab
{
	/// <summary>
	/// Velvania fee calculator that overrides the new-fee, credit-fee and final-rounding steps of
	/// the calculator it extends. The overrides add a 50% reduction for certain regulated vehicles
	/// when Velvania is the base jurisdiction, and a separate rounding path for transfers, weight
	/// changes and amendments.
	/// </summary>
	public class VelvaniaFeeCalculator06062022 : VelvaniaFeeCalculator12222020
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(VelvaniaFeeCalculator06062022));

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			int maximumGrossWeight = 0;
			bool canadianWtInKg = false;
			// The same flag sets the unit of maximumGrossWeight and is passed to getFeeRate as
			// canadianWtInKg, so the rate lookup uses the unit that was read. The 13000 threshold
			// in the discount test below is compared in whichever unit this picks.
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, string.Concat(maximumGrossWeight));
				canadianWtInKg = true;
			}
			else
			{
				maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, string.Concat(maximumGrossWeight));
			}
			// This is set from the query's base jurisdiction, not from the jurisdiction being
			// priced, so when Velvania is the base every jurisdiction's fee is checked for the
			// discount. The flag only allows the test; the vehicle conditions come later.
			bool velvania12KTK = false;
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
			{
				velvania12KTK = true;
				response.set(HandCalcKeys.NEW_REGULATION_CODE, vehicle.RegulationCode);
			}
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);
			// In this method the exchange rate only appears in the formula text. newFees is not
			// multiplied by it here; roundFinalFees does the conversion.
			bool calculateFeeInUsDollor = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1.0;
			if (calculateFeeInUsDollor)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, string.Concat(exchangeRate));
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is stored before rounding, so the response shows both the input
			// and, through the formula text, the rounded value actually used.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, string.Concat(percentageTravel));
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			double feeRate = 0.0;
			int months = vehicle.getMonths();
			// When this is the base jurisdiction and a base computation date is set, months run
			// from that date to the registration month, counting both ends. Example: registration
			// in year Y+1 month 3 and a computation date in year Y month 11 give 12 + (3 − 11) + 1
			// = 5. Otherwise the vehicle's own month count is used.
			if ((query.getBaseJurisdiction() == jurisdiction.getJurisdiction() && (query.BaseJurFeeComputationDt != DateTime.MinValue)))
			{
				months = (query.getRegYear() - query.BaseJurFeeComputationDt.Year) * 12 + (query.getRegMonth() - query.BaseJurFeeComputationDt.Month) + 1;
			}
			// Buses are priced from the registration-fee table with weight 0, and every other type
			// from the weight-fee table at the maximum gross weight. The stored key string joins
			// the same arguments given to getFeeRate, so the hand calculation shows exactly what
			// was looked up.
			if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true, canadianWtInKg);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, string.Concat(feeRate));
				logger.Debug("feeRate = " + feeRate + debugKey);
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + months + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, months, true, canadianWtInKg);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, string.Concat(feeRate));
				logger.Debug("feeRate = " + feeRate + debugKey);
			}
            bool applyAB12KTKOr13KTKDiscount = false;
            if (velvania12KTK)
            {
                // Because && binds tighter than ||, this matches any of three cases: code 12 with
                // a private carrier and a TK vehicle; code 13 with a TK vehicle at 13000 or more
                // in weight, for any carrier; or code 14 with a private carrier, for any vehicle
                // type. Comparisons ignore case.
                if (((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) || ((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)) && maximumGrossWeight >= 13000) || ((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)))))
                {
                    applyAB12KTKOr13KTKDiscount = true;
                }
            }

            // The discount takes precedence over the US-dollar formula text. The text is built
            // before the rate is halved, so it shows the full rate with "* 50%". Example: rate
            // 1000 and travel 40 give 1000 × 0.5 × 40 / 100 = 200.
            if (applyAB12KTKOr13KTKDiscount)
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "Round(" + feeRate + "*(" + percentageTravel + "/" + 100 + ") * 50% )");
				feeRate = feeRate * 0.5;
			}
			else if (calculateFeeInUsDollor)
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "Round(Round(" + feeRate + "*(" + percentageTravel + "/" + 100 + "))*" + exchangeRate + ")");
			}
			else
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "Round(" + feeRate + "*(" + percentageTravel + "/" + 100 + "))");
			}
			// newFees is local only. roundFinalFees receives it through the NEW_FEE_BEFORE_ROUND
			// string.
			double newFees = roundToNearestDollar((feeRate * percentageTravel) / 100);
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, string.Concat(newFees));
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			int maximumGrossWeight = 0;
			bool canadianWtInKg = false;
			// The unit choice mirrors getNewFees, so the credit and the new fee are looked up on
			// the same weight scale.
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, string.Concat(maximumGrossWeight));
				canadianWtInKg = true;
			}
			else
			{
				maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, string.Concat(maximumGrossWeight));
			}
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);
			// As in getNewFees, the discount test is allowed only by the query's base
			// jurisdiction. The regulation code is recorded under the old-vehicle key.
			bool velvania12KTK = false;
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
			{
				velvania12KTK = true;
				response.set(HandCalcKeys.OLD_REGULATION_CODE, vehicle.RegulationCode);
			}
			bool calculateFeeInUsDollor = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1.0;
			if (calculateFeeInUsDollor)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, string.Concat(exchangeRate));
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			// Unlike getNewFees, months come only from the vehicle, with no base-date override.
			// With zero or negative months no rate is looked up, and a credit of 0 is still
			// stored.
			double oldFees = 0.0;
			if (vehicle.getMonths() > 0)
			{
				// The credit uses the old percentage of travel, while the new fee uses the new
				// one.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, string.Concat(percentageTravel));
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				double feeRate = 0.0;
				if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true, canadianWtInKg);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, string.Concat(feeRate));
					logger.Debug("feeRate = " + feeRate + debugKey);
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true, canadianWtInKg);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, string.Concat(feeRate));
					logger.Debug("feeRate = " + feeRate + debugKey);
				}
                // This is the same three-case 50% test as for the new fee, so a discounted vehicle
                // also has its credit halved before scaling.
                bool applyAB12KTKOr13KTKDiscount = false;
                if (velvania12KTK)
                {
                    if (((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) || ((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)) && maximumGrossWeight >= 13000) || ((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)))))
                    {
                        applyAB12KTKOr13KTKDiscount = true;
                    }
                }

                if (applyAB12KTKOr13KTKDiscount)
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + feeRate + "*(" + percentageTravel + "/" + 100 + ") * 50% )");
					feeRate = feeRate * 0.5;
				}
				else if (calculateFeeInUsDollor)
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(Round(" + feeRate + "*(" + percentageTravel + "/" + 100 + "))*" + exchangeRate + ")");
				}
				else
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + feeRate + "*(" + percentageTravel + "/" + 100 + "))");
				}
				// Example: an old rate of 600, travel 25 and no discount give 600 × 25 / 100 = 150
				// before rounding to a dollar.
				oldFees = roundToNearestDollar((feeRate * percentageTravel) / 100);
			}
			// This is written even when months are zero, so roundFinalFees finds a "0" credit
			// rather than an empty key.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, string.Concat(oldFees));
			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		public override void roundFinalFees(double newFees, double creditFees, double finalFees, double excessCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
		{
			double oldFeeBeforeRound = 0.0;
			double newFeeBeforeRound = 0.0;
			double creditFeeNotDue = 0.0;

			string oldFee = response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND);
			string newFee = response.get(HandCalcKeys.NEW_FEE_BEFORE_ROUND);
			string oldBaseFee = response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE);
			string newBaseFee = response.get(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE);
			string fureNotDueBaseFee = response.get(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC);

			double creditDueToRound = 0d;
			double newFeeAfterRound = 0d;
			double creditFeeAfterRound = 0d;
			// If either the new or the old vehicle is a bus, both base fees are taken from the
			// registration-fee keys, matching where the fee methods stored them for buses.
			if ((response.getNewVehicle() != null && StringUtils.equalsIgnoreCase(response.getNewVehicle().getVehicleType(), VehicleTypes.BS)) || (response.getOldVehicle() != null && StringUtils.equalsIgnoreCase(response.getOldVehicle().getVehicleType(), VehicleTypes.BS)))
			{
				oldBaseFee = response.get(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE);
				newBaseFee = response.get(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE);
			}
			// The new percentage of travel is used for every recomputed formula here, including
			// the credit's.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			percentageTravel = roundPercentageTravel(percentageTravel);
			double exchangeRate = 1.0;
			bool calculateFeeInUsDollor = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			if (calculateFeeInUsDollor)
			{
				exchangeRate = request.getQuery().getExchangeRate();
			}
			// This is the path for plate transfer, weight change and amend, found either by
			// business service or by supplement service type. A renewal supplement type always
			// takes the other path.
			if (((StringUtils.equalsIgnoreCaseOr(request.getQuery().getFeeCalcBusinessService(), new[] { ServiceTypes.PLATE_TRANSFER, ServiceTypes.WEIGHT_CHANGE, ServiceTypes.AMEND_VEHICLE })) || (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new[] { SupplementServiceTypes.TRF, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.AMEND_VEHICLE }))) && (!StringUtils.equalsIgnoreCaseOr(request.getSupplementType(), new[] { SupplementServiceTypes.RENEWAL })))
			{

				if (!StringUtils.isEmpty(oldBaseFee))
				{
					// These rewrites replace the formula text with the plain base fee times the
					// percentage. The 50% and exchange-rate parts written earlier are dropped from
					// the text.
					response.setExistingValue(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + Convert.ToDouble(oldBaseFee) + "*(" + percentageTravel + "/" + 100 + "))");				
				}
				if (!StringUtils.isEmpty(newBaseFee))
				{
					response.setExistingValue(HandCalcKeys.NEW_FEE_COMPUTE, "Round(" + Convert.ToDouble(newBaseFee) + "*(" + percentageTravel + "/" + 100 + "))");
					
				}
				if (!StringUtils.isEmpty(newFee))
				{
					// newFees is replaced by the stored pre-round value. If the key is empty, the
					// caller's argument stays and newFeeAfterRound stays 0 unless the credit block
					// below sets it.
					newFeeBeforeRound = Convert.ToDouble(newFee);
					newFees = newFeeBeforeRound;
					newFeeAfterRound = roundToNearestDollar(newFees * exchangeRate);
				}
				
				if (!StringUtils.isEmpty(oldFee))
				{
					oldFeeBeforeRound = System.Convert.ToDouble(oldFee);
					creditFees = oldFeeBeforeRound;
					// Rounding the response's second credit figure gives a value to compare with
					// the converted, rounded credit below.
					creditDueToRound = roundToNearestDollar(response.getCreditFees2nd());
					// When a credit base without percentage is present, the credit is recomputed
					// from it at the new percentage of travel, replacing the stored old fee and
					// its pre-round entry.
					if (!StringUtils.isEmpty(fureNotDueBaseFee))
					{
						creditFeeNotDue = Convert.ToDouble(fureNotDueBaseFee);
						creditFees = creditFeeNotDue;
						response.setExistingValue(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + Convert.ToDouble(creditFees) + "*(" + percentageTravel + "/" + 100 + "))");
						creditFees = roundToNearestDollar((creditFees * percentageTravel) / 100);
						response.setExistingValue(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, string.Concat(creditFees));
					}
					creditFeeAfterRound = roundToNearestDollar(creditFees * exchangeRate);
					newFeeAfterRound = roundToNearestDollar(newFees * exchangeRate);
					// If the rounded credit equals the rounded second credit figure, the credit is
					// set to the full new fee. Example: both round to 150, so creditFees = newFees
					// and the final fee becomes 0.
					if (creditFeeAfterRound == creditDueToRound)
					{
						creditFees = newFees;
						creditFeeAfterRound = newFeeAfterRound;
					}
					// Outside an Velvania base, a credit larger than the new fee is capped at the
					// new fee, and the difference is reported as an excess credit. With an Velvania
					// base, the credit is left uncapped and can drive the final fee below zero.
					if ((creditFeeAfterRound > newFeeAfterRound) && (!StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.VELVANIA)))
					{
						// excessCreditFees keeps the caller's value unless this cap sets it.
						excessCreditFees = creditFeeAfterRound - newFeeAfterRound;
						creditFees = newFees;//No Credit Due
						creditFeeAfterRound = newFeeAfterRound;
					}
				}
				// The unrounded new fee and credit are subtracted first, and the difference is
				// converted and rounded once. Example: new 200.4, credit 120.3 and rate 1 give
				// 80.1, which becomes 80.
				finalFees = roundToNearestDollar((newFees - creditFees) * exchangeRate);
				response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees + "-" + creditFees + ") * " + exchangeRate);
                // On this path the before-round and after-round final values are the same number.
                response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, string.Concat(finalFees));
                response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, string.Concat(finalFees));
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, string.Concat(newFeeAfterRound));
                // The credit after rounding is taken back out as the new fee minus the final fee,
                // so that new - credit = final holds exactly in the output. If no old fee was
                // stored, newFeeAfterRound is still the converted new fee rounded to a dollar.
                creditFeeAfterRound = newFeeAfterRound - finalFees;
				response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, string.Concat(creditFeeAfterRound));
				// For a credit supplement, the derived credit is stored as the credit final fee.
				// The excess is stored only when it is positive.
				if (creditSupplement)
				{
					response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, string.Concat(creditFeeAfterRound));
                    if (excessCreditFees > 0d)
                    {
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, string.Concat(excessCreditFees));
                    }

                }
			}
			else
			{
				// On this path the new fee is converted and dollar-rounded first, and
				// NEW_FEE_BEFORE_ROUND is overwritten with that converted figure. If the key is
				// empty, the caller's unconverted argument is used as it stands.
				if (!StringUtils.isEmpty(newFee))
				{
					newFeeBeforeRound = Convert.ToDouble(newFee);
					newFees = newFeeBeforeRound;
					newFees = roundToNearestDollar(newFees * exchangeRate);
					response.setExistingValue(HandCalcKeys.NEW_FEE_BEFORE_ROUND, string.Concat(newFees));
				}
				if (!StringUtils.isEmpty(oldFee))
				{
					oldFeeBeforeRound = Convert.ToDouble(oldFee);
					creditFees = oldFeeBeforeRound;
					// A credit base without percentage replaces the stored credit here too, scaled
					// by the new percentage of travel and rounded before conversion.
					if (!StringUtils.isEmpty(fureNotDueBaseFee))
					{
						creditFeeNotDue = Convert.ToDouble(fureNotDueBaseFee);
						creditFees = creditFeeNotDue;
						response.setExistingValue(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + Convert.ToDouble(creditFees) + "*(" + percentageTravel + "/" + 100 + "))");
						creditFees = roundToNearestDollar((creditFees * percentageTravel) / 100);
					}
					// The credit is converted and rounded before the cap test, so both sides of
					// the comparison are in the same rounded units.
					creditFees = roundToNearestDollar(creditFees * exchangeRate);
					response.setExistingValue(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, string.Concat(creditFees));          
					if ((creditFees > newFees) && (!StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.VELVANIA)))
					{
						excessCreditFees = creditFees - newFees;
						creditFees = newFees;//No Credit Due
					}
				}
				// The final fee is the difference of two already-rounded values. roundFee, not
				// roundToNearestDollar, is then applied to it, so the stored before-round and
				// after-round values can differ.
				finalFees = newFees - creditFees;
				response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees + "-" + creditFees + ")");
				response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, string.Concat(finalFees));
				finalFees = roundFee(finalFees);
				response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, string.Concat(finalFees));
				response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, string.Concat(newFees));
                // As on the other path, the credit after rounding is derived as new minus final,
                // so the three stored figures always reconcile.
                creditFees = newFees - finalFees;
				response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, string.Concat(creditFees));
				if (creditSupplement)
				{
					// For a credit supplement, the credit final fee and any positive excess are
					// stored as on the other path.
					response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, string.Concat(creditFees));
                    if (excessCreditFees > 0d)
                    {
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, string.Concat(excessCreditFees));
                    }
                }
			}
		}
	}
}
