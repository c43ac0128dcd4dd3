/*
 * Computes Manitoba registration fees for one vehicle through two overrides of the parent
 * calculator. getNewFees fills the NEW_ entries of the response, and getCreditFees fills the OLD_
 * and CREDIT_ entries. Both follow the same path: read the term, an optional exchange rate, the
 * purchase price, the years since purchase, the maximum gross weight and the rounded travel
 * percentage, then branch on vehicle type. Vehicles of type VehicleTypes.BS are rated by seat
 * count and every other type by maximum gross weight, and both branches add an operating tax
 * derived from the purchase price and a second getFeeRate lookup. Every intermediate value, lookup
 * key and formula text is written into the response as a string, and the response is the only
 * output.
 */
namespace com.welvidex.feecalc.juris.mb
{
	using System;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using Query = com.welvidex.feecalc.busobj.Query;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;
	using ConfigManager = com.welvidex.feecalc.util.ConfigManager;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;

	/// <summary>
	/// 
	/// Manitoba's fee computation is fairly complex (compared to other jurisdictions that
	/// base the weight fee entirely on the weight group and the vehicle types).  It
	/// includes, where applicable:
	/// 
	/// * The weight group of the vehicle and the jurisdictions in the fleet.
	/// * The term of the registration and the purchase price of each vehicle.
	/// * The compuation of the operating rate for each jurisidiction registred
	///   to operate in Manitoba.
	/// 
	/// </summary>
	public class ManitobaFeeCalculator08012013 : ManitobaFeeCalculator05012013
	{

		/// <summary>
		/// Static logger shared by both overrides; each message they write has the debugKey suffix
		/// appended.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator08012013));

		/// <summary>
		/// getting new fees for MB from August 1st 2013.
		/// </summary>
		/// <param name="query">query to be executed</param>
		/// <param name="fleet">the fleet</param>
		/// <param name="jurisdiction">the jurisdiction of the MB</param>
		/// <param name="response">the response</param>
		/// <param name="weightGroup">the weight group rule for the fleet</param>
		/// <param name="vehicle">the vehicle to be calculated</param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			// Built once and appended to each log line below, including the ENTRY and EXIT markers
			// that bracket this call's output.
			string debugMsg = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugMsg);
			logger.Debug("Query = " + query + debugMsg);
			logger.Debug("FleetBase = " + fleet + debugMsg);
			logger.Debug("Jurisdiction = " + jurisdiction + debugMsg);
			logger.Debug("WeightGroup = " + weightGroup + debugMsg);
			logger.Debug("VehicleBase = " + vehicle + debugMsg);


			// Integer months are cast to double first, so 6 months gives 0.5 rather than the 0
			// that integer division would give.
			double termRate = (double)vehicle.getMonths() / 12;
			logger.Debug("termRate = " + termRate);

