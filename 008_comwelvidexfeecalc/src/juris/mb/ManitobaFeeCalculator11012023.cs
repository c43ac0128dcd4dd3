/*
 * Computes Manitoba registration charges for one vehicle as a subclass of
 * ManitobaFeeCalculator10062020: a charge for the new registration, a credit for the old one, and
 * the use of stored credits against a vehicle's registration fees. getNewFees and getCreditFees
 * follow the same path. Each picks a rate basis from configuration, gets the maximum gross weight
 * or the seat count, and looks up a base rate through getFeeRate. It then prorates that rate,
 * scales it by percent travel and the exchange rate, and adds a purchase-price tax when the
 * supplement type allows it. Both write every lookup key, rate, formula and intermediate amount
 * into the VehicleFeeResponse, which is their only output. getNumberOfDays and
 * getNumberOfDaysInYear supply the day counts for proration from the fleet dates, and the two
 * consume methods apply a credit capped at the vehicle's total registration fees through the
 * FeeDriver.
 */
using System;
using System.Globalization;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mb
{
	/// <summary>
	/// Overrides the new-fee, credit-fee and credit-consumption entry points of its base
	/// calculator. The rounding helpers, getFeeRate, getFeeType, getVehicleType and debugKey that
	/// it calls unqualified are inherited.
	/// </summary>
	public class ManitobaFeeCalculator11012023 : ManitobaFeeCalculator10062020
	{

		/// <summary>
		/// The <seealso cref="ILog"/> instance used for logging.
		/// </summary>
		// A logger for this class
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator11012023));

				
		/// <summary>
		/// Calculates New fees for a <seealso cref="VehicleBase"/>.
		/// </summary>
		/// <param name="query">
		///            the fee <seealso cref="Query"/> request object </param>
		/// <param name="fleet">
		///            the <seealso cref="FleetBase"/> </param>
		/// <param name="jurisdiction">
		///            the <seealso cref="Jurisdiction"/> </param>
		/// <param name="weightGroup">
		///            the <seealso cref="WeightGroupBase"/> </param>
		/// <param name="vehicle">
		///            the <seealso cref="VehicleBase"/> to calculates new fees </param>
		/// <param name="response">
		///            the to be returned <seealso cref="VehicleFeeResponse"/> </param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			// The vehicle and jurisdiction context is appended to every log line so that the
			// entries for one vehicle can be told apart from others.
			string debugKeyContext = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyContext);
			logger.Debug("Query = " + query + debugKeyContext);
			logger.Debug("FleetBase = " + fleet + debugKeyContext);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyContext);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyContext);
			logger.Debug("VehicleBase = " + vehicle + debugKeyContext);
			double termRate = vehicle.getMonths() / 12;
			// False means both the effective date and the expiry day are counted. Only the
			// day-based proration in the Canadian-dollar path uses this value.
			int numberOfDays = getNumberOfDays(vehicle, fleet, false);
			logger.Debug("termRate = " + termRate);
			string supplementType = query.getSupplementType();
			// -- Retrieving Canadian fee in US dollar configuration
			bool isCalcCanFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			// The rate stays at 1 unless the US-dollar setting is on, so the exchange
			// multiplications below leave the fee unchanged in the Canadian path. The response
			// records either the exchange rate or the day count, matching whichever basis is in
			// use.
			double exchangeRate = 1;
			if(isCalcCanFeeInUsDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			else
			{
				response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, numberOfDays.ToString());
			}

			double feeRate = 0;
			bool isDiffPurchasePrice = false;
			
			var purchasePrice = vehicle.getPurchasePriceCad();
			logger.Debug("purchasePrice = " + purchasePrice);
			
			// Years since purchase are counted up to the fleet effective date and shifted up by
			// one. The shifted value is both what gets recorded and the bracket passed to the
			// tax-rate lookup.
			int yearsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
			logger.Debug("yrsSincePurchased + 1 = " + yearsSincePurchased);
			
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchased.ToString());
			
			int maximumGrossWeight = 0;
			bool isKg = false;
			
			// The kg setting chooses which weight getter is used and which response key is
			// written. isKg then tells each getFeeRate call which unit the bracket value is in.
			if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumGrossWeight.ToString());
				isKg = true;
			}
			else
			{
				maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
			}
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKeyContext);


			// The raw percentage is recorded first. All later math uses the value returned by
			// roundPercentageTravel.
			double percentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel);

			bool isWeightChanged = false;
			
			// An amend is either an AMEND_VEHICLE supplement, or a COMBINED supplement whose
			// response service type is AMEND_VEHICLE. The old weight is read in the same unit as
			// the new one, so the comparison below compares like with like.
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int oldVehicleWeight = 0;

				if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					oldVehicleWeight = response.getOldWeightGroup().getWeightInKg(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				}
				else
				{
					oldVehicleWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				}

				if (oldVehicleWeight != maximumGrossWeight)
				{
					isWeightChanged = true;
				}
			}

			//V5.0.38 - MB CalcOnProdRetro - START - TEST data
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				// The same amend test is repeated so that, for an amend, the price and purchase
				// date of the new vehicle can be compared with the old vehicle held in the
				// response.
				DateTime newVehicleDate = vehicle.getPurchaseDate();
				var oldVehiclePurchasePrice = response.getOldVehicle().getPurchasePriceCad();
				DateTime oldVehicleDate = response.getOldVehicle().getPurchaseDate();
				
				// A change of price or purchase date with an unchanged weight marks an ownership
				// change. This flag is the only way an amend can still be charged tax below, and a
				// weight change suppresses it.
				if ((purchasePrice != oldVehiclePurchasePrice || newVehicleDate != oldVehicleDate) && !isWeightChanged)
				{
					isDiffPurchasePrice = true;
					response.set(HandCalcKeys.OWNERSHIP_CHANGE_EXISTS, "Yes");
				}
			}
			//V5.0.38 - MB CalcOnProdRetro - END - TEST data
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFee = 0;
				double fee;
				double tax;

				if(isCalcCanFeeInUsDollar)
				{
					// In the US-dollar path the rate is looked up for the vehicle's month count
					// and is not prorated by days. The key string concatenates the same arguments
					// passed to getFeeRate, so the lookup can be reproduced from the response.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true, isKg);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,"("+ weightFee + "*(" + percentTravel + "/"+ 100 + ")*" + exchangeRate + ")");
				}
				else
				{
					// The Canadian path looks up the 12-month rate and then prorates it. For
					// example, a rate of 1200 over 183 days of a 365-day year gives 1200*183/365 =
					// 601.64.
					int yearDays = getNumberOfDaysInYear(vehicle, fleet);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, true, isKg);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + numberOfDays + "/" + yearDays + ") *(" + percentTravel + "/"+ 100 + "))");
					weightFee = weightFee * numberOfDays / yearDays;
				}

				// Percent travel is applied first and then the exchange rate, each step going
				// through roundFee, and finally roundToNearestDollar. For example, 601.64 at 50
				// percent is 300.82 before roundFee, and an exchange rate of 1 leaves that
				// unchanged.
				fee = roundFee(weightFee * (percentTravel / 100));
				fee = roundFee(fee * exchangeRate);
				fee = roundToNearestDollar(fee);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, fee.ToString());
				
				tax = 0;
				// Tax is skipped for a WEIGHT_CHANGE supplement or a detected weight change.
				// Otherwise it is charged for any request that is not an amend, and for an amend
				// only when isDiffPurchasePrice is set. When tax is skipped it stays 0 and no tax
				// keys are written.
				if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !isWeightChanged )
				{
					if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) || isDiffPurchasePrice)
					{
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchased + 12 + false);
						// The tax rate uses the tax fee type, with years since purchase as the
						// bracket, a 12-month term and false in place of the flag used for weight
						// lookups.
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchased, 12, false, isKg);
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeRate.ToString());
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,"(" + purchasePrice + "*" + feeRate + "/1000*"+ vehicle.getMonths()+ ")/12*"+ percentTravel +"/"+100);
						// A per-thousand rate is applied to the purchase price, prorated by months
						// rather than days, then scaled by percent travel. For example, a price of
						// 100000 at rate 10 for 6 months at 50 percent gives 100000*0.01*6/12*0.5
						// = 250.
						tax = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentTravel / 100);
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, tax.ToString());
						tax = roundFee(tax);
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, tax.ToString());
					}
				}
				// The total is only written into the response. This method does not round it any
				// further.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, tax + "+" + fee);
				double newFees = tax + fee;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees + debugKeyContext);
				logger.Debug("VehicleFeeResponse = " + response + debugKeyContext);
				logger.Debug("EXIT" + debugKeyContext);
			}
			else
			{
				// Seats take the place of weight here. The year length is read up front, although
				// only the Canadian path uses it.
				int seats = vehicle.getSeats();
				int yearDays = getNumberOfDaysInYear(vehicle, fleet);
				logger.Debug("numberOfSeats = " + seats);
				
				double seatFee = 0;
				
				if(isCalcCanFeeInUsDollar)
				{
					// The seat rate is looked up with vehicle type AA and the seat count as the
					// bracket, whatever the vehicle's own type.
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true);
					seatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true, isKg);
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, seatFee.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFee + "*(" + percentTravel + "/"+ 100 + ")*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + 12 + true);
					seatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, 12, true, isKg);
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, seatFee.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFee + "*(" + numberOfDays + "/" + yearDays + ") *(" + percentTravel + "/"+ 100 + ")");
					seatFee = seatFee * numberOfDays / yearDays;
				}

				// Same rounding chain as the weight fee: percent travel, then exchange rate, then
				// nearest dollar.
				double fee = roundFee(seatFee * (percentTravel / 100));
				fee = roundFee(fee * exchangeRate);
				fee = roundToNearestDollar(fee);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, fee.ToString());

				double tax = 0;
				// Same tax gate as the weight branch. The tax lookup uses the vehicle's own type,
				// not AA.
				if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !isWeightChanged)
				{
					if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) || isDiffPurchasePrice)
					{
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchased + 12 + false);
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchased, 12, false, isKg);
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeRate.ToString());
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,"(" + purchasePrice + "*" + feeRate + "/1000*"+ vehicle.getMonths()+ ")/12*("+ percentTravel +"/"+100+")");
						tax = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentTravel / 100);
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, tax.ToString());
						tax = roundFee(tax);
						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, tax.ToString());
					}
				}

				// The total is written without further rounding, as in the weight branch.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, tax + "+" + fee);
				double newFees = tax + fee;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees + debugKeyContext);
				logger.Debug("VehicleFeeResponse = " + response + debugKeyContext);
				logger.Debug("EXIT" + debugKeyContext);
			}
		}

