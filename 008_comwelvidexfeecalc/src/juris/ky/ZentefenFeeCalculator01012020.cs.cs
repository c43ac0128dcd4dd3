/*
 * Computes a vehicle's new-registration fee and the credit for its old registration for one
 * jurisdiction, overriding both fee methods of ZentefenFeeCalculator12012019 and calling helpers
 * from its class hierarchy (debugKey, getFeeRate, roundFee, roundPercentageTravel,
 * getYearsSincePurchage). Each method adds a base fee, looked up by gross weight or by seat count
 * for BS vehicles, to an ad valorem fee, which is a rate looked up by years since purchase,
 * divided by 1000 and multiplied by the purchase price. Each of the two parts is prorated by the
 * rounded travel percentage and rounded. Every lookup key, intermediate value and formula text is
 * written into the VehicleFeeResponse under HandCalcKeys entries, and the totals are reported only
 * there; nothing is returned. The credit runs only while months remain, and it drops the ad
 * valorem part for plate-transfer-only supplements.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using System;
using com.welvidex.feecalc.util;
using StringUtils = com.welvidex.feecalc.util.StringUtils;
using ILog = com.welvidex.feecalc.util.ILog;
using LogFactory = com.welvidex.feecalc.util.LogFactory;
using ConfigManager = com.welvidex.feecalc.util.ConfigManager;


namespace com.welvidex.feecalc.juris.ky
{

	/// <seealso cref="ZentefenFeeCalculator12012019"/>
	public class ZentefenFeeCalculator01012020 : ZentefenFeeCalculator12012019
	{
		/// <summary>
		/// Static logger for this class; every message below has debugKeyObj appended so lines from
		/// one vehicle and jurisdiction can be grouped.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator01012020));
		/// <summary>
		/// Used to get new vehicle fee calculation.
		/// </summary>
		/// <param name="query"> Query </param>
		/// <param name="fleet"> Fleet </param>
		/// <param name="jurisdiction"> Jurisdiction </param>
		/// <param name="weightGroup"> WeightGroup </param>
		/// <param name="vehicle"> Vehicle </param>
		/// <param name="response"> VehicleFeeResponse </param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Built once and reused as a suffix on each debug line, so calls from different
			// vehicles can be told apart in the log.
			string debugKeyObj = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyObj);

			logger.Debug("Query = " + query + debugKeyObj);
			logger.Debug("FleetBase = " + fleet + debugKeyObj);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyObj);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyObj);
			logger.Debug("VehicleBase = " + vehicle + debugKeyObj);

			// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_PERCENT_TRAVEL%>)
			double percentTravel = jurisdiction.getPercentTravelNew();
			// The raw travel percentage is reported before rounding, while the formulas below show
			// and use the rounded value, so the two screen values can differ.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
			// From here on percentTravel is the rounded value that prorates both the base fee and
			// the ad valorem fee.
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel);

			// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_YEARS_SINCE_PURCHASE%>)
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()));
			// Years are measured from the purchase date to the fleet's effective date here,
			// whereas the credit method measures to the vehicle's fee computation date.
			logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()));

			// Holds the base fee; it is overwritten in place by its prorated and rounded amount,
			// and that amount enters the final sum.
			double feeRate = 0;
			// BS vehicles are rated by seat count, and all other types by maximum gross weight;
			// both branches use the same getFeeRate argument order, with the quantity in the ninth
			// position.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// The weight comes from the vehicle's weight group number as read for this
				// jurisdiction's code.
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_MAX_GROSS_WEIGHT%>)
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKeyObj);
				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_WEIGHT_FEE_KEY%>)
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				// The arguments match the WEIGHT_FEE_KEY string just reported, which is that
				// argument list concatenated for display. For example, a rate of 300 with a
				// rounded travel percentage of 40 gives roundFee(300 * 40 / 100.0) =
				// roundFee(120).
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_WEIGHT_FEE%>)
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + debugKeyObj);
				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_WEIGHT_FEE_FORMULA%>)
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentTravel + "/" + 100 + ")");
				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND%>)
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * percentTravel / 100.0)));
			}
			else
			{
				// The seat count takes the place of the gross weight as the lookup quantity for BS
				// vehicles.
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);

				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_SEAT_FEE_KEY%>)
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
				// Same lookup as the weight branch except for the quantity argument, so the fee
				// type, vehicle type, months and date rules are shared.
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_SEAT_FEE%>)
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + debugKeyObj);
				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_SEAT_FEE_FORMULA%>)
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentTravel + "/" + 100 + ")");
				// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND%>)
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * percentTravel / 100.0)));
			}

			// The rate and the ad valorem fee start at zero and are filled below for every vehicle
			// type.
			double ADVALOREM_FEE_RATE = 0;
			double feeRate1 = 0;

			// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_ADVALOREM_FEE_KEY%>)
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 12 + true);
			// The ad valorem rate is looked up under fee type TR and vehicle type AA, keyed by
			// years since purchase, with a fixed 12 months instead of the vehicle's own months.
			ADVALOREM_FEE_RATE = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), 12, true);
			// The table value is divided by 1000 to give a multiplier of the price: a value of
			// 12.5 becomes 0.0125, and with a price of 20000 that is 250.
			ADVALOREM_FEE_RATE /= 1000.0;
			// added for screen response (<%=Hand_Calc_XML_Values.NEW_ADVALOREM_FEE%>)
			response.set(HandCalcKeys.NEW_ADVALOREM_FEE, "" + ADVALOREM_FEE_RATE);
			logger.Debug("feeRate1 = " + ADVALOREM_FEE_RATE + debugKeyObj);

			// This configuration flag decides whether the purchase price is taken in US dollars or
			// converted from the Canadian price.
			bool calcCanadianInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			// Stays zero when the US-dollar price is used, because the exchange rate is read only
			// in the branch below.
			double exchangeRate = 0L;
			// Default price used when the flag is true.
			double permitPurchasePrice = vehicle.getPurchasePrice();

			if (!calcCanadianInUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				logger.Debug("exchangeRate = " + exchangeRate);
				// The Canadian price replaces the default and is multiplied by the query's
				// exchange rate, for example 25000 * 0.75 = 18750.
				permitPurchasePrice = vehicle.getPurchasePriceCad();
				permitPurchasePrice = permitPurchasePrice * exchangeRate;
			}

			// added for screen response (<%=Hand_Calc_XML_Values.NEW_ADVALOREM_FEE_COMPUTE%>)
			response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, "(" + ADVALOREM_FEE_RATE + "*" + permitPurchasePrice + ")");

			// Unrounded ad valorem fee; it is reported before any rounding so the screen shows the
			// full product.
			feeRate1 = ADVALOREM_FEE_RATE * permitPurchasePrice;
			// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_ADVALOREM_FEE%>)
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, "" + feeRate1);
			logger.Debug("feeRate2 = " + feeRate1 + debugKeyObj);
			// The fee is rounded once before proration and again after it, so the FORMULA text
			// starts from the already rounded amount. Continuing the example, roundFee(250)
			// prorated at 40 percent becomes roundFee(100).
			feeRate1 = roundFee(feeRate1);
			// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_ADVALOREM_FEE_FORMULA%>)
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_FORMULA, feeRate1 + "*(" + percentTravel + "/" + 100 + ")");

			// added for screen response (<%=Hand_Calc_XML_Values.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND%>)
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, "" + (feeRate1 = roundFee(feeRate1 * percentTravel / 100.0)));
			logger.Debug("feeRate2 = " + feeRate1 + debugKeyObj);

			// added for screen response (<%=Hand_Calc_XML_Values.NEW_FEE_COMPUTE%>)
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + feeRate1 + ")");

			// The sum of two rounded parts; no further rounding is applied here, and the total is
			// only written to NEW_FEE_BEFORE_ROUND.
			double newFees = feeRate + feeRate1;
			// added for screen response (<%=Hand_Calc_XML_Values.NEW_FEE_BEFORE_ROUND%>)
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + debugKeyObj);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyObj);
			logger.Debug("EXIT" + debugKeyObj);
		}

		/// <summary>
		/// Used to get credit fee calculation.
		/// </summary>
		/// <param name="query"> Query </param>
		/// <param name="fleet"> Fleet </param>
		/// <param name="jurisdiction"> Jurisdiction </param>
		/// <param name="weightGroup"> WeightGroup </param>
		/// <param name="vehicle"> Vehicle </param>
		/// <param name="response"> VehicleFeeResponse </param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Same logging pattern as getNewFees, but every response key below uses the OLD_ or
			// CREDIT_ prefix.
			string debugKeyObj = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyObj);

			logger.Debug("Query = " + query + debugKeyObj);
			logger.Debug("FleetBase = " + fleet + debugKeyObj);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyObj);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyObj);
			logger.Debug("VehicleBase = " + vehicle + debugKeyObj);

			// Stays zero when no months remain, so CREDIT_FEE_BEFORE_ROUND is then reported as 0
			// and none of the old-vehicle keys are set.
			double oldFees = 0;

			// if months remain
			if (vehicle.getMonths() > 0)
			{
				// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_PERCENT_TRAVEL%>)
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
				// The old registration's travel percentage is rounded by the same helper as the
				// new one and then prorates both credit parts.
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel);

				// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_YEARS_SINCE_PURCHASE%>)
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));
				// Years since purchase run to the vehicle's fee computation date, so the ad
				// valorem key and the lookup below may fall in a different year band than in
				// getNewFees.
				logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));

				// Base credit fee, overwritten by its prorated and rounded value before it is
				// summed.
				double feeRate = 0;
				// The same BS split as in getNewFees: seats for BS vehicles, and gross weight for
				// every other type.
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					// The gross weight is read exactly as for the new fee, so both sides use the
					// same weight group lookup.
					int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_MAX_GROSS_WEIGHT%>)
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKeyObj);

					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_WEIGHT_FEE_KEY%>)
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					// The arguments are identical to the new-fee weight lookup, so the two differ
					// only in the travel percentage applied.
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_WEIGHT_FEE%>)
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate + debugKeyObj);

					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_WEIGHT_FEE_FORMULA%>)
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentTravel + "/" + 100 + ")");
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND%>)
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * percentTravel / 100.0)));
				}
				else
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_SEAT_FEE_KEY%>)
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
					// Seat-based credit lookup, parallel to the seat branch of getNewFees.
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_SEAT_FEE%>)
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate + debugKeyObj);
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_SEAT_FEE_FORMULA%>)
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentTravel + "/" + 100 + ")");
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND%>)
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * percentTravel / 100.0)));
				}

				double ADVALOREM_FEE_RATE = 0;
				// Stays zero when the supplement is transfer-only, so the credit then consists of
				// the base fee alone.
				double feeRate1 = 0L;

				// The price is chosen the same way as in getNewFees; it is computed even when the
				// ad valorem part is skipped below.
				bool calcCanadianInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 0L;
				double permitPurchasePrice = vehicle.getPurchasePrice();

				// The Canadian price is converted with the query's exchange rate only when the
				// US-dollar flag is false.
				if (!calcCanadianInUSDollar)
				{
					exchangeRate = query.getExchangeRate();
					logger.Debug("exchangeRate = " + exchangeRate);
					permitPurchasePrice = vehicle.getPurchasePriceCad();
					permitPurchasePrice = permitPurchasePrice * exchangeRate;
				}

				// Transfer-only means either an ADD_WITH_TRANSFER supplement, or a COMBINED
				// supplement whose business service is PLATE_TRANSFER. Each comparison ignores
				// case and may match any of the listed values.
				bool isPermitTransferOnly = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER) || (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER));

				// The ad valorem credit and all OLD_ ad valorem keys are produced only when the
				// supplement is not transfer-only.
				if (!isPermitTransferOnly)
				{
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_ADVALOREM_FEE_KEY%>)
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 12 + true);
					// TR/AA lookup with a fixed 12 months, keyed by the years counted to the fee
					// computation date.
					ADVALOREM_FEE_RATE = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), 12, true);
					// Same divide-by-1000 scaling as in getNewFees, turning the table value into a
					// multiplier of the price.
					ADVALOREM_FEE_RATE /= 1000.0;
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_ADVALOREM_FEE%>)
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE, "" + ADVALOREM_FEE_RATE);
					logger.Debug("feeRate1 = " + ADVALOREM_FEE_RATE + debugKeyObj);

					// added for screen response (<%=Hand_Calc_XML_Values.OLD_ADVALOREM_FEE_COMPUTE%>)
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, "(" + ADVALOREM_FEE_RATE + "*" + permitPurchasePrice + ")");
					// The unrounded product is logged and reported before the two roundings below.
					feeRate1 = ADVALOREM_FEE_RATE * permitPurchasePrice;
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_ADVALOREM_FEE%>)
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, "" + feeRate1);
					logger.Debug("feeRate2 = " + feeRate1 + debugKeyObj);
					// Rounded before proration and again after it, the same order as the new-fee
					// ad valorem part.
					feeRate1 = roundFee(feeRate1);
					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_ADVALOREM_FEE_FORMULA%>)
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_FORMULA, feeRate1 + "*(" + percentTravel + "/" + 100 + ")");

					// added for screen response (<%=Hand_Calc_XML_Values.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND%>)
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, "" + (feeRate1 = roundFee(feeRate1 * percentTravel / 100.0)));
					logger.Debug("feeRate2 = " + feeRate1 + debugKeyObj);
				}

				// added for screen response (<%=Hand_Calc_XML_Values.CREDIT_FEE_COMPUTE%>)
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + feeRate1 + ")");

				// The credit is the rounded base part plus the rounded ad valorem part, or the
				// base part alone for transfer-only supplements.
				oldFees = feeRate + feeRate1;
			}
			// added for screen response (<%=Hand_Calc_XML_Values.CREDIT_FEE_BEFORE_ROUND%>)
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			// Logged and reported on every call, including the zero-month case where oldFees
			// stayed 0.
			logger.Debug("oldFees = " + oldFees + debugKeyObj);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyObj);
			logger.Debug("EXIT" + debugKeyObj);
		}
	}
}