			// calculate canadian with US exchang rate
			bool calcCanadianWithExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			// The default of 1 leaves the weight and seat fees unchanged when the configuration
			// flag is off, so the same multiplication works in both modes; the rate is recorded
			// under NEW_EXCHANGE_RATE only when the flag is on.
			double usExchangeRate = 1;
			if (calcCanadianWithExchangeRate)
			{
				usExchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + usExchangeRate);
				logger.Debug("exchangeRate = " + usExchangeRate);
			}

			// according to the app doc, the weight fee is calculated as per weight group, while
			// the operator tax is calculated according the vehicle purchase amount, therefore, it has different percentage calculation
			double operatingFee = 0.0F;

			// The Canadian-dollar purchase price is the base of the operating tax; it is recorded
			// in the response as is.
			double purchasePrice = vehicle.getPurchasePriceCad();
			logger.Debug("purchasePrice = " + purchasePrice);

			// Years are counted up to the fleet's effective date, while getCreditFees counts to
			// the vehicle's fee computation date. The +1 shifts the count so that a result of 0
			// from getYearsSincePurchage becomes 1, and this value is the lookup value for the
			// operating tax rate.
			int yrsSincePurchased = (getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1);
			logger.Debug("yrsSincePurchased + 1 = " + (yrsSincePurchased));

			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yrsSincePurchased);

			// Looked up by the vehicle's weight group number and the jurisdiction code; it selects
			// the weight fee rate on the non-BS path but is recorded for BS vehicles too.
			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);

			logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugMsg);

			// The unrounded percentage is what goes into the response, while the value returned by
			// roundPercentageTravel is what every formula and fee below uses.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			// MB has different calc for Bus vehicle type
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFeeRate = 0.0;
				// The key text concatenates, in order, the same values passed to getFeeRate on the
				// next line, so a change to either call's arguments has to be mirrored in the
				// other to keep the recorded key accurate.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + "" + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
				// Weight fee lookup: fee type from getFeeType(vehicle, false), the vehicle's own
				// type, fixed 0, CarrierTypes.ALL, CommadityClasses.A and 0 values, the fee
				// computation date, maxGrossWeight and the term in months, with a final true; the
				// tax lookup below passes false instead.
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + weightFeeRate);

				if (calcCanadianWithExchangeRate)
				{
					// Only the formula text depends on the flag; the calculation always multiplies
					// by usExchangeRate, which stays 1 when the flag is off.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFeeRate + "*(" + percentageTravel + "/" + 100 + "))*" + usExchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFeeRate + "*(" + percentageTravel + "/" + 100 + "))");
				}
				// Example: rate 1200 and a rounded travel share of 40 give 1200 * 40 / 100 * 1 =
				// 480, which is then passed through roundFee and roundToNearestDollar in turn.
				double weightFee = roundFee(weightFeeRate * percentageTravel / 100 * usExchangeRate);
				// round to nearest dollar
				weightFee = roundToNearestDollar(weightFee);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);

				// The operating tax rate uses fee type getFeeType(vehicle, true), with
				// yrsSincePurchased where the weight fee passed maxGrossWeight and a fixed 12
				// where it passed the term months.
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + "" + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);
				operatingFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + operatingFee);

				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + operatingFee + "/1000*" + vehicle.getMonths() + ")/12*" + percentageTravel + "/" + 100);
				// The rate applies per 1000 of purchase price, prorated by months over 12 and by
				// travel share; the exchange rate is not applied here. Example: 50000 at rate 5
				// for 6 months and 40 percent travel gives 50000 * 0.005 * 6 / 12 * 0.4 = 50. The
				// result is left unrounded.
				double operatingFeeTax = purchasePrice * (operatingFee / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);

				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + operatingFeeTax);

				response.set(HandCalcKeys.NEW_FEE_COMPUTE, operatingFeeTax + "+" + weightFee);
				// This is the sum of the unrounded tax and the dollar-rounded weight fee, stored
				// as the before-round total; this method rounds it no further.
				double newFees = operatingFeeTax + weightFee;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

				logger.Debug("newFees = " + newFees + debugMsg);
				logger.Debug("VehicleFeeResponse = " + response + debugMsg);
				logger.Debug("EXIT" + debugMsg);
			}
			else
			{
				// The seat count takes the place of maxGrossWeight as the lookup value on this
				// path.
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				// weight fee calculation
				double weightFeeRate = 0.0F;
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
				// The seat fee lookup passes VehicleTypes.AA rather than the vehicle's own type,
				// with numberOfSeats and the term months; the key text on the line before mirrors
				// these arguments.
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, "" + weightFeeRate);
				if (calcCanadianWithExchangeRate)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, weightFeeRate + "*(" + percentageTravel + "/" + 100 + ")*" + usExchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, weightFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
				}
				// Computed like the weight fee: the rate times the rounded travel percentage over
				// 100, times the exchange rate, then roundFee and roundToNearestDollar.
				double weightFee = roundFee(weightFeeRate * (percentageTravel / 100) * usExchangeRate);
				// round to nearest dollar
				weightFee = roundToNearestDollar(weightFee);

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + weightFee);

				// The operating tax lookup matches the non-BS path and still uses
				// getVehicleType(vehicle), not VehicleTypes.AA.
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + "" + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);
				operatingFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + operatingFee);

				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + operatingFee + "/1000*" + vehicle.getMonths() + ")/12*(" + percentageTravel + "/" + 100 + ")");
				double operatingFeeTax = purchasePrice * (operatingFee / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);

				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + operatingFeeTax);

				response.set(HandCalcKeys.NEW_FEE_COMPUTE, operatingFeeTax + "+" + weightFee);
				// Stored under the same NEW_FEE_COMPUTE and NEW_FEE_BEFORE_ROUND keys as the
				// weight path, so the response carries one total whichever branch ran.
				double newFees = operatingFeeTax + weightFee;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

				logger.Debug("newFees = " + newFees + debugMsg);
				logger.Debug("VehicleFeeResponse = " + response + debugMsg);
				logger.Debug("EXIT" + debugMsg);
			}
		}

		/// <summary>
		/// getting credit fees for MB from August 1st 2013.
		/// </summary>
		/// <param name="query">query to be executed</param>
		/// <param name="fleet">the fleet</param>
		/// <param name="jurisdiction">the jurisdiction of the MB</param>
		/// <param name="response">the response</param>
		/// <param name="weightGroup">the weight group rule for the fleet</param>
		/// <param name="vehicle">the vehicle to be calculated</param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugMsg = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugMsg);
			logger.Debug("Query = " + query + debugMsg);
			logger.Debug("FleetBase = " + fleet + debugMsg);
			logger.Debug("Jurisdiction = " + jurisdiction + debugMsg);
			logger.Debug("WeightGroup = " + weightGroup + debugMsg);
			logger.Debug("VehicleBase = " + vehicle + debugMsg);

			// if this is removing fee then don't go through the calculation
			// if they want, the manitoba administration can make refund in the
			// back end
			if (vehicle.getMonths() > 0)
			{

				// Everything below runs only for a term of more than zero months; with zero or
				// negative months the method returns without setting any OLD_ or CREDIT_ entries.
				double termRate = (double)(vehicle.getMonths()) / 12;
				logger.Debug("termRate = " + termRate);
				// Read once here; it decides below whether the operating tax part of the credit is
				// computed or left at 0.
				string supplementServiceType = query.getSupplementType();

				// calculate canadian with US exchang rate
				bool calcCanadianWithExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double usExchangeRate = 1;
				if (calcCanadianWithExchangeRate)
				{
					// This checks the same configuration flag as getNewFees, but records the rate
					// under OLD_EXCHANGE_RATE.
					usExchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, "" + usExchangeRate);
					logger.Debug("exchangeRate = " + usExchangeRate);
				}

				double operatingFee = 0.0F;

				double purchasePrice = vehicle.getPurchasePriceCad();
				logger.Debug("purchasePrice = " + purchasePrice);

				// Unlike getNewFees, the years are counted to the vehicle's fee computation date
				// rather than the fleet's effective date, still plus 1.
				int yrsSincePurchased = (getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1);
				logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);

				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + (yrsSincePurchased));

				int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);

				logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugMsg);

				// The credit uses the old travel percentage where getNewFees uses the new one; it
				// is recorded unrounded and then rounded for the formulas.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				// MB has different calc for Bus vehicle type
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{

					double weightFeeRate = 0.0;

					// This is the same lookup as the new-fee weight path, so the key text and the
					// getFeeRate call must stay in step here as well.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + "" + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
					weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + weightFeeRate);

					if (calcCanadianWithExchangeRate)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFeeRate + "*(" + percentageTravel + "/" + 100 + "))*" + usExchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFeeRate + "*(" + percentageTravel + "/" + 100 + "))");
					}
					double weightFee = roundFee(weightFeeRate * percentageTravel / 100 * usExchangeRate);
					// round to nearest dollar
					weightFee = roundToNearestDollar(weightFee);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);

					// Starts at 0, so a credit for one of the excluded supplement types consists
					// of the weight fee only, and 0 is what gets recorded as the tax.
					double operatingFeeTax = 0.0;

					// added supplementServiceType
					if (!StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER }))
					{
						// Reached only when StringUtils.equalsIgnoreCaseOr finds no match among
						// ADD_WITH_TRANSFER, AMEND_VEHICLE, DELETE_VEHICLE and FLEET_TRANSFER; the
						// lookup and formula then match getNewFees.
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + "" + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);
						operatingFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + operatingFee);

						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + operatingFee + "/1000*" + vehicle.getMonths() + ")/12*" + percentageTravel + "/" + 100);
						operatingFeeTax = purchasePrice * (operatingFee / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);
					}

					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + operatingFeeTax);

					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, operatingFeeTax + "+" + weightFee);
					// The credit total is the tax, possibly 0, plus the rounded weight fee, stored
					// under CREDIT_ keys rather than NEW_ ones.
					double oldFees = operatingFeeTax + weightFee;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);

					logger.Debug("oldFees = " + oldFees + debugMsg);
					logger.Debug("VehicleFeeResponse = " + response + debugMsg);
					logger.Debug("EXIT" + debugMsg);
				}
				else
				{

					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);

					// weight fee calculation
					double weightFeeRate = 0.0F;

					// The BS credit path mirrors the new-fee seat lookup: VehicleTypes.AA, the
					// seat count and the term months.
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
					weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, "" + weightFeeRate);
					if (calcCanadianWithExchangeRate)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, weightFeeRate + "*(" + percentageTravel + "/" + 100 + ")*" + usExchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, weightFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
					}

					double weightFee = roundFee(weightFeeRate * (percentageTravel / 100) * usExchangeRate);
					// round to nearest dollar
					weightFee = roundToNearestDollar(weightFee);

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + weightFee);

					// The seat credit's operating tax is subject to the same supplement-type
					// exclusion as the weight path.
					double operatingFeeTax = 0.0;

					// added supplementServiceType
					if (!StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER }))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + "" + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);
						operatingFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + operatingFee);

						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + operatingFee + "/1000*" + vehicle.getMonths() + ")/12*(" + percentageTravel + "/" + 100 + ")");
						operatingFeeTax = purchasePrice * (operatingFee / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + operatingFeeTax);

					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, operatingFeeTax + "+" + weightFee);
					double oldFees = operatingFeeTax + weightFee;
					// This is the final credit before any rounding, held in the response as a
					// string like the other figures.
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);

					logger.Debug("oldFees = " + oldFees + debugMsg);
					logger.Debug("VehicleFeeResponse = " + response + debugMsg);
					logger.Debug("EXIT" + debugMsg);
				}
			}
		}
	}

}
