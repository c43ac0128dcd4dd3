/*
 * Computes Manitoba registration fees for a single vehicle in two directions: getNewFees prices
 * the vehicle as it now stands, and getCreditFees prices the old vehicle whose fees are credited
 * back. Both methods take the same path. They read an exchange rate when a config flag asks for US
 * dollars, then derive the purchase price, the years since purchase plus one, the maximum gross
 * weight and the rounded travel percentage. Next they look up either a weight fee or, for
 * VehicleTypes.BS, a seat fee, and add a value-based tax unless the weight is changing. Every
 * input, lookup key, formula text and result is written into the shared VehicleFeeResponse under
 * NEW_ or OLD_ HandCalcKeys, so the response doubles as a hand-calculation record.
 */
namespace com.welvidex.feecalc.juris.mb
{
	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using ConfigManager = com.welvidex.feecalc.util.ConfigManager;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;

	/// <summary>
	/// Overrides only the two fee methods of ManitobaFeeCalculator05012014. Rate lookup, rounding,
	/// debugKey and the fee-type and vehicle-type helpers are inherited, because none of them is
	/// defined in this class.
	/// </summary>
	public class ManitobaFeeCalculator10012014 : ManitobaFeeCalculator05012014
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator10012014));

		/// <summary>
		/// Returns nothing. The result is the unrounded total stored under NEW_FEE_BEFORE_ROUND,
		/// and the intermediate values are stored under NEW_ keys. For amend or combined-amend
		/// supplements, the response must already hold the old vehicle and the old weight group.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// The suffix is added to every log line so that entries for different vehicle and
			// jurisdiction pairs can be told apart.
			string keySuffix = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + keySuffix);
			logger.Debug("Query = " + query + keySuffix);
			logger.Debug("FleetBase = " + fleet + keySuffix);
			logger.Debug("Jurisdiction = " + jurisdiction + keySuffix);
			logger.Debug("WeightGroup = " + weightGroup + keySuffix);
			logger.Debug("VehicleBase = " + vehicle + keySuffix);

			double termRate = vehicle.getMonths() / 12;
			logger.Debug("termRate = " + termRate);
			// The flag is read on every call. When it is false, exchangeRate stays 1, so the
			// multiplications below leave amounts in CAD and no NEW_EXCHANGE_RATE entry is
			// written.
			bool calcCADinUSD =ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (calcCADinUSD)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			double feeRate = 0;

			double purchasePrice = vehicle.getPurchasePriceCad();
			logger.Debug("purchasePrice = " + purchasePrice);
			// Adding one means a vehicle whose years count is 0 looks up row 1 of the tax table,
			// and a count of 3 looks up row 4. New fees measure to the fleet effective date, while
			// credits measure to the fee computation date.
			int yrsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
			logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchase);
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchase + "");

			// The weight is taken from the weight group table using the vehicle's group number and
			// the jurisdiction code. It becomes the lookup dimension for the weight fee and is
			// also compared against the old vehicle's weight below.
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + keySuffix);

			// The raw percentage is stored before rounding, so the response shows both figures.
			// Only the rounded value enters the arithmetic.
			double percentMileage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentMileage + "");
			percentMileage = roundPercentageTravel(percentMileage);
			logger.Debug("After rounding Mileage Percentage = " + percentMileage);

			string serviceType = query.getSupplementType();
			bool isWeightChanged = false;
			// A weight change is detected for AMEND_VEHICLE, or for COMBINED when the response's
			// own service type is AMEND_VEHICLE. This compares the old vehicle's maximum weight
			// with the new one. A difference suppresses the tax below, exactly as an explicit
			// WEIGHT_CHANGE supplement does.
			if(StringUtils.equalsIgnoreCaseOr(serviceType,SupplementServiceTypes.AMEND_VEHICLE)
				|| (StringUtils.equalsIgnoreCase(serviceType,SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(),SupplementServiceTypes.AMEND_VEHICLE))){

				int oldMaximumGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (oldMaximumGrossWeight != maximumGrossWeight)
				{
					isWeightChanged = true;
				}
			}

			// Vehicles of any type other than VehicleTypes.BS are charged by maximum gross weight.
			// VehicleTypes.BS is charged by seat count.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFee = 0;
				// The key concatenates the same eleven arguments that are passed to getFeeRate,
				// with no separators, so the lookup can be checked by hand. It must be edited
				// together with the call whenever an argument changes.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee + "");
				if (calcCADinUSD)
				{
					// This is formula text only. The arithmetic itself happens in the two steps
					// that follow.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + percentMileage + "/" + 100 + "))*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + percentMileage + "/" + 100 + "))");
				}
				// The order is to prorate by travel percentage, round to a whole dollar in CAD,
				// and then convert and apply roundFee. For example, a rate of 1000 at 40 percent
				// gives 400, and with an exchange rate of 0.8 gives 320 before roundFee.
				double weightFeeAfterRound = roundToNearestDollar(weightFee * percentMileage / 100);
				weightFeeAfterRound = roundFee(weightFeeAfterRound * exchangeRate);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeAfterRound + "");
				double taxFee = 0;

				// Tax applies only when the supplement is not WEIGHT_CHANGE and the weight is
				// unchanged. Otherwise taxFee stays 0 and the total is just the weight fee.
				if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !isWeightChanged)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchase + 12 + false);
					// The tax lookup uses yrsSincePurchase where the weight lookup uses weight,
					// and passes a fixed 12 months with false. The rate is then prorated by the
					// vehicle's months in the formula below.
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchase, 12, false);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeRate + "");
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + feeRate + "/1000*" + vehicle.getMonths() + ")/12*" + percentMileage + "/" + 100);
					// The rate is treated as per thousand of purchase price, scaled by months out
					// of 12 and by travel share. For example, 50000 at rate 2 for 6 months at 40
					// percent gives 50000*0.002*6/12*0.4 = 20. Unlike the weight fee, taxFee is
					// not multiplied by exchangeRate.
					taxFee = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentMileage / 100);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee + "");
					taxFee = roundFee(taxFee);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee + "");
				}

				// Both parts are already rounded individually, and their sum is stored without
				// further rounding as the method's result.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxFee + "+" + weightFeeAfterRound);
				double newFees = taxFee + weightFeeAfterRound;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

				logger.Debug("newFees = " + newFees + keySuffix);
				logger.Debug("VehicleFeeResponse = " + response + keySuffix);
				logger.Debug("EXIT" + keySuffix);

			}
			else
			{
				// The seat count takes the place of maximum gross weight as the lookup dimension.
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				double seatingFee = 0;

				// The seat lookup fixes the vehicle type argument to VehicleTypes.AA. The tax
				// lookup further down still passes getVehicleType(vehicle).
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
				seatingFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, seatingFee + "");
				if (calcCADinUSD)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatingFee + "*(" + percentMileage + "/" + 100 + ")*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatingFee + "*(" + percentMileage + "/" + 100 + ")");
				}
				// This uses the same rounding order as the weight fee: round to a dollar in CAD
				// first, then convert and apply roundFee.
				double seatingFeeAfterRound = roundToNearestDollar(seatingFee * (percentMileage / 100));
				seatingFeeAfterRound = roundFee(seatingFeeAfterRound * exchangeRate);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, seatingFeeAfterRound + "");
				double taxFee = 0;

				// The same tax condition applies as in the weight branch. When it fails, the new
				// total is the seat fee alone.
				if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !isWeightChanged)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchase + 12 + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchase, 12, false);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeRate + "");
					// The percentage is wrapped in parentheses here, unlike the weight branch, but
					// the value computed on the next line is the same.
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + feeRate + "/1000*" + vehicle.getMonths() + ")/12*(" + percentMileage + "/" + 100 + ")");
					taxFee = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentMileage / 100);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee + "");
					taxFee = roundFee(taxFee);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee + "");
				}
				// The readable sum and the unrounded total go under the same keys that the weight
				// branch uses.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxFee + "+" + seatingFeeAfterRound);
				double newFees = taxFee + seatingFeeAfterRound;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

				logger.Debug("newFees = " + newFees + keySuffix);
				logger.Debug("VehicleFeeResponse = " + response + keySuffix);
				logger.Debug("EXIT" + keySuffix);
			}
		}
		/// <summary>
		/// This mirrors getNewFees for the old vehicle, writing OLD_ keys and the total under
		/// CREDIT_FEE_BEFORE_ROUND. It adds a months guard and a second filter on the tax.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string keySuffix = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + keySuffix);
			logger.Debug("Query = " + query + keySuffix);
			logger.Debug("FleetBase = " + fleet + keySuffix);
			logger.Debug("Jurisdiction = " + jurisdiction + keySuffix);
			logger.Debug("WeightGroup = " + weightGroup + keySuffix);
			logger.Debug("VehicleBase = " + vehicle + keySuffix);

			// When months are zero or negative, the method writes nothing to the response, so no
			// credit is recorded.
			if (vehicle.getMonths() > 0)
			{
				double termRate = vehicle.getMonths() / 12;
				logger.Debug("termRate = " + termRate);
				string serviceType=query.getSupplementType();
				bool calcCADinUSD =ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1;
				if (calcCADinUSD)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}
				double feeRate = 0;

				double purchasePrice = vehicle.getPurchasePriceCad();
				logger.Debug("purchasePrice = " + purchasePrice);
				// Years are counted up to the vehicle's fee computation date rather than the fleet
				// effective date. Plus one maps a count of 0 to row 1.
				int yrsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
				logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchase);
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchase + "");

				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + keySuffix);

				// The old travel percentage is used, so the credit reflects the distribution that
				// applied to the old registration.
				double percentMileage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentMileage + "");
				percentMileage = roundPercentageTravel(percentMileage);
				logger.Debug("After rounding Mileage Percentage = " + percentMileage);

				bool isWeightChanged = false;

				// Both weights are read from the response's new and old vehicle and weight group,
				// not from the vehicle parameter. The response must therefore hold all four
				// objects for these service types.
				if(StringUtils.equalsIgnoreCaseOr(serviceType,SupplementServiceTypes.AMEND_VEHICLE)
					|| (StringUtils.equalsIgnoreCase(serviceType,SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(),SupplementServiceTypes.AMEND_VEHICLE))){

					int newMaximumGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldMaximumGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (oldMaximumGrossWeight != newMaximumGrossWeight)
					{
						isWeightChanged = true;
					}
				}

				// The branch split is the same as in getNewFees: weight-based fees for types other
				// than VehicleTypes.BS, seat-based fees for VehicleTypes.BS.
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{

					double weightFee = 0;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee + "");
					if (calcCADinUSD)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + percentMileage + "/" + 100 + "))*"+exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + weightFee + "*(" + percentMileage + "/" + 100 + "))");
					}
					// For example, 1000 at 40 percent gives 400, and at a rate of 0.8 gives 320
					// before roundFee.
					double weightFeeAfterRound = roundToNearestDollar(weightFee * percentMileage / 100);
					weightFeeAfterRound = roundFee(weightFeeAfterRound * exchangeRate);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeAfterRound + "");
					double taxFee = 0;

					// A tax credit is considered only when the service type is none of
					// ADD_WITH_TRANSFER, AMEND_VEHICLE, DELETE_VEHICLE or FLEET_TRANSFER. Because
					// AMEND_VEHICLE is excluded here, isWeightChanged can only affect COMBINED
					// supplements.
					if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER))
					{
						// An inner filter also drops the tax for WEIGHT_CHANGE or a detected
						// weight difference. If either filter skips, taxFee stays 0.
						if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !isWeightChanged)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchase + 12 + false);
							feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchase, 12, false);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feeRate + "");
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + feeRate + "/1000*" + vehicle.getMonths() + ")/12*" + percentMileage + "/" + 100);
							// For example, 50000 at rate 2 for 12 months at 50 percent gives
							// 50000*0.002*12/12*0.5 = 50 before roundFee.
							taxFee = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentMileage / 100);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee + "");
							taxFee = roundFee(taxFee);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee + "");
						}
					}

					// When the tax was skipped, the credit is the rounded weight fee alone. In
					// that case the OLD_VEHICLE_TAX_RATE keys are not written in this branch.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + weightFeeAfterRound);
					double oldFees = taxFee + weightFeeAfterRound;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");

					logger.Debug("oldFees = " + oldFees + keySuffix);
					logger.Debug("VehicleFeeResponse = " + response + keySuffix);
					logger.Debug("EXIT" + keySuffix);
				}
				else
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					double seatingFee = 0;
					// As for new fees, the seat lookup uses VehicleTypes.AA while the tax lookup
					// uses getVehicleType(vehicle).
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
					seatingFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, seatingFee + "");
					if (calcCADinUSD)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatingFee + "*(" + percentMileage + "/" + 100 + ")*"+ exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatingFee + "*(" + percentMileage + "/" + 100 + ")");
					}
					double seatingFeeAfterRound = roundToNearestDollar(seatingFee * (percentMileage / 100));
					seatingFeeAfterRound = roundFee(seatingFeeAfterRound * exchangeRate);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, seatingFeeAfterRound + "");
					double taxFee = 0;

					// The two tax filters are the same as in the weight branch of the credit.
					if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER))
					{
						if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !isWeightChanged)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchase + 12 + false);
							feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchase, 12, false);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feeRate + "");
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + purchasePrice + "*" + feeRate + "/1000*" + vehicle.getMonths() + ")/12*(" + percentMileage + "/" + 100 + ")");
							taxFee = purchasePrice * (feeRate / 1000) * vehicle.getMonths() / 12 * (percentMileage / 100);
						}
					}
						// These writes sit outside both filters. For seat-based credits,
						// OLD_VEHICLE_TAX_RATE and its rounded form are therefore always written,
						// holding 0 whenever the tax was skipped.
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee + "");
						taxFee = roundFee(taxFee);
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee + "");
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + seatingFeeAfterRound);
						// The credit total is the rounded tax plus the rounded seat fee, stored
						// without further rounding.
						double oldFees = taxFee + seatingFeeAfterRound;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");

						logger.Debug("oldFees = " + oldFees + keySuffix);
						logger.Debug("VehicleFeeResponse = " + response + keySuffix);
						logger.Debug("EXIT" + keySuffix);
				}
				}
			}
		}
}
