/*
 * Works out the Manitoba registration fees for one vehicle. getNewFees prices the new registration
 * and getCreditFees prices the credit for the old one, and each writes the inputs, lookup keys,
 * formula text and results into the response under HandCalcKeys entries. Both methods follow the
 * same steps. They read the exchange-rate setting, work out years since purchase, gross weight and
 * the rounded travel percentage, and decide whether this is a weight-changing amendment. Next they
 * look up a weight fee, or a seat fee for buses, and add a purchase-price tax unless the amendment
 * or a weight-change supplement rules it out. Lookup and rounding helpers come from the base
 * calculator.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mb
{
	/// <summary>
	/// Extends the earlier Manitoba calculator and overrides only the two fee methods, so
	/// getFeeRate, getFeeType, getVehicleType, roundFee, roundToNearestDollar,
	/// roundPercentageTravel and getYearsSincePurchage all resolve to inherited code.
	/// </summary>
	public class ManitobaFeeCalculator01012014 : ManitobaFeeCalculator08012013
	{
		/// <summary>
		/// One static logger serves every instance, and each message carries a per-call debugKey so
		/// lines from different vehicles can be told apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator01012014));


		/// <summary>
		/// Fills the NEW_ keys and NEW_FEE_BEFORE_ROUND on the response and returns nothing. The
		/// sum it leaves is not rounded as a whole here. Only the weight fee or seat fee is rounded
		/// to a whole dollar.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// The supplement type decides two things below: whether an amendment counts as an
			// adjustment, and whether the tax part is skipped for weight-change supplements.
			String supType = query.getSupplementType();

			String debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double termRate = (vehicle.getMonths() / 12);
			logger.Debug("termRate = " + termRate);

			bool calcInUS;

			// The setting is read again on every call. When it is false, exchangeRate stays 1, the
			// multiplications below leave amounts in Canadian dollars, and no exchange rate is
			// recorded.
			calcInUS = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			double exchangeRate = 1;

			if (calcInUS)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}

			double feeRate = 0;

			// The tax is always charged on the Canadian purchase price. The exchange rate is
			// applied only to the weight fee or seat fee.
			double purchasePrice = vehicle.getPurchasePriceCad();
			logger.Debug("purchasePrice = " + purchasePrice);
			// TO BE CONSISTENT WITH MANUAL CALCULATION, IF CURRENT YEAR IS 2007 AND THE VEHICLE WAS
			// PURCHASED IN FEB 2003, THE YRSSINCEPURCHASED = 4 + 1 = 5.
			int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
			// Years since purchase are counted here up to the fleet effective date, while
			// getCreditFees counts to the vehicle's fee computation date. The +1 makes a vehicle
			// bought within the last year count as year 1 in the tax table.
			logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");
			// The weight-group number is turned into a gross weight for this jurisdiction, and
			// that weight is the band value for the weight-fee lookup.
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

			// The raw travel percentage is recorded before rounding, but every formula and amount
			// below uses the rounded value.
			double percentageTravel = jurisdiction.getPercentTravelNew();

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
			percentageTravel = roundPercentageTravel(percentageTravel);

			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			bool adjustment = false;

			// An amendment counts as an adjustment only when the supplement itself is an
			// amendment, or is combined and this response's service type is an amendment. It also
			// requires the gross weight to have changed.
			if (StringUtils.equalsIgnoreCaseOr(supType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supType, SupplementServiceTypes.COMBINED) && (StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))))
			{
				// The previous vehicle's weight, taken from the response's old weight group, is
				// compared with the weight just worked out for this vehicle. Equal weights leave
				// adjustment false.
				int wmg = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (!(wmg == maximumGrossWeight))
				{
					adjustment = true;
				}
			}

			// Buses (BS) are charged by seat count. Every other vehicle type is charged by gross
			// weight.
			if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
			{
				double weightFee = 0;
				// The key text is the same arguments as the getFeeRate call below, joined
				// together, so it shows which table row was used. Change both together or the
				// recorded key will stop matching the lookup.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() + 
				                                                                getFeeType(vehicle, false) + 
				                                                                getVehicleType(vehicle) + 
				                                                                0 + 
				                                                                CarrierTypes.ALL + 
				                                                                CommadityClasses.A + 
				                                                                0 + 
				                                                                vehicle.getFeeComputationDate() + 
				                                                                maximumGrossWeight + 
				                                                                vehicle.getMonths() + 
				                                                                true);
				// Gross weight fills the band argument and the vehicle's own months fill the term
				// argument, so the returned rate is already the rate for that term.
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee + "");

				if (calcInUS)
				{
					// The formula text is only for display. It repeats the calculation at the next
					// rounding step and adds the exchange-rate factor only when converting.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + percentageTravel + "/" + 100 + "))*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + percentageTravel + "/" + 100 + "))");
				}

				// Example: rate 1000, travel 25, exchange rate 1 gives 1000*25/100*1 = 250, which
				// roundFee then rounds before the whole-dollar rounding.
				weightFee = roundFee(weightFee * percentageTravel / 100 * exchangeRate);

		// The amount is rounded a second time to a whole dollar, and this whole-dollar amount is
		// what goes into the total.
		weightFee = roundToNearestDollar(weightFee);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");

				double taxFee = 0;

				// A weight-change supplement or a weight-changing amendment leaves taxFee at 0,
				// and then the tax keys are not written at all.
				if (!StringUtils.equalsIgnoreCaseOr(supType, SupplementServiceTypes.WEIGHT_CHANGE) && !adjustment)
				{

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + 
					                                                        getFeeType(vehicle, true) + 
					                                                        getVehicleType(vehicle) + 
					                                                        0 + 
					                                                        CarrierTypes.ALL + 
					                                                        CommadityClasses.A + 
					                                                        0 + 
					                                                        vehicle.getFeeComputationDate() + 
					                                                        yrsSincePurchased + 
					                                                        12 + 
					                                                        false);
					// In this call the band argument holds years since purchase rather than
					// weight, and the term is fixed at 12 months. The vehicle's real months are
					// applied in the formula instead.
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeRate + "");
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + feeRate + "/1000*" + vehicle.getMonths() + ")/12*" + percentageTravel + "/" + 100);

					// The rate is per thousand of purchase price and is prorated by months over
					// 12. Example: 50000*(4/1000)*6/12*(25/100) = 25. The tax amount is neither
					// rounded nor converted here.
					taxFee = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee + "");
				}

				// The total is the unrounded tax plus the whole-dollar weight fee, recorded both
				// as an expression and as a value.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxFee + "+" + weightFee);
				double newFees = (taxFee + weightFee);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
				logger.Debug("newFees = " + newFees + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
			else
			{
				// The seat count takes the place of gross weight as the band value for the bus
				// seat-fee lookup.
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);

				double seatFees = 0;

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + 
				                                                        getFeeType(vehicle, false) + 
				                                                        VehicleTypes.AA + 
				                                                        0 + 
				                                                        CarrierTypes.ALL + 
				                                                        CommadityClasses.A + 
				                                                        0 + 
				                                                        vehicle.getFeeComputationDate() + 
				                                                        numberOfSeats + 
				                                                        vehicle.getMonths() + 
				                                                        true);
				// The seat fee is always looked up under vehicle type AA, whatever the bus's own
				// type. The tax lookup below uses getVehicleType(vehicle).
				seatFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, seatFees + "");

				if (calcInUS)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFees + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFees + "*(" + percentageTravel + "/" + 100 + ")");
				}

				// The seat fee is scaled by the rounded travel percentage and the exchange rate,
				// then rounded twice in the same way as the weight fee.
				seatFees = roundFee(seatFees * (percentageTravel / 100) * exchangeRate);

		seatFees = roundToNearestDollar(seatFees);

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, seatFees + "");


				double taxFee = 0;

				// The same skip rule as the non-bus path: no tax for weight-change supplements or
				// weight-changing amendments.
				if (!StringUtils.equalsIgnoreCaseOr(supType, SupplementServiceTypes.WEIGHT_CHANGE) && !adjustment)
				{

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + 
					                                                        getFeeType(vehicle, true) + 
					                                                        getVehicleType(vehicle) + 
					                                                        0 + 
					                                                        CarrierTypes.ALL + 
					                                                        CommadityClasses.A + 
					                                                        0 + 
					                                                        vehicle.getFeeComputationDate() + 
					                                                        yrsSincePurchased + 
					                                                        12 + 
					                                                        false);
					// The tax rate comes from the same years-since-purchase table as for other
					// vehicles, keyed by the vehicle's actual type.
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeRate + "");
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + feeRate + "/1000*" + vehicle.getMonths() + ")/12*(" + percentageTravel + "/" + 100 + ")");

					taxFee = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee + "");
				}

				// The total is the unrounded tax plus the whole-dollar seat fee.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxFee + "+" + seatFees);
				double newFees = (taxFee + seatFees);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
				logger.Debug("newFees = " + newFees + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
		}


		/// <summary>
		/// Prices the credit for the old registration and writes the OLD_ and CREDIT_ keys. When
		/// the vehicle has no months left, it only logs and writes nothing to the response.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			String debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// The month guard means a vehicle with a term of zero or fewer months gets no credit
			// figures on the response at all.
			if (vehicle.getMonths() > 0)
			{
				double termRate = vehicle.getMonths() / 12;
				logger.Debug("termRate = " + termRate);
				string supType = query.getSupplementType();

				bool calcInUS;

				// The same configuration switch as in getNewFees. Here the rate is recorded under
				// OLD_EXCHANGE_RATE.
				calcInUS = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

				double exchangeRate = 1;

				if (calcInUS)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				double feeRate = 0;

				double purchasePrice = vehicle.getPurchasePriceCad();
				logger.Debug("purchasePrice = " + purchasePrice);
				// TO BE CONSISTENT WITH MANUAL CALCULATION, IF CURRENT YEAR IS 2007 AND THE VEHICLE WAS
				// PURCHASED IN FEB 2003, THE YRSSINCEPURCHASED = 4 + 1 = 5.
				int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
				// Years are counted up to the vehicle's fee computation date. This is how the
				// credit side differs from the new-fee side.
				logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);

				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

				// The old travel percentage is used here. As on the new side, it is recorded raw
				// and then rounded before use.
				double percentageTravel = jurisdiction.getPercentTravelOld();

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
				percentageTravel = roundPercentageTravel(percentageTravel);

				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				bool adjustment = false;

				if (StringUtils.equalsIgnoreCaseOr(supType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supType, SupplementServiceTypes.COMBINED) && (StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))))
				{
					// Both weights come from the vehicles stored on the response, not from the
					// vehicle parameter, so the response must already hold the new and old
					// vehicles and weight groups for amendments.
					int wmg = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int owmg = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					// A difference between the old and new gross weights marks an adjustment,
					// which drops the tax part of the credit.
					if (!(owmg == wmg))
					{
						adjustment = true;
					}
				}

				if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
				{
					double weightFee = 0;

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + 
					                                                          getFeeType(vehicle, false) + 
					                                                          getVehicleType(vehicle) + 
					                                                          0 + 
					                                                          CarrierTypes.ALL + 
					                                                          CommadityClasses.A + 
					                                                          0 + 
					                                                          vehicle.getFeeComputationDate() + 
					                                                          maximumGrossWeight + 
					                                                          vehicle.getMonths() + 
					                                                          true);
					// The weight-fee lookup uses the same arguments as in getNewFees, applied to
					// the old vehicle's weight and months.
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee + "");

					if (calcInUS)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + percentageTravel + "/" + 100 + "))*" + exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + percentageTravel + "/" + 100 + "))");
					}

					// The old weight fee gets the same scaling, exchange rate and two-stage
					// rounding as the new one.
					weightFee = roundFee(weightFee * percentageTravel / 100 * exchangeRate);

		weightFee = roundToNearestDollar(weightFee);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");

					double taxFee = 0;

					// The credit skips the tax under the same conditions as the new fee, so both
					// sides leave it out together.
					if (!StringUtils.equalsIgnoreCaseOr(supType, SupplementServiceTypes.WEIGHT_CHANGE) && !adjustment)
					{

						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + 
						                                                        getFeeType(vehicle, true) + 
						                                                        getVehicleType(vehicle) + 
						                                                        0 + 
						                                                        CarrierTypes.ALL + 
						                                                        CommadityClasses.A + 
						                                                        0 + 
						                                                        vehicle.getFeeComputationDate() + 
						                                                        yrsSincePurchased + 
						                                                        12 + 
						                                                        false);
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);

						response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feeRate + "");
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + feeRate + "/1000*" + vehicle.getMonths() + ")/12*" + percentageTravel + "/" + 100);

						// The same per-thousand, month-prorated tax formula as in getNewFees, with
						// the old travel percentage.
						taxFee = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);

					}

					// Unlike getNewFees, the tax amount is written even when it was skipped, so it
					// then shows as 0.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee + "");
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + weightFee);
					// The credit total before any final rounding is the unrounded tax plus the
					// whole-dollar weight fee.
					double oldFees = (taxFee + weightFee);
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
					logger.Debug("oldFees = " + oldFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
				else
				{ // FBS
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);

					double seatFees = 0;

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + 
					                                                        getFeeType(vehicle, false) + 
					                                                        VehicleTypes.AA + 
					                                                        0 + 
					                                                        CarrierTypes.ALL + 
					                                                        CommadityClasses.A + 
					                                                        0 + 
					                                                        vehicle.getFeeComputationDate() + 
					                                                        numberOfSeats + 
					                                                        vehicle.getMonths() + 
					                                                        true);
					// The old seat fee is also looked up under vehicle type AA, with the seat
					// count as the band value.
					seatFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, seatFees + "");

					if (calcInUS)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatFees + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatFees + "*(" + percentageTravel + "/" + 100 + ")");
					}

					// The same conversion and two-stage rounding as the new seat fee.
					seatFees = roundFee(seatFees * (percentageTravel / 100) * exchangeRate);

		seatFees = roundToNearestDollar(seatFees);

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, seatFees + "");


					double taxFee = 0;

					// The tax is skipped for weight-change supplements and weight-changing
					// amendments, as everywhere else in this class.
					if (!StringUtils.equalsIgnoreCaseOr(supType, SupplementServiceTypes.WEIGHT_CHANGE) && !adjustment)
					{

						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + 
						                                                        getFeeType(vehicle, true) + 
						                                                        getVehicleType(vehicle) + 
						                                                        0 + 
						                                                        CarrierTypes.ALL + 
						                                                        CommadityClasses.A + 
						                                                        0 + 
						                                                        vehicle.getFeeComputationDate() + 
						                                                        yrsSincePurchased + 
						                                                        12 + 
						                                                        false);
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);

						response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feeRate + "");
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + feeRate + "/1000*" + vehicle.getMonths() + ")/12*(" + percentageTravel + "/" + 100 + ")");

						// The tax is computed on the Canadian purchase price without the exchange
						// rate, just as for non-bus vehicles.
						taxFee = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);

					}

					// On this bus credit path the tax amount is written even when it is 0.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee + "");

					// The credit total is the unrounded tax plus the whole-dollar seat fee,
					// recorded as an expression and as a value.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + seatFees);
					double oldFees = (taxFee + seatFees);
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
					logger.Debug("oldFees = " + oldFees + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
			}
		}

	} // End of class

} // End of namespace