/// <summary>
		/// Calculates Credit fees for a <seealso cref="VehicleBase"/>.
		/// </summary>
		/// <param name="query">
		///            the fee <seealso cref="Query"/> request object </param>
		/// <param name="fleet">
		///            the <seealso cref="FleetBase"/> </param>
		/// <param name="jurisdiction">
		///            the <seealso cref="Jurisdiction"/> </param>
		/// <param name="weightGroup">
		///            the <seealso cref="WeightGroupBase"/> </param>
		/// <param name="vehicle">
		///            the <seealso cref="VehicleBase"/> to calculates credit fees </param>
		/// <param name="response">
		///            the to be returned <seealso cref="VehicleFeeResponse"/> </param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			string debugKeyContext = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyContext);
			logger.Debug("Query = " + query + debugKeyContext);
			logger.Debug("FleetBase = " + fleet + debugKeyContext);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyContext);
            logger.Debug("WeightGroup = " + weightGroup + debugKeyContext);
            logger.Debug("VehicleBase = " + vehicle + debugKeyContext);
			// A heavy credit needs a Manitoba base jurisdiction, a DELETE_VEHICLE or COMBINED
			// supplement, and a DELETE_VEHICLE service type on the response.
			bool isHeavyCredit = false;
			if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.MANITOBA) &&
			(StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)))
				isHeavyCredit = true;

			// The method runs for a positive month count. For a heavy credit it also runs when
			// months plus one is positive, so a zero month count still produces a credit. When the
			// gate fails, nothing is written to the response.
			if (vehicle.getMonths() > 0 ||(isHeavyCredit && vehicle.getMonths()+1 > 0))
			{
				 
				double termRate = vehicle.getMonths() / 12;
				// For a heavy credit the inclusive extra day is dropped. A 365-day date difference
				// then gives 365 rather than 366.
				int numberOfDays = getNumberOfDays(vehicle, fleet, isHeavyCredit);

				logger.Debug("termRate = " + termRate);
		     	string supplementType = query.getSupplementType();

				// -- Retrieving Canadian fee in US dollar configuration
				bool isCalcCanFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1;
				
				if(isCalcCanFeeInUsDollar)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
					logger.Debug("exchangeRate = " + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, numberOfDays.ToString());
				}
				
				double feeRate = 0;
				
				double purchasePrice = vehicle.getPurchasePriceCad();
				logger.Debug("purchasePrice = " + purchasePrice);
				
				// Here years since purchase run to the vehicle's fee computation date, not to the
				// fleet effective date that getNewFees uses.
				int yearsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
				logger.Debug("yrsSincePurchased + 1 = "+ yearsSincePurchased);
				
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchased.ToString());

				int maximumGrossWeight = 0;
				bool isKg = false;

				if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumGrossWeight.ToString());
					isKg = true;
				}
				else
				{
					maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
				}
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKeyContext);

				// Uses the old percent travel. The raw value is recorded before rounding, as in
				// getNewFees.
				double percentTravel = jurisdiction.getPercentTravelOld();

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());

				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel);

				bool isWeightChanged = false;
			
				// For an amend, the new and old vehicles held in the response are compared, using
				// getWeight for both whatever the kg setting. The weight computed above for this
				// vehicle is not part of the comparison.
				if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					int newVehicleWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldVehicleWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

					if (oldVehicleWeight != newVehicleWeight)
					{
						isWeightChanged = true;
					}
				}
			
	//-------------- recalculation in separate block----------
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					double weightFee = 0;
					double fee;
					double tax;

					if(isCalcCanFeeInUsDollar)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
						weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true, isKg);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "("+ weightFee + "*(" + percentTravel + "/"+ 100 + "))*" + exchangeRate);
					}
					else
					{
						int yearDays = getNumberOfDaysInYear(vehicle, fleet);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + true);
						weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, true, isKg);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + numberOfDays + "/" + yearDays + ") *(" + percentTravel + "/" + 100 + "))");
						weightFee = weightFee * numberOfDays / yearDays;
					}

					fee = roundFee(weightFee * (percentTravel / 100));
					fee = roundFee(fee * exchangeRate);
					fee = roundToNearestDollar(fee);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, fee.ToString());
					
					tax = 0;
					// A vehicle transfer is a COMBINED supplement whose business service is
					// PLATE_TRANSFER. A transfer delete is a COMBINED supplement whose business
					// service is DELETE_VEHICLE.
					bool isVehicleTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
					bool isVehicleTransferDelete = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), SupplementServiceTypes.DELETE_VEHICLE);
			
					// Tax is allowed in two cases. The first is any supplement that is not
					// add-with-transfer, delete, fleet transfer, amend, a combined delete or
					// amend, or a vehicle transfer. The second is a Manitoba base (matched with
					// ==, so case must agree) combined with a delete, add-with-transfer, vehicle
					// transfer or transfer delete.
					if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE,
						SupplementServiceTypes.FLEET_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE) ||
						(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)) ||
					 	isVehicleTransfer) || (query.getBaseJurisdiction() == Jurisdictions.MANITOBA && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER) || isVehicleTransfer || isVehicleTransferDelete))) 
					{

						// Even when the first gate passes, a WEIGHT_CHANGE supplement or a
						// detected weight change still leaves the tax at 0 and its keys unwritten.
						if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !isWeightChanged)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchased + 12 + false);
							feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchased, 12, false, isKg);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feeRate.ToString());
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,"(" + purchasePrice + "*" + feeRate + "/1000*"+ vehicle.getMonths() + ")/12*" + percentTravel + "/"+ 100 );
							tax = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentTravel / 100);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, tax.ToString());
							tax = roundFee(tax);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, tax.ToString());
						}
					}
					// The credit total is written under the CREDIT keys and is not rounded further
					// here.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, tax + "+" + fee);
					double oldFees = tax + fee;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
					logger.Debug("oldFees = " + oldFees + debugKeyContext);
					logger.Debug("VehicleFeeResponse = " + response + debugKeyContext);
					logger.Debug("EXIT" + debugKeyContext);
				}
				else
				{
					// The BS credit branch prices per seat with vehicle type AA, mirroring the
					// seat branch of getNewFees.
					int seats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + seats);
				
					double seatFee = 0;
					
					if(isCalcCanFeeInUsDollar)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true);
						seatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true, isKg);
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, seatFee.ToString());
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatFee + "*(" + percentTravel + "/"+ 100 + ")*" + exchangeRate); 
					}
					else
					{
						// The year length is read only in the Canadian path, where the annual seat
						// rate is prorated by days.
						int yearDays = getNumberOfDaysInYear(vehicle, fleet);
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + 12 + true);
						seatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, 12, true, isKg);
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, seatFee.ToString());
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatFee + "*(" + numberOfDays + "/" + yearDays + ") *(" + percentTravel + "/" + 100 + ")");
						seatFee = seatFee * numberOfDays / yearDays;
					}

					double fee = roundFee(seatFee * (percentTravel / 100));
					fee = roundFee(fee * exchangeRate);
					fee = roundToNearestDollar(fee);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, fee.ToString());

					double tax = 0;
					bool isVehicleTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
					bool isVehicleTransferDelete = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), SupplementServiceTypes.DELETE_VEHICLE);
				
					// Same gate as the weight branch with the supplement types listed in a
					// different order. The result is the same.
					if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE,
						SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER) ||
						(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)) ||
					 	isVehicleTransfer) || (query.getBaseJurisdiction() == Jurisdictions.MANITOBA && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER) || isVehicleTransfer || isVehicleTransferDelete))) 
					{

						if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !isWeightChanged)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchased + 12 + false);
							feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchased, 12, false, isKg);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feeRate.ToString());
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,"(" + purchasePrice + "*" + feeRate + "/1000*"+ vehicle.getMonths()+ ")/12*(" + percentTravel + "/"+ 100 + ")");
							tax = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentTravel / 100);
						}
					}
					// Unlike the weight branch, the raw tax, its rounded value and their keys are
					// written here even when the gates leave tax at 0.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, tax.ToString());
					tax = roundFee(tax);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, tax.ToString());
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, tax + "+" + fee);
					double oldFees = tax + fee;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
					logger.Debug("oldFees = " + oldFees + debugKeyContext);
					logger.Debug("VehicleFeeResponse = " + response+ debugKeyContext);
					
					logger.Debug("EXIT" + debugKeyContext);
				}
			}
		}

		/// <summary>
		/// Gets the number of days from effective date to the fleet expiry date.
		/// </summary>
		/// <param name="vehicle"> the <seealso cref="VehicleBase"/> </param>
		/// <param name="fleet"> the <seealso cref="FleetBase"/> </param>
		/// <param name="isDeleteVehicle">    if the request is delete vehicle </param>
		/// <returns> the number of days </returns>
		protected int getNumberOfDays(VehicleBase vehicle, FleetBase fleet, bool isDeleteVehicle)
		{
			// If parsing fails, the expiry date stays at DateTime's default value and the day
			// count is taken from that.
			DateTime fleetExpiryDate = new DateTime();
			try
			{
				// The day is the last calendar day of the expiry month. For example, month 10 of
				// 2024 gives 31.
				int daysInMonth = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
				string dayInMonth = daysInMonth.ToString();
				// The month/day/year string is parsed by Convert.ToDateTime under the invariant
				// culture. The day is the last day of the expiry month.
				string vExpiryDate = fleet.getFleetExpiryMonth() + "/" + dayInMonth + "/" + fleet.getFleetExpiryYear();
				fleetExpiryDate = Convert.ToDateTime(vExpiryDate, CultureInfo.InvariantCulture);
			}
			catch (System.FormatException)
			{
				logger.Error("Error in SK");
			}
			DateTime efetiveDate = fleet.getEffectiveDate();
			DateTime dt1 = efetiveDate;
			DateTime dt2 = fleetExpiryDate;

			TimeSpan ts = dt2.Subtract(dt1);

			// The count includes both ends. Effective 2023-11-01 and expiry 2024-10-31 are 365
			// days apart, so this gives 366, or 365 when isDeleteVehicle is set.
			int days = ts.Days + 1;
			if (isDeleteVehicle)
			{
				days = ts.Days;
			}
			return days;
		}
	/// <summary>
		/// Gets the number of days in the registration year: 366 if a leap February falls
		/// between the fleet effective date and the fleet expiry date, otherwise 365.
		/// </summary>
		/// <param name="vehicle"> the <seealso cref="VehicleBase"/> </param>
		/// <param name="fleet"> the <seealso cref="FleetBase"/> </param>
		/// <returns> the number of days of the registration year. </returns>
	protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
		{
			bool isLeapYear = false;
			
			// The effective date comes from the FleetEffectiveDate property. The expiry date is
			// the last day of the expiry month, built directly without parsing.
			DateTime effectiveDate = fleet.FleetEffectiveDate;    
			DateTime expiryDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));

			// The loop steps to the next February 1 after each check and stops at the first leap
			// February before the expiry date. Effective 2023-11-01 jumps to 2024-02-01, which is
			// a leap year, so the result is 366. Effective 2022-03-15 with expiry 2023-02-28
			// checks 2023-02-01 (not leap), then 2024-02-01 (past expiry), so the result is 365.
			while (effectiveDate < expiryDate)
			{
				if (effectiveDate.Month == 2)
				{       
					if (DateTime.IsLeapYear(effectiveDate.Year))
					{
						isLeapYear = true;
						break;
					}
					else
						effectiveDate = effectiveDate.AddYears(1);
				}
				else 
				{
					if (effectiveDate.Month < 2)
					{
						// A date in January moves to February 1 of the same year. Later months
						// move to February 1 of the next year.
						effectiveDate = new DateTime(effectiveDate.Year, 2, 1);
					}
					else
					{
						effectiveDate = new DateTime(effectiveDate.Year + 1, 2, 1);
					}
				}
			}
			if (isLeapYear)
			{
				return 366;
			}
			else
			{
				return 365;
			}
		}

		/// <summary>
		/// Applies a stored credit to this vehicle's supplement. The amount applied is the smaller
		/// of the credit and the vehicle's total registration fees, and nothing is done when the
		/// credit is not positive.
		/// </summary>
		public override void consumeCreditFee(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
			decimal reduceFee = 0;

			VehicleBase vehicleBase = request.getVehicleFee().getNewVehicleBase();
			// The vehicle id comes from the new vehicle base and is converted to an int for the
			// FeeDriver calls.
			int vehId = Convert.ToInt32(vehicleBase.getVehicleId());
			
			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

			// Both amounts are read for the same account, fleet, registration year and month,
			// supplement and vehicle.
			decimal vehicleFeeAmount = feeDriver.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), vehId);
			decimal totalVehRegFee = feeDriver.getTotalVehRegFees2(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), vehId);

			if(vehicleFeeAmount > 0)
			{
				// This caps the reduction at the total fees. For example, a credit of 300 against
				// fees of 250 applies 250, and a credit of 200 applies 200.
				if(totalVehRegFee >= vehicleFeeAmount)
				{
					reduceFee = vehicleFeeAmount;
				}
				else
				{
					reduceFee = totalVehRegFee;
				}
				// The capped amount is passed as the reduction, with 0 as the last argument.
				feeDriver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(),
					request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(),vehId,
					reduceFee, 0);
			}
			
			logger.Debug("EXIT");
		}
		
		/// <summary>
		/// Same capping logic as consumeCreditFee. Every FeeDriver call also takes the correction
		/// id from the query, so it works on the error-correction records.
		/// </summary>
		public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
			decimal reduceFee = 0;

			VehicleBase vehicleBase = request.getVehicleFee().getNewVehicleBase();
			int vehId = Convert.ToInt32(vehicleBase.getVehicleId());
			
			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

			// Both amounts are read from the error-correction versions of the lookups, keyed
			// additionally by the correction id.
			decimal vehicleFeeAmount = feeDriver.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), vehId, request.getQuery().getCorUid());
			decimal totalVehRegFee = feeDriver.getTotalVehRegFees2ForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), vehId, request.getQuery().getCorUid());

			if(vehicleFeeAmount > 0)
			{
				// The reduction is the smaller of the credit and the total fees, as in
				// consumeCreditFee.
				if(totalVehRegFee >= vehicleFeeAmount)
				{
					reduceFee = vehicleFeeAmount;
				}
				else
				{
					reduceFee = totalVehRegFee;
				}
				feeDriver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(),
					request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(),vehId, request.getQuery().getCorUid(),
					reduceFee, 0);
			}
			
			logger.Debug("EXIT");
		}
	}
}
