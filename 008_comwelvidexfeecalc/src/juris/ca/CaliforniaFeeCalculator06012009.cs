/*
 * Computes the California new-registration fee and the credit fee for the old registration of one
 * vehicle, extending CaliforniaFeeCalculator01012009 and overriding its getNewFees and
 * getCreditFees. Each method reads weights, dates, months and price from the vehicle, weight group
 * and jurisdiction, then looks up as many as six fee components through the inherited getFeeRate.
 * For every component it first stores the lookup key string, and then the value, in the response.
 * The components are summed and scaled by the jurisdiction's rounded percent of travel. The two
 * small helpers, getVehicleAxles and getRoundedPurchasePrice, feed the unladen-weight lookup and
 * the licence fee.
 */
using System;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.ca
{
	/// <summary>
	/// California fee calculator for the rates effective 06/01/2009.
	/// </summary>
	public class CaliforniaFeeCalculator06012009 : CaliforniaFeeCalculator01012009
	{
		/// <summary>
		/// One logger is shared by all instances; the entry lines append the debugKey text so that
		/// log lines from different vehicles and jurisdictions can be told apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator06012009));

		/// <summary>
		/// To calculate the new fee
		/// </summary>
		/// <param name="fleet"></param>
		/// <param name="jurisdiction"></param>
		/// <param name="weightGroup"></param>
		/// <param name="vehicle"></param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Built once by the inherited debugKey and appended only to the entry logs that
			// follow.
			string logParam = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + logParam);
			logger.Debug("FleetBase = " + fleet + logParam);
			logger.Debug("Jurisdiction = " + jurisdiction + logParam);
			logger.Debug("WeightGroup = " + weightGroup + logParam);
			logger.Debug("VehicleBase = " + vehicle + logParam);

			// Calculate the number of years since the purchase of the vehicle.
			int yearsSincePurchage = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			// Years are counted from the purchase date to the fleet effective date, and the result
			// is later passed as the weight argument of the licence-rate lookup.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString());
			logger.Debug("YearsInService = " + yearsSincePurchage.ToString());
			// Calculate the vehicle gross weight.
			int maxGrossWeigh = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			// Gross weight drives every branch below: 10000 or less takes the light path (unladen
			// fee, AA registration, UR licence), and 10001 or more takes the heavy path (CVRA
			// weight, cargo, CTIP, TT registration, TR licence). Because the value is an int, the
			// tests < 10001 and > 10000 split it exactly.
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeigh.ToString());
			logger.Debug("MaximumGrossWeight = " + maxGrossWeigh.ToString());

			// Calculate the Vehicle Unladen Weight.
			int vehicleUnladenWeight = vehicle.getUnladenWeight();
			response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
			logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight.ToString());

			//Calculate the vehicle Unladen Weight Fee
			double vehicleUnlaedenWeightFee = 0;

			// If the weight of vehicle is less than 10001 then continue the process 
			// otherwise skip the calculation of unlade weight fees.
			if (maxGrossWeigh < 10001)
			{
				// The key is the same argument list as the following getFeeRate call, joined with
				// no separators, so the response shows which rate row was sought; here the weight
				// argument is the unladen weight and the axle class comes from getVehicleAxles.
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
						FeeTypes.UF + VehicleTypes.AA + getVehicleAxles(vehicle) +
						CarrierTypes.ALL + CommadityClasses.A + 0 +
						vehicle.getFeeComputationDate() +
						vehicleUnladenWeight + vehicle.getMonths() + true);
				vehicleUnlaedenWeightFee =
						getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA,
							getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), vehicleUnladenWeight, vehicle.getMonths(), true); 
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, vehicleUnlaedenWeightFee.ToString());
				logger.Debug("VehicleUnlaedenWeightFee = " + vehicleUnlaedenWeightFee.ToString());
			}

			// Calculate the vehicle registration fee.
			double vehicleRegistrationFee = 0;
            //FOR CR-Low Make login Flexible 
			if (!(ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService())))
			{
				// Registration is skipped for amend, carrier-type change and weight change, and
				// then stays 0. The vehicle type is TT above 10000 lb and AA otherwise, and the
				// gross weight is the lookup weight.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() +
						FeeTypes.RF + ((maxGrossWeigh > 10000)? VehicleTypes.TT: VehicleTypes.AA) +
						0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
						vehicle.getFeeComputationDate() + maxGrossWeigh +
						vehicle.getMonths() + true); 
				vehicleRegistrationFee =
						getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
							(maxGrossWeigh > 10000)? VehicleTypes.TT: VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), maxGrossWeigh, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, vehicleRegistrationFee.ToString());
				logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationFee.ToString());
			}

			// Calculate the cargo fee.
			double cargoFee = 0;

			// These three start at 0 so that a skipped branch adds nothing to the sum, and the
			// formula string below still shows a 0 for that component.
			double ctipFee = 0;

			// Calculate Weight Fee.
			double weightFee = 0;

			// For vehicles over 10000 calculate the CVRA 
			// weight fee first and then rest of the fees
			if (maxGrossWeigh > 10000)
			{
				// The CVRA weight fee is computed for every heavy vehicle, even for the service
				// types that skip the other components.
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
						FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL +
						CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
						maxGrossWeigh + vehicle.getMonths() + true);
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF,
						VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(), maxGrossWeigh, vehicle
								.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, weightFee.ToString());
				logger.Debug("CVRAMotorVehicleWeightFee = " + weightFee.ToString());
				//For CR Low Make login Flexible
				if(!(ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) ||ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService())))

				{
					response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() +
							FeeTypes.GF + VehicleTypes.AA + 0 + CarrierTypes.ALL +
							CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
							0 + vehicle.getMonths() + true); 
					// The cargo-fee lookup passes 0 where the other lookups pass a weight, so its
					// rate row depends only on the date and months.
					cargoFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF,
							VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);

					response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, cargoFee.ToString());
					logger.Debug("CVRAMotorVehicleFee = " + cargoFee.ToString());

					// For the Dromara vehicles CTIP is not applicable as they are not allowed on the high way.
					if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					{
						response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() +
								FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL +
								CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
								maxGrossWeigh + vehicle.getMonths() + "true"); 
						// The CTIP lookup uses gross weight and runs only for heavy vehicles whose
						// type is not BS.
						ctipFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(), maxGrossWeigh, vehicle
										.getMonths(), true);

						response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, ctipFee.ToString());
						logger.Debug("CTIPMotorVehicleFee = " + ctipFee.ToString());

					}
				}
			}

			// Calculate the Licence fee
			double licenceFee = 0;

			// Calculate the license fee
            //For CR-Low Make login Flexible
            if (!(ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) ||ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService())))

			{
				// Light vehicles look up the UR rate with the vehicle's months, while heavy
				// vehicles look up the TR rate with a fixed 12. Both results are then prorated by
				// months further down.
				if (maxGrossWeigh < 10001)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() +
							FeeTypes.UR + VehicleTypes.AA + 0 + CarrierTypes.ALL +
							CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
							yearsSincePurchage + vehicle.getMonths() + true); 
					licenceFee =
							getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
								0, vehicle.getFeeComputationDate(), yearsSincePurchage,
								vehicle.getMonths(), true);
					logger.Debug("VehicleLicenceFee from database = " + licenceFee.ToString());
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() +
							FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL +
							CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
							yearsSincePurchage + 12 + true); 
					licenceFee =
							getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
								0, vehicle.getFeeComputationDate(), yearsSincePurchage, 12, true);

					logger.Debug("VehicleLicenceFee from database = " + licenceFee.ToString());
				}

				// The price is stored both before and after rounding so that both values appear in
				// the hand-calculation output.
				double purchaseprice = vehicle.getPurchasePrice();
				logger.Debug("Vehicle Purchase price = " + purchaseprice.ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, purchaseprice.ToString());

				purchaseprice = getRoundedPurchasePrice(purchaseprice);
				logger.Debug("Rounded Vehicle Purchase price = " + purchaseprice.ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, purchaseprice.ToString());

				// The table rate is per 1000 of price. For example, rate 6.5 and price 12345
				// (rounded to 12300) give 0.0065 * 12300 = 79.95, which roundFee then rounds.
				licenceFee = licenceFee / 1000;
				logger.Debug(
						"VehicleLicenceFee = " + licenceFee.ToString() + " * " +
						purchaseprice.ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, licenceFee.ToString() +
						" * " + purchaseprice.ToString()); 
				licenceFee *= purchaseprice;
				licenceFee = roundFee(licenceFee);

				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, licenceFee.ToString());
				// The formula key is written a second time with the proration step, after the
				// first write that held the per-price step.
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, licenceFee.ToString() +
						" * " + vehicle.getMonths() + " / " + 12); 
				// Multiplying the double by months before dividing by 12 keeps the fraction. For
				// example, 79.95 * 6 / 12 = 39.975 before roundFee.
				licenceFee = licenceFee * vehicle.getMonths() / 12;
				licenceFee = roundFee(licenceFee);

				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, licenceFee.ToString());
				logger.Debug("VehicleLicenceFee = " + licenceFee.ToString());
			}

			// Calculate the percentage travel of the vehicle.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// Uses the inherited roundPercentageTravel; the rounded value is both the stored one
			// and the one used in the product below.
			percentageTravel = roundPercentageTravel(percentageTravel);

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
			// Lists the same six components that are summed below, in a different order, so the
			// stored formula matches the computed total.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + vehicleUnlaedenWeightFee.ToString()
					+ "+" + vehicleRegistrationFee.ToString() + "+" + weightFee.ToString() +
					"+" + cargoFee.ToString() + "+" + ctipFee.ToString() + "+" + licenceFee.ToString() +
					")*(" + percentageTravel.ToString() + "/" + 100.ToString() + ")");

			// Calculate new fee
			double newFees =
				(vehicleUnlaedenWeightFee + weightFee + vehicleRegistrationFee +
					licenceFee + ctipFee + cargoFee) * (percentageTravel / 100);

			logger.Debug("newFees = (" + vehicleUnlaedenWeightFee.ToString() + "+" +
				weightFee.ToString() + "+" + vehicleRegistrationFee.ToString() + "+" +
				licenceFee.ToString() + "+" + ctipFee.ToString() + "+" + cargoFee.ToString() + ")*" + (percentageTravel / 100).ToString());

			// Stored under a "before round" key, so the sum is left unrounded here. For example,
			// components totalling 500 at 40 percent travel give 200.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees.ToString());
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Collapses the axle count to a rate class: more than two axles gives 3, and anything
		/// else, including 0 or 1, gives 2.
		/// </summary>
		private int getVehicleAxles(VehicleBase vehicle)
		{
			if (vehicle.getAxels() > 2)
			{
				return 3;
			}
			else
			{
				return 2;
			}
		}

		/// <summary>
		/// To calculate the Credit fee
		/// </summary>
		/// <param name="fleet"></param>
		/// <param name="jurisdiction"></param>
		/// <param name="weightGroup"></param>
		/// <param name="vehicle"></param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string logParam = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + logParam);
			// Logged because the service type decides which components are skipped below.
			logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
			logger.Debug("FleetBase = " + fleet + logParam);
			logger.Debug("Jurisdiction = " + jurisdiction + logParam);
			logger.Debug("WeightGroup = " + weightGroup + logParam);
			logger.Debug("VehicleBase = " + vehicle + logParam);

			double creditFees = 0;

			// With no months there is nothing to credit, so the whole calculation is skipped and
			// only a credit of 0 is recorded under CREDIT_FEE_BEFORE_ROUND.
			if (vehicle.getMonths() > 0)
			{
				// Calculate the number of years since the purchase of the vehicle.
				int yearsSincePurchage = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
				// Unlike the new fee, years are counted to the fee computation date rather than to
				// the fleet effective date.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString());
				logger.Debug("YearsInService = " + yearsSincePurchage.ToString());
				// Calculate the vehicle gross weight.
				int maxGrossWeigh = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeigh.ToString());
				logger.Debug("MaximumGrossWeight = " + maxGrossWeigh.ToString());

				// Calculate the Vehicle Unladen Weight.
				int vehicleUnladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
				logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight.ToString());

				// Calculate the vehicle Unladen Weight Fee
				double vehicleUnlaedenWeightFee = 0;
				if (maxGrossWeigh < 10001)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
							FeeTypes.UF + VehicleTypes.AA + getVehicleAxles(vehicle) +
							CarrierTypes.ALL + CommadityClasses.A + 0 +
							vehicle.getFeeComputationDate() + vehicleUnladenWeight + vehicle.getMonths() + true);
					vehicleUnlaedenWeightFee =
						getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF,
							VehicleTypes.AA, getVehicleAxles(vehicle),
							CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), vehicleUnladenWeight,
							vehicle.getMonths(), true);
				}
				// Stored outside the weight test, so heavy vehicles record an unladen fee of 0
				// here, unlike the new-fee path.
				response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, vehicleUnlaedenWeightFee.ToString());
				logger.Debug("VehicleUnlaedenWeightFee = " + vehicleUnlaedenWeightFee.ToString());

				// Calculate the vehicle registration fee.
				double vehicleRegistrationFee = 0;
				//For CR-Low Make login Flexible
				if (!(ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService())))
				{
					// Plate transfer is also skipped here, in addition to the three service types
					// that the new-fee path skips. This lookup passes false as its last argument,
					// where every other lookup passes true.
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() +
							FeeTypes.RF + ((maxGrossWeigh > 10000)? VehicleTypes.TT: VehicleTypes.AA) +
							0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
							vehicle.getFeeComputationDate() + maxGrossWeigh +
							vehicle.getMonths() + false);
					vehicleRegistrationFee =
						getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
							(maxGrossWeigh > 10000)? VehicleTypes.TT: VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), maxGrossWeigh,
							vehicle.getMonths(), false);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, vehicleRegistrationFee.ToString());
					logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationFee.ToString());
				}

				// Calculate the cargo fee.
				double cargoFee = 0;

				double ctipFee = 0;

				// Calculate Weight Fee.
				double weightFee = 0;

				// Only the CVRA weight fee uses this adjusted month count; the cargo, CTIP and
				// licence lookups below still use the vehicle's full months.
				int months = 0;

				// For ADD WITH TRANSFER the weight fee credit is calculated for one period less.
				if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()))
				{
					months = vehicle.getMonths() - 1;				 
				}
				else
				{
					months = vehicle.getMonths();	 
				}
				if (maxGrossWeigh > 10000)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
							FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL +
							CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
							maxGrossWeigh + months + true);
					// With add-with-transfer and a single month, months drops to 0, and the weight
					// fee is set to 0 without a lookup; the key above still records the 0.
					if (months == 0)
					{
						weightFee = 0;
					}
					else
					{
						weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
								0, vehicle.getFeeComputationDate(), maxGrossWeigh, months,
								true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, weightFee.ToString());
					logger.Debug("CVRAMotorVehicleWeightFee = " + weightFee.ToString());
					//For CR-low
					if (!(ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService())))

					{
						// The key and lookup use vehicle.getMonths(), not the reduced months.
						response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() +
								FeeTypes.GF + VehicleTypes.AA + 0 + CarrierTypes.ALL +
								CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
								0 + vehicle.getMonths() + true);
						cargoFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
								0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(),
								true);
						response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, cargoFee.ToString());
						logger.Debug("CVRAMotorVehicleFee = " + cargoFee.ToString());

						// For the Dromara vehicles CTIP is not applicable as they are not allowed on the high way.
						if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
						{

							response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() +
									FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL +
									CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
									maxGrossWeigh + vehicle.getMonths() + true); 
							ctipFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF,
									VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
									0, vehicle.getFeeComputationDate(), maxGrossWeigh, vehicle
											.getMonths(), true);
							response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, ctipFee.ToString());
							logger.Debug("CTIPMotorVehicleFee = " + ctipFee.ToString());
						}
					}
				}

				// Calculate the Licence fee
				double licenceFee = 0;

				// Calculate the license fee
				//For CR-Low Make login Flexible
				if (!(ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService())))

				{
					// Same split as the new fee: UR with the vehicle's months up to 10000 lb, and
					// TR with 12 above that.
					if (maxGrossWeigh < 10001)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() +
								FeeTypes.UR + VehicleTypes.AA + 0 + CarrierTypes.ALL +
								CommadityClasses.A + 0 +
								vehicle.getFeeComputationDate() + yearsSincePurchage +
								vehicle.getMonths() + true); 
						licenceFee =
							getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR,
								VehicleTypes.AA, 0, CarrierTypes.ALL,
								CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(), yearsSincePurchage,
								vehicle.getMonths(), true);
						logger.Debug("VehicleLicenceFee from database = " + licenceFee.ToString());
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() +
								FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL +
								CommadityClasses.A + 0 +
								vehicle.getFeeComputationDate() + yearsSincePurchage + 12 + true); 
						licenceFee =
							getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR,
								VehicleTypes.AA, 0, CarrierTypes.ALL,
								CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(), yearsSincePurchage, 12,
								true);
						logger.Debug("VehicleLicenceFee from database = " + licenceFee.ToString());
					}

					double purchaseprice = vehicle.getPurchasePrice();
					response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, purchaseprice.ToString());
					logger.Debug("Vehicle Purchase price = " + purchaseprice.ToString());
					purchaseprice = getRoundedPurchasePrice(purchaseprice);
					response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, purchaseprice.ToString());
					logger.Debug("Rounded Vehicle Purchase price = " +
						purchaseprice.ToString());

					// Same per-thousand scaling of the rate, applied to the rounded purchase
					// price.
					licenceFee = licenceFee / 1000;
					logger.Debug(
							"VehicleLicenceFee = " + licenceFee.ToString() + " * " +
							purchaseprice.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, licenceFee.ToString() +
							" * " + purchaseprice.ToString()); 
					licenceFee *= purchaseprice;
					licenceFee = roundFee(licenceFee);

					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, licenceFee.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, licenceFee.ToString() +
							" * " + vehicle.getMonths() + " / " + 12);
					// The licence credit is prorated by the vehicle's full months; the
					// add-with-transfer reduction does not apply here.
					licenceFee = licenceFee * vehicle.getMonths() / 12;
					licenceFee = roundFee(licenceFee);
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, licenceFee.ToString());
					logger.Debug("VehicleLicenceFee = " + licenceFee.ToString());
				}

				// Calculate the percentage travel of the vehicle.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				// Uses the old registration's percent of travel rather than the new one.
				percentageTravel = roundPercentageTravel(percentageTravel);
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + vehicleUnlaedenWeightFee.ToString()
						+ "+" + vehicleRegistrationFee.ToString() + "+" + weightFee.ToString() +
						"+" + cargoFee.ToString() + "+" + ctipFee.ToString() + "+" + licenceFee.ToString() +
						")*(" + percentageTravel.ToString() + "/" + 100.ToString() + ")");

				// Calculate credit fee
				logger.Debug(
						"newFees = (" + vehicleUnlaedenWeightFee.ToString() + "+" +
						weightFee.ToString() + "+" + vehicleRegistrationFee.ToString() +
						"+" + licenceFee.ToString() + "+" + ctipFee.ToString() +
						"+" + cargoFee.ToString() + ")*" + (percentageTravel / 100).ToString());
				// The credit is the same six-component sum as the new fee, scaled by the old
				// percent of travel.
				creditFees =
					(vehicleUnlaedenWeightFee + weightFee + vehicleRegistrationFee +
					licenceFee + ctipFee + cargoFee) * (percentageTravel / 100); 
				// Also records the sum before the percentage is applied, which the new-fee path
				// does not do.
				response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, (vehicleUnlaedenWeightFee + weightFee + vehicleRegistrationFee +
					licenceFee + ctipFee + cargoFee).ToString()); 
			}
			// Set after the months test, so a vehicle with zero or negative months records a
			// credit of 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString());
			logger.Debug("creditFees = " + creditFees.ToString());
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

		public double getRoundedPurchasePrice(double x)
		{
			// The cast applies to x before the division, so cents are dropped and then the integer
			// division drops the last two digits. For example, 12345.67 gives 123, and 12456 gives
			// 124.
			int cost = (int)x / 100;
			// An even hundreds count is raised by one, so the result is always an odd multiple of
			// 100. For example, 124 becomes 125, giving 12500, while 123 stays, giving 12300.
			if (cost % 2 == 0)
			{
				cost = cost + 1;
			}
			x = cost * 100;
			return x;
		}

		/// <summary>
		/// Default implementation of the interest calculation; no interest is charged.
		/// </summary>
		/// <param name="interestReateObj"></param>
		/// <param name="totalDueCalc"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns> intrest
		/// </returns>
		public double calculateInterest(InterestReateObj[] interestReateObj, double totalDueCalc, DateTime startDate, DateTime endDate)
		{
			// Ignores all of its arguments and always returns 0.
			return 0;
		}

	}
}
