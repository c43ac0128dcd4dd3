/*
 * Computes a registration fee for a vehicle's new term and a credit for its old term. Both methods
 * read the purchase price, vehicle age, maximum gross weight and travel percentage. They look up a
 * flat rate by weight, or by seat count for BS vehicles, and prorate it by travel percentage and
 * an optional exchange rate. They then add a value-based tax prorated by months and travel. Every
 * input, lookup key, formula and intermediate value is written into the VehicleFeeResponse so the
 * calculation can be redone by hand; neither method returns a value. In amend cases the old
 * vehicle and old weight group must already be on the response, and getCreditFees also needs the
 * new vehicle and weight group there.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mb
{
	/// <summary>
	/// Only the two fee methods are overridden here; the rate lookup, fee type, vehicle type,
	/// rounding, age and debug-key helpers all come from the base class.
	/// </summary>
	public class ManitobaFeeCalculator07012015 : ManitobaFeeCalculator10012014
	{
		/// <summary>
		/// Static, so one logger serves every instance of this calculator.
		/// </summary>
		private static readonly com.welvidex.feecalc.util.ILog logger = com.welvidex.feecalc.util.LogFactory.GetLogger(typeof(com.welvidex.feecalc.juris.mb.ManitobaFeeCalculator07012015));

		/// <summary>
		/// Writes only NEW_* keys, plus NEW_FEE_COMPUTE and NEW_FEE_BEFORE_ROUND, into response;
		/// the caller reads the outcome from there.
		/// </summary>
		public override void getNewFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
		{
			// Suffix added to every log line so the entries for one vehicle and jurisdiction can
			// be picked out.
			string debugMessage = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugMessage);
			logger.Debug("Query = " + query + debugMessage);
			logger.Debug("FleetBase = " + fleet + debugMessage);
			logger.Debug("Jurisdiction = " + jurisdiction + debugMessage);
			logger.Debug("WeightGroup = " + weightGroup + debugMessage);
			logger.Debug("VehicleBase = " + vehicle + debugMessage);
			double termRate = vehicle.getMonths() / 12;
			logger.Debug("termRate = " + (System.Double)termRate);
			// Read on each call. When the flag is false, exchangeRate stays 1, NEW_EXCHANGE_RATE
			// is never written, and the later multiply by the rate changes nothing, though
			// roundFee still runs on the result.
			bool calcCADToUSD = com.welvidex.feecalc.util.ConfigManager.getBooleanValue(com.welvidex.feecalc.util.ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (calcCADToUSD)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, ((System.Double)exchangeRate).ToString());
				logger.Debug("exchangeRate = " + (System.Double)exchangeRate);
			}
			double feePercent = 0;
			double purchasePrice = vehicle.getPurchasePriceCad();
			logger.Debug("purchasePrice = " + (System.Double)purchasePrice);
			// The +1 makes the age one-based: a result of 0 from getYearsSincePurchage becomes 1.
			// Age here is measured up to the fleet's effective date.
			int yearsSincePurchage = this.getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
			logger.Debug("yrsSincePurchased + 1 = " + yearsSincePurchage);
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, ((System.Double)purchasePrice).ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString());
			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			logger.Debug("MaximumGrossWeight = " + weight + debugMessage);
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The unrounded travel percentage is stored, while every formula and calculation below
			// uses the rounded value.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, ((System.Double)percentageTravel).ToString());
			percentageTravel = this.roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + (System.Double)percentageTravel);
			string supplementType = query.getSupplementType();
			bool weightIsChanging = false;
			// Because && binds tighter than ||, this is true for an AMEND_VEHICLE supplement, or
			// for a COMBINED supplement whose response service type is AMEND_VEHICLE.
			if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.AMEND_VEHICLE) || com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.COMBINED) && com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(response.getServiceType(), com.welvidex.feecalc.constants.SupplementServiceTypes.AMEND_VEHICLE))
			{
				// The old weight comes from the old vehicle and old weight group held on the
				// response, so both must be present whenever the condition above holds.
				int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (oldWeight != weight)
				{
					weightIsChanging = true;
				}
			}
			// Non-BS vehicles pay a weight-based flat fee; BS vehicles take the seat-based branch
			// below. Both branches add the same tax.
			if (!com.welvidex.feecalc.constants.VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFee = 0;
				// The key joins the same arguments passed to getFeeRate on the next line, in the
				// same order, so a logged key identifies the exact lookup. C# renders the boolean
				// as "True".
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0 + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + (true));
				// The flat rate is looked up by maximum gross weight and term months, with the
				// last argument true; the tax lookup below passes false.
				weightFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
				if (calcCADToUSD)
				{
					// Formula strings show only the proration, not the three rounding steps
					// applied after them.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + ((System.Double)weightFee) + "*(" + ((System.Double)percentageTravel) + "/" + 100 + ")*" + ((System.Double)exchangeRate) + ")");
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + ((System.Double)weightFee) + "*(" + ((System.Double)percentageTravel) + "/" + 100 + "))");
				}
				// The fee is rounded in three stages: after the travel percentage, after the
				// exchange rate, and finally to a whole dollar. For example, a rate of 1200 at 50
				// percent travel gives 600; at an exchange rate of 0.8 that becomes 480, and 480
				// stays 480 when rounded to the dollar.
				weightFee = this.roundFee(weightFee * (percentageTravel / 100));
				weightFee = this.roundFee(weightFee * exchangeRate);
				weightFee = this.roundToNearestDollar(weightFee);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, ((System.Double)weightFee).ToString());
				double taxFee = 0;
				// No tax is charged for a WEIGHT_CHANGE supplement or when an amend changes the
				// weight. taxFee then stays 0, the tax keys are not written, and the total is the
				// weight fee alone.
				if (!com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.WEIGHT_CHANGE) && !weightIsChanging)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0 + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchage + 12 + (false));
					// The tax rate is keyed by vehicle age and a fixed 12, not by weight and term.
					// Proration by term months happens in the formula below instead.
					feePercent = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchage, 12, false);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, ((System.Double)feePercent).ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + ((System.Double)purchasePrice) + "*" + ((System.Double)feePercent) + "/1000*" + vehicle.getMonths() + ")/12*" + ((System.Double)percentageTravel) + "/" + 100);
					// The rate is per 1000 of purchase price per year. For example, a price of
					// 50000 at a rate of 10 gives 500 a year; 6 months makes that 250, and 40
					// percent travel makes it 100.
					taxFee = purchasePrice * (feePercent / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, ((System.Double)taxFee).ToString());
					taxFee = this.roundFee(taxFee);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, ((System.Double)taxFee).ToString());
				}
				// Each part is already rounded, but their sum is stored as is under
				// NEW_FEE_BEFORE_ROUND.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxFee + "+" + weightFee);
				double newFees = taxFee + weightFee;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, ((System.Double)newFees).ToString());
				logger.Debug("newFees = " + ((System.Double)newFees) + debugMessage);
				logger.Debug("VehicleFeeResponse = " + response + debugMessage);
				logger.Debug("EXIT" + debugMessage);
			}
			else
			{
				// For BS vehicles the seat count takes the place of weight as the lookup
				// dimension, and the seat-fee lookup uses vehicle type AA. The tax lookup still
				// uses getVehicleType.
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				double seatFee = 0;
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + VehicleTypes.AA + 0 + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + (true));
				seatFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), VehicleTypes.AA, 0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, seatFee.ToString());
				if (calcCADToUSD)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, ((System.Double)seatFee) + "*(" + ((System.Double)percentageTravel) + "/" + 100 + ")*" + ((System.Double)exchangeRate));
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, ((System.Double)seatFee) + "*(" + ((System.Double)percentageTravel) + "/" + 100 + ")");
				}
				// Same three rounding stages as the weight fee.
				seatFee = this.roundFee(seatFee * (percentageTravel / 100));
				seatFee = this.roundFee(seatFee * exchangeRate);
				seatFee = this.roundToNearestDollar(seatFee);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, ((System.Double)seatFee).ToString());
				double taxFee = 0;
				// Same rule as the weight branch: the tax is left out for weight changes.
				if (!com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.WEIGHT_CHANGE) && !weightIsChanging)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0 + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchage + 12 + (false));
					feePercent = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchage, 12, false);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, ((System.Double)feePercent).ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + ((System.Double)purchasePrice) + "*" + ((System.Double)feePercent) + "/1000*" + vehicle.getMonths() + ")/12*(" + ((System.Double)percentageTravel) + "/" + 100 + ")");
					// Unlike the formula string, the value itself has no extra parentheses; the
					// arithmetic is the same as the weight branch.
					taxFee = purchasePrice * (feePercent / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, ((System.Double)taxFee).ToString());
					taxFee = this.roundFee(taxFee);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, ((System.Double)taxFee).ToString());
				}
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxFee + "+" + seatFee);
				double newFees = taxFee + seatFee;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, ((System.Double)newFees).ToString());
				logger.Debug("newFees = " + ((System.Double)newFees) + debugMessage);
				logger.Debug("VehicleFeeResponse = " + response + debugMessage);
				logger.Debug("EXIT" + debugMessage);
			}
		}

		/// <summary>
		/// Writes OLD_* and CREDIT_* keys into response. If the vehicle has no positive month
		/// count, nothing is written at all.
		/// </summary>
		public override void getCreditFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
		{
			string debugMessage = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugMessage);
			logger.Debug("Query = " + query + debugMessage);
			logger.Debug("FleetBase = " + fleet + debugMessage);
			logger.Debug("Jurisdiction = " + jurisdiction + debugMessage);
			logger.Debug("WeightGroup = " + weightGroup + debugMessage);
			logger.Debug("VehicleBase = " + vehicle + debugMessage);
			if (vehicle.getMonths() > 0)
			{
				double termRate = vehicle.getMonths() / 12;
				logger.Debug("termRate = " + (System.Double)termRate);
				string supplementType = query.getSupplementType();
				bool calcCADToUSD = com.welvidex.feecalc.util.ConfigManager.getBooleanValue(com.welvidex.feecalc.util.ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1;
				if (calcCADToUSD)
				{
					// The rate is recorded under OLD_EXCHANGE_RATE, separately from the new-fee
					// rate.
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, ((System.Double)exchangeRate).ToString());
					logger.Debug("exchangeRate = " + (System.Double)exchangeRate);
				}
				double feePercent = 0;
				double purchasePrice = vehicle.getPurchasePriceCad();
				logger.Debug("purchasePrice = " + (System.Double)purchasePrice);
				// Age here is measured up to the vehicle's own fee computation date, whereas
				// getNewFees measures it up to the fleet's effective date.
				int yearsSincePurchage = this.getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
				logger.Debug("yrsSincePurchased + 1 = " + yearsSincePurchage);
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, ((System.Double)purchasePrice).ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString());
				int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
				logger.Debug("MaximumGrossWeight = " + weight + debugMessage);
				// The credit uses the old travel percentage from the jurisdiction.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, ((System.Double)percentageTravel).ToString());
				percentageTravel = this.roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + (System.Double)percentageTravel);
				bool weightIsChanging = false;
				// Same precedence as in getNewFees: this is AMEND_VEHICLE, or COMBINED with a
				// response service type of AMEND_VEHICLE.
				if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.AMEND_VEHICLE) || com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.COMBINED) && com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(response.getServiceType(), com.welvidex.feecalc.constants.SupplementServiceTypes.AMEND_VEHICLE))
				{
					// Both weights come from the response, not from the weightGroup parameter. The
					// response must therefore carry the new vehicle, the new weight group, the old
					// vehicle and the old weight group.
					int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (oldWeight != newWeight)
					{
						weightIsChanging = true;
					}
				}
				if (!com.welvidex.feecalc.constants.VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					double weightFee = 0;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0 + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + (true));
					weightFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
					if (calcCADToUSD)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + ((System.Double)weightFee) + "*(" + ((System.Double)percentageTravel) + "/" + 100 + "))*" + ((System.Double)exchangeRate));
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + ((System.Double)weightFee) + "*(" + ((System.Double)percentageTravel) + "/" + 100 + "))");
					}
					// Rounded in the same three stages as the new fee, so a new fee and a credit
					// built from equal inputs come out equal.
					weightFee = this.roundFee(weightFee * (percentageTravel / 100));
					weightFee = this.roundFee(weightFee * exchangeRate);
					weightFee = this.roundToNearestDollar(weightFee);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
					double taxFee = 0;
					// True only for a COMBINED supplement whose business service is
					// PLATE_TRANSFER.
					bool isPlateTransferCombined = com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), com.welvidex.feecalc.constants.SupplementServiceTypes.COMBINED) && com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), com.welvidex.feecalc.constants.ServiceTypes.PLATE_TRANSFER);
					// The tax part of the credit is skipped for add-with-transfer, delete, fleet
					// transfer and combined plate transfer. The inner check also skips it for
					// weight changes. In every one of these cases the weight fee is still
					// credited.
					if (!com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.ADD_WITH_TRANSFER, com.welvidex.feecalc.constants.SupplementServiceTypes.DELETE_VEHICLE, com.welvidex.feecalc.constants.SupplementServiceTypes.FLEET_TRANSFER) && !isPlateTransferCombined)
					{
						if (!com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.WEIGHT_CHANGE) && !weightIsChanging)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0 + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchage + 12 + (false));
							feePercent = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchage, 12, false);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feePercent.ToString());
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + ((System.Double)purchasePrice) + "*" + ((System.Double)feePercent) + "/1000*" + vehicle.getMonths() + ")/12*" + ((System.Double)percentageTravel) + "/" + 100);
							taxFee = purchasePrice * (feePercent / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, ((System.Double)taxFee).ToString());
							taxFee = this.roundFee(taxFee);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, ((System.Double)taxFee).ToString());
						}
					}
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + weightFee);
					double oldFees = taxFee + weightFee;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, ((System.Double)oldFees).ToString());
					logger.Debug("oldFees = " + ((System.Double)oldFees) + debugMessage);
					logger.Debug("VehicleFeeResponse = " + response + debugMessage);
					logger.Debug("EXIT" + debugMessage);
				}
				else
				{
					// BS vehicles are credited by seat count, using the same AA seat lookup as
					// getNewFees.
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					double seatFee = 0;
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + VehicleTypes.AA + 0 + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + (true));
					seatFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), VehicleTypes.AA, 0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, seatFee.ToString());
					if (calcCADToUSD)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, ((System.Double)seatFee) + "*(" + ((System.Double)percentageTravel) + "/" + 100 + ")*" + ((System.Double)exchangeRate));
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, ((System.Double)seatFee) + "*(" + ((System.Double)percentageTravel) + "/" + 100 + ")");
					}
					seatFee = this.roundFee(seatFee * (percentageTravel / 100));
					seatFee = this.roundFee(seatFee * exchangeRate);
					seatFee = this.roundToNearestDollar(seatFee);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, seatFee.ToString());
					double taxFee = 0;
					bool isPlateTransferCombined = com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), com.welvidex.feecalc.constants.SupplementServiceTypes.COMBINED) && com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), com.welvidex.feecalc.constants.ServiceTypes.PLATE_TRANSFER);
					// Same skip rules as the weight branch.
					if (!com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.ADD_WITH_TRANSFER, com.welvidex.feecalc.constants.SupplementServiceTypes.DELETE_VEHICLE, com.welvidex.feecalc.constants.SupplementServiceTypes.FLEET_TRANSFER) && !isPlateTransferCombined)
					{
						if (!com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(supplementType, com.welvidex.feecalc.constants.SupplementServiceTypes.WEIGHT_CHANGE) && !weightIsChanging)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0 + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchage + 12 + (false));
							feePercent = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchage, 12, false);
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feePercent.ToString());
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + ((System.Double)purchasePrice) + "*" + ((System.Double)feePercent) + "/1000*" + vehicle.getMonths() + ")/12*(" + ((System.Double)percentageTravel) + "/" + 100 + ")");
							taxFee = purchasePrice * (feePercent / 1000) * vehicle.getMonths() / 12 * (percentageTravel / 100);
						}
					}
					// In this branch the raw and rounded tax are recorded even when the tax was
					// skipped, so they show 0. The weight branch writes them only when the tax is
					// computed.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, ((System.Double)taxFee).ToString());
					taxFee = this.roundFee(taxFee);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, ((System.Double)taxFee).ToString());
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + seatFee);
					// The credit total is the rounded tax plus the dollar-rounded seat fee, stored
					// under CREDIT_FEE_BEFORE_ROUND.
					double oldFees = taxFee + seatFee;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, ((System.Double)oldFees).ToString());
					logger.Debug("oldFees = " + ((System.Double)oldFees) + debugMessage);
					logger.Debug("VehicleFeeResponse = " + response + debugMessage);
					logger.Debug("EXIT" + debugMessage);
				}
			}
		}
	}
}
