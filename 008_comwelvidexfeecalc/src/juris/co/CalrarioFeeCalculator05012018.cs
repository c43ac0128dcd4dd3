/*
 * Computes a vehicle's registration charge and the matching credit for its old registration,
 * writing every intermediate value into a shared VehicleFeeResponse so each step can be shown and
 * checked. getNewFees builds the charge from seat, ownership-tax, weight, age, bridge and road
 * fees, each read through the inherited getFeeRate with a positional argument list. Before each
 * lookup it stores a key string made from the same arguments. getCreditFees repeats the same
 * arithmetic for the old registration over an adjusted month count. It reads the bridge and road
 * fees that getNewFees stored in the same response and uses them as ceilings; if getNewFees has
 * not filled them in first, no bridge or road credit is given. Both methods return nothing, and
 * the caller reads the unrounded totals from the response.
 */
using System;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;

using com.welvidex.feecalc.util;
using static com.welvidex.feecalc.constants.HandCalcKeys;


namespace com.welvidex.feecalc.juris.co {

	using Query = com.welvidex.feecalc.busobj.Query;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using ServiceLocator = com.welvidex.feecalc.util.ServiceLocator;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using ServiceTypes = com.welvidex.feecalc.constants.ServiceTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using FuelTypes = com.welvidex.feecalc.constants.FuelTypes;

	/// <summary>
	/// 05/01/2018 : CalrarioFeeCalculator05012018
	/// </summary>
	public class CalrarioFeeCalculator05012018 : CalrarioFeeCalculator03012015 {

		/// <summary>
		/// One logger shared by every instance of the class. Both methods log each intermediate
		/// value at debug level, next to the value they write to the response.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator05012018));

		/// <summary>
		///  this method call when new Vehicle Fculcuklate 
		/// </summary>
		/// <param name="query">
		/// @return </param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, 
				WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
			// Writes each intermediate of the new-registration charge into response and ends by
			// storing the unrounded total under NEW_FEE_BEFORE_ROUND. Each getFeeRate call has a
			// response entry before it that joins the same arguments into one string, so the hand
			// calculation can show which rate row was used. If a call's arguments change, its key
			// string must change the same way.
			logger.Debug("ENTRY");
			logger.Debug("Query = " + query);
			logger.Debug("FleetBase = " + fleet);
			logger.Debug("Jurisdiction = " + jurisdiction);
			logger.Debug("WeightGroup = " + weightGroup);
			logger.Debug("VehicleBase = " + vehicle);
						
			logger.Debug("Test Log");	
			// Calrario Mileage or Miscellaneous rule

			if (vehicle.getCalrarioFlag().Equals("Y")) {
				response.set(NEW_CALRARIO_MILEAGE, "Y");
			} else {
				response.set(NEW_CALRARIO_MILEAGE, "N");
			}

			if (vehicle.getCalrarioTrailerFlag().Equals("Y")) {
				response.set(NEW_CALRARIO_TRAILER_FLAG, "Y");
			} else {
				response.set(NEW_CALRARIO_TRAILER_FLAG, "N");
			}

			// The special-truck indicator is copied unchanged. It later selects the first-axle
			// weight-fee branch when it equals "Y".
			response.set(NEW_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());
			// The maximum gross weight comes from the weight-group table for this jurisdiction. It
			// is the lookup value for the gross-weight (GF), S2 and general weight-fee rows below.
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

			// Question. Assignment From JSP code
			int yearsInService = getyrs(vehicle, fleet);
			// The years-in-service count is shifted up by one, so a getyrs result of 3 becomes 4.
			// Every later threshold works on this shifted value: over 4, under 10 and over 9. Only
			// lyr undoes the shift.
			yearsInService = yearsInService + 1;
			response.set(NEW_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(yearsInService));
			logger.Debug("YearsInService :: " + yearsInService);

			// Calrario Mileage or Miscellaneous rule
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The new-registration percentage is used exactly as the jurisdiction returns it. The
			// credit path passes its percentage through roundPercentageTravel first. The value is
			// stored under two keys.
			response.set(NEW_VEHICLE_PERCENT_TRAVEL, Convert.ToString(percentageTravel));
			response.set(PERCENTTRAVELNEW, Convert.ToString(percentageTravel));
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			// amendFlag turns true only for an amend supplement, or for a combined supplement
			// whose service type is amend, and only when the old and new weight groups give
			// different weights. When it is true, the age, bridge and road fees are left at 0. For
			// example, if both weights are 26000, the flag stays false and those fees are still
			// charged.
			bool amendFlag = false;
			string supplementType = query.getSupplementType();
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
					|| (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
							&& StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) {

				// These weights come from the vehicles and weight groups held on the response, not
				// from the method's parameters. The response must therefore already carry the new
				// and old vehicles for an amend.
				int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(),
						jurisdiction.getJurisdiction());
				int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),
						jurisdiction.getJurisdiction());
				// WRegistrationServiceController always calls amend if vehicle
				// type has changed. So this check is required.
				if (oldWeight != newWeight) {
					amendFlag = true;
				}
			}

			// 14seat price calculation and other seats calculation

			double totalSeatFee = 0;
			// Seat fees apply only to the BS vehicle type. With 14 or more seats, 14 seats are
			// charged at the rate read for 14 and each extra seat at the rate read with 999999.
			// For 20 seats at rates 2.0 and 1.5, that is 2.0*14 + 1.5*6 = 28 + 9 = 37. With fewer
			// seats, the rate for the actual seat count is multiplied by that count.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
				if (vehicle.getSeats() >= 14) {
					response.set(NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF
							+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0"
							+ vehicle.getFeeComputationDate() + "14" + vehicle.getMonths() + "True");
					// The seat rate is looked up with 14 as the value column. The fee months come
					// from the vehicle, and the final flag is true.
					double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14,
							vehicle.getMonths(), true);
					response.set(NEW_14SEAT_FEE, Convert.ToString(seat14Fee));
					logger.Debug("seat14Fee = " + seat14Fee);
					double totalSeat14Fee = seat14Fee * 14;

					response.set(NEW_14SEAT_FEE_FORMULA, Convert.ToString(seat14Fee) + "*14");
					logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);
					response.set(NEW_TOTAL_14SEAT_FEE, Convert.ToString(totalSeat14Fee));

					logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

					// At exactly 14 seats moreSeats is 0, so the second lookup is skipped and only
					// the 14-seat total counts.
					int moreSeats = vehicle.getSeats() - 14;
					double totalMoreSeat14Fee = 0;
					if (moreSeats > 0) {
						response.set(NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF
								+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0"
								+ vehicle.getFeeComputationDate() + "999999" + vehicle.getMonths() + "True");
						// The rate for seats beyond 14 is read with 999999 in the value column, as
						// the key string above records.
						double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF,
								getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
						response.set(NEW_MORE14_SEAT_FEE, Convert.ToString(moreSeatFee));
						logger.Debug("moreSeatFee = " + moreSeatFee);
						totalMoreSeat14Fee = moreSeatFee * (moreSeats);
						response.set(NEW_MORE14_SEAT_FEE_FORMULA, Convert.ToString(moreSeatFee) + "*" + moreSeats);
						logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeats);
						response.set(NEW_TOTAL_MORE14_SEAT_FEE, Convert.ToString(totalMoreSeat14Fee));

						logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee);
					}
					totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
					response.set(NEW_TOTAL_SEAT_FEE, Convert.ToString(totalSeatFee));

					logger.Debug("total Seat Fee = " + totalSeatFee);
				} else {
					// Below 14 seats, one lookup keyed on the actual seat count gives the per-seat
					// rate. For 10 seats at 2.5, the total is 25.
					response.set(NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF
							+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0"
							+ vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + "True");
					double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(),
							vehicle.getMonths(), true);
					response.set(NEW_14SEAT_FEE, Convert.ToString(seat14Fee));
					logger.Debug("seat14Fee = " + seat14Fee);
					double totalSeat14Fee = seat14Fee * vehicle.getSeats();

					response.set(NEW_14SEAT_FEE_FORMULA, Convert.ToString(seat14Fee) + "*" + vehicle.getSeats());
					logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = "
							+ totalSeat14Fee);
					response.set(NEW_TOTAL_14SEAT_FEE, Convert.ToString(totalSeat14Fee));

					logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

					totalSeatFee = totalSeat14Fee;
					response.set(NEW_TOTAL_SEAT_FEE, Convert.ToString(totalSeatFee));
					logger.Debug("total Seat Fee = " + totalSeatFee);
				}
			}

			// over9Flag is true from year 10 on. It goes in as the last getFeeRate argument, where
			// other lookups pass true, and appears at the end of the key as "True" or "False".
			bool over9Flag = false;
			if (yearsInService > 9) {
				over9Flag = true;
			}
			// rate fee calculation
			response.set(NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new")
					+ VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
					+ yearsInService + "12" + over9Flag);

			// The rate row is keyed on the shifted years in service with a fixed 12 months. The
			// fee type comes from getRateFeeType with "new".
			double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), 
					VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
					vehicle.getFeeComputationDate(), yearsInService, 12, over9Flag);

			// For vehicles under 10 years, the table value is treated as a rate per thousand of
			// price. A value of 21 becomes 0.021, and with a price of 30000 it gives 630 per year
			// before proration. From year 10 on, the value is left undivided here.
			if (yearsInService < 10) {
				rateFee = rateFee / 1000;
			}

			// This holds the rate after division. Later, only the minimum-fee branch writes
			// NEW_RATE_FEE again. The flat rate of 3 for older vehicles is not written back to it.
			response.set(NEW_RATE_FEE, Convert.ToString(rateFee));
			logger.Debug("rateFee = " + rateFee);

			// MCO validation and vehicle factory price

			logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
			// The purchase price replaces the factory price only when the MCO flag is "Y" and
			// unladen weight is over 16000.
			double facPrice = 0;
			if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000) {
				facPrice = vehicle.getPurchasePrice();
			} else {
				facPrice = vehicle.getFactoryPrice();
			}

			// A price of 0 falls back to the fee driver's lookup by dealer class, model year and
			// axle count. The class is BS for buses, TT above 16000 unladen weight and TK
			// otherwise. Assigning only when the values differ gives the same result as assigning
			// directly.
			if (facPrice == 0) {
				FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

				string dlrsType = "";

				if (vehicle.getVehicleType() == VehicleTypes.BS) {
					dlrsType = VehicleTypes.BS;
				} else if (vehicle.getUnladenWeight() > 16000) {
					dlrsType = VehicleTypes.TT;
				} else {
					dlrsType = VehicleTypes.TK;
				}
				double paperWorkFee = driver.getFacPriceCO(dlrsType, vehicle.getModelYear(), vehicle.getAxels());
				if (facPrice != paperWorkFee) {
					facPrice = paperWorkFee;
				}
			}

			// Euro V Pilot Update
			if (vehicle.getUnladenWeight() <= 16000
					|| (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
							FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS,
							FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC,
							FuelTypes.COMPRESSED_NATURAL_GAS))) {
				// A light vehicle (16000 or less unladen) or any listed fuel type has its price
				// cut to 75%. This applies after the fallback, so a looked-up price is reduced
				// too. For example, 40000 becomes 30000.
				facPrice *= 0.75;
			}

			// For the RENAL_LESS_45DAYS carrier type both ownership values stay 0, so ownership
			// tax adds nothing to the total.
			double ownerShipTaxFee = 0;
			double finalOwnerShipTaxFee = 0;
			// RENAL vehicles should not be charged ownership tax
			if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) {
				logger.Debug("ownerShipTaxFee is not calculated");
			} else {
				// Permanent change to set minimum 'Rate Fee' to $10.00

				if (yearsInService > 4 && yearsInService < 10) {
					// In years 5 to 9 a minimum applies. If rate times price is under 10, the rate
					// becomes a flat 10 and the price drops out. For example, 0.0002*30000 = 6, so
					// 10*12/12 = 10. Since rateFee is a double, the /12 is floating-point, so 5
					// months gives 4.1666…
					if (rateFee * facPrice < 10) {
						rateFee = 10;
						response.set(NEW_RATE_FEE, Convert.ToString(rateFee));
						response.set(NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getMonths() + "/" + 12 + ")");
						ownerShipTaxFee = (rateFee * vehicle.getMonths() / 12);
					} else {
						// At or above the minimum the tax is rate*price*months/12. For example,
						// 0.015*20000*6/12 = 150.
						response.set(NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + facPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
						ownerShipTaxFee = (rateFee * facPrice * vehicle.getMonths() / 12);
					}
				} else {
					// From year 10 on the rate is a flat 3, prorated by months: 3*6/12 = 1.5.
					// Years 1 to 4 use rate*price*months/12 with no minimum.
					if (yearsInService > 9) {
						rateFee = 3;
						response.set(NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getMonths() + "/" + 12 + ")");
						ownerShipTaxFee = (rateFee * vehicle.getMonths() / 12);
					} else {
						response.set(NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + facPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
						ownerShipTaxFee = (rateFee * facPrice * vehicle.getMonths() / 12);
					}
				}
				// The two-decimal string is used only for display and the formula text. The
				// unformatted value is the one scaled by percentage below.
				String strOwnerShipTaxFee = string.Format("{0:0.00}", ownerShipTaxFee);
				response.set(NEW_OWNERSHIP_TAX_FEE, Convert.ToString(strOwnerShipTaxFee));

				logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);
				// The tax is scaled by the percentage of travel, so 150 at 80 percent gives 120.
				// The result of roundFee is what is added to the total. That is why the final sum
				// does not scale it again.
				finalOwnerShipTaxFee = ownerShipTaxFee * (percentageTravel / 100);
				response.set(NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + percentageTravel + "/" + 100 + ")*" + strOwnerShipTaxFee);
				response.set(NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, Convert.ToString(finalOwnerShipTaxFee));
				logger.Debug("semiFinalOwnerShipTaxFee = " + finalOwnerShipTaxFee);
				finalOwnerShipTaxFee = roundFee(finalOwnerShipTaxFee);
				response.set(NEW_FINAL_OWNERSHIP_TAX_FEE, Convert.ToString(finalOwnerShipTaxFee));
			}

			// weight fee calculation

			double feeRate = 0;
			double weightFee = 0;

			// This picks one weight-fee method. The first branch catches non-bus vehicles of 10000
			// or less unladen, and non-bus, non-trailer vehicles of 16000 or less. It charges by
			// unladen weight from the UF table. No branch before the last one accepts BS, so buses
			// always reach the final else.
			if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					|| ((vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000)
							&& !VehicleTypes.BS.Equals(vehicle.getVehicleType()))) {
				response.set(NEW_FEE_RATE_KEY,
						jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL
								+ CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
								+ vehicle.getMonths() + "True");
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						vehicle.getUnladenWeight(), vehicle.getMonths(), true);
				response.set(NEW_FEE_RATE, Convert.ToString(weightFee));
			} else if ((vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))) {
				response.set(NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF
						+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0"
						+ vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + "True");

				weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						maximumGrossWeight, vehicle.getMonths(), true);
				response.set(NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFee));
				logger.Debug("feeRate = " + weightFee);
			} else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y")
					&& !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000) {
				// Calrario 1st Axel Logic 'NEW'
				response.set(NEW_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + "0"
						+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
						+ vehicle.getUnladenWeight() + vehicle.getMonths() + "True");
				// The first-axle rule adds a base SU rate for the unladen weight to an S2 rate,
				// read by gross weight, for each started 100 over 16000. For an unladen weight of
				// 16250, Math.Ceiling(250/100.0) = 3, so the fee is base + 3*feeRate2.
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						vehicle.getUnladenWeight(), vehicle.getMonths(), true);
				response.set(NEW_REG_FEE_RATE, Convert.ToString(weightFee));
				logger.Debug("feeRate = " + weightFee);
				response.set(NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + "0"
						+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight
						+ vehicle.getMonths() + "True");
				double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						maximumGrossWeight, vehicle.getMonths(), true);
				response.set(NEW_FEE_RATE2, Convert.ToString(feeRate2));
				logger.Debug("new fee rate 2 = " + feeRate2);

				// Here NEW_VEHICLE_WEIGHT_FEE_KEY holds the formula text rather than a lookup key.
				// The /100.0 makes the division floating-point, so a partial hundred rounds up;
				// 16001 already counts as 1.
				response.set(NEW_VEHICLE_WEIGHT_FEE_KEY, weightFee + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate2);
				weightFee = weightFee + (Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate2);
				response.set(NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFee));
			} else {
				response.set(NEW_VEHICLE_WEIGHT_FEE_KEY,
						jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + "0"
								+ ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType())
										&& !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL)
								+ CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight
								+ vehicle.getMonths() + "True");

				// In the remaining case, getWeightFeeType chooses the table. Private carriers with
				// a non-bus vehicle are read from carrier column "P" and all others from
				// CarrierTypes.ALL.
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0,
						((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType())
							&& !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL),
						CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
						vehicle.getMonths(), true);

				// The two-decimal string is only for display. The unformatted weightFee enters the
				// total.
				string strWeightFee = String.Format("{0:0.00}", weightFee);
				response.set(NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(strWeightFee));
				logger.Debug("feeRate = " + weightFee);
			}

			// Only for Hand Calc Page
			double ageFee = 0;
			double bridgeFee = 0;
			double roadFee = 0;
			double additionalFees = 0;
			double otherFees = 0;
			double finalOtherFee = 0;

			// lyr undoes the earlier +1, so light vehicles read the age table by the raw getyrs
			// value.
			int lyr = yearsInService - 1;
			// age fee calculation
			if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !amendFlag) {

				// The age fee is skipped for weight-change supplements and when amendFlag is set.
				// Above 16000 unladen, the A2 row is read with value 0, so it does not depend on
				// age. Lighter vehicles read the AF row for lyr.
				if (vehicle.getUnladenWeight() > 16000) {
					// Calrario 1st Axel Logic 'NEW'
					response.set(NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2
							+ VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0"
							+ vehicle.getFeeComputationDate() + "0" + vehicle.getMonths() + "True");
					ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
					response.set(NEW_VEHICLE_AGE_FEE, Convert.ToString(ageFee));
				} else {
					response.set(NEW_VEHICLE_AGE_FEE_KEY,
							jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + "0" + CarrierTypes.ALL
									+ CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + lyr
									+ vehicle.getMonths() + "True");
					ageFee = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.AF, VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), lyr, vehicle.getMonths(), true);
					response.set(NEW_VEHICLE_AGE_FEE, Convert.ToString(ageFee));
				}

				logger.Debug("ageFee = " + ageFee);
			}

			// RENAL vehicles should not be charged road fee
			if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) {
				logger.Debug("bridgeFee is not calculated");
			} else {
				// bridge fee calculation
				if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)
						&& !amendFlag) {
					response.set(NEW_VEHICLE_BRIDGE_FEE_KEY,
							jurisdiction.getJurisdiction() + FeeTypes.BF
									+ (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + "0"
									+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
									+ vehicle.getUnladenWeight()
									+ ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()) + "True");
					// Buses read the bridge table as "BR" and every other type as "AA". The road
					// fee uses getVehicleType instead.
					bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF,
							VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							vehicle.getUnladenWeight(), (vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths(), true);

					String strBridgeFee = String.Format("{0:0.00}", bridgeFee);
					response.set(NEW_VEHICLE_BRIDGE_FEE, Convert.ToString(strBridgeFee));
					logger.Debug("BridgeFee = " + bridgeFee);
					response.set(NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle)
							+ "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
							+ vehicle.getUnladenWeight() + ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths())
							+ "True");
					roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
					response.set(NEW_VEHICLE_ROAD_FEE, Convert.ToString(roadFee));
					logger.Debug("RoadFee = " + roadFee);
				}

			}

			// The total multiplies the sum of the per-vehicle fees by the travel percentage, then
			// adds ownership tax that is already scaled and rounded. For example, weight 300, age
			// 50, bridge 20 and road 10 make 380. At 80 percent that is 304, plus 120 tax gives
			// 424.
			otherFees = ((weightFee + ageFee + totalSeatFee + bridgeFee + roadFee + additionalFees + finalOtherFee
					+ feeRate) * (percentageTravel / 100)) + finalOwnerShipTaxFee;
			logger.Debug("NewFees = ((" + weightFee + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee +"+"+ roadFee + "+" + additionalFees + "+"
					+ feeRate + ")*" + percentageTravel + "/100)+" + finalOwnerShipTaxFee + " = " + otherFees);
			response.set(NEW_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+"+ roadFee + "+" + additionalFees + "+" + finalOtherFee + "+"
					+ feeRate + ")*" + (percentageTravel / 100) + "+"
					+ finalOwnerShipTaxFee);

			// The total is stored unrounded. Rounding it is left to whoever reads
			// NEW_FEE_BEFORE_ROUND.
			response.set(NEW_FEE_BEFORE_ROUND, Convert.ToString(otherFees));
			logger.Debug("newFees = " + otherFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

		/// <summary>
		///  this method call when Credit Fculcuklate 
		/// </summary>
		/// <param name="query">
		/// @return </param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
				WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
			// Computes the credit for the old registration over an adjusted month count and stores
			// it under CREDIT_FEE_BEFORE_ROUND. If that count is 0 or less, only 0.0 is stored and
			// none of the OLD_ entries are written by this method.
			logger.Debug("ENTRY");
			logger.Debug("FleetBase = " + fleet);
			logger.Debug("Jurisdiction = " + jurisdiction);
			logger.Debug("WeightGroup = " + weightGroup);
			logger.Debug("VehicleBase = " + vehicle);
			double creditFees = 0.0;
			// This is true for a combined supplement whose business service is a plate transfer.
			// It is then treated like ADD_WITH_TRANSFER, both for the month reduction and for
			// skipping the bridge and road credits.
			bool headerServiceAddTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
					SupplementServiceTypes.COMBINED)
					&& StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
			// #7938
			int months = vehicle.getMonths();
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), "DEV")) {
				// For "DEV", months is regMonth + (regYear − fee year)*12 − fee month. With a fee
				// date in March 2018 and registration month 9 of 2019, that is 9 + 12 − 3 = 18.
				// The same year and month gives 0, so no credit.
				months = query.getRegMonth()+((query.getRegYear() - vehicle.getFeeComputationDateAsDate().Year) * 12 - vehicle.getFeeComputationDateAsDate().Month);
			} else if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType())||headerServiceAddTransfer) {
				// Add-with-transfer credits one month fewer. A vehicle with 1 month therefore gets
				// 0 and no credit.
				months = vehicle.getMonths() - 1; //POSD-285
			}
			// Everything below uses the adjusted months wherever the new-fee path used
			// vehicle.getMonths().
			if (months > 0) {
				if (vehicle.getCalrarioFlag().Equals("Y")) {
					response.set(OLD_CALRARIO_MILEAGE, "Y");
				} else {
					response.set(OLD_CALRARIO_MILEAGE, "N");
				}

				if (vehicle.getCalrarioTrailerFlag().Equals("Y")) {
					response.set(OLD_CALRARIO_TRAILER_FLAG, "Y");
				} else {
					response.set(OLD_CALRARIO_TRAILER_FLAG, "N");
				}

				response.set(OLD_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

				// This is the same maximum gross weight lookup as the new path. It is written
				// under the OLD_ keys.
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));

				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

				// Question. Assignment From JSP code
				int yearsInService = getyrs(vehicle, fleet);
				// The same +1 shift as in getNewFees applies here, so both paths read the same
				// years-in-service rows.
				yearsInService = yearsInService + 1;
				response.set(OLD_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(yearsInService));
				logger.Debug("YearsInService :: " + yearsInService);
				// Calrario Mileage or Miscellaneous rule
				double percentageTravel = jurisdiction.getPercentTravelOld();
				// Unlike the new path, the old percentage passes through roundPercentageTravel
				// before any use. It is stored at the end under OLD_VEHICLE_PERCENT_TRAVEL.
				percentageTravel = roundPercentageTravel(percentageTravel);
				response.set(PERCENTTRAVELOLD, Convert.ToString(percentageTravel));
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				bool amendFlag = false;
				string supplementType = query.getSupplementType();
				// This is the same amend detection as in getNewFees, read from the vehicles and
				// weight groups on the response.
				if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
						|| (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
								&& StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) {

					int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(),
							jurisdiction.getJurisdiction());
					int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),
							jurisdiction.getJurisdiction());
					// WRegistrationServiceController always calls amend if vehicle
					// type has changed. So this check is required.
					if (oldWeight != newWeight) {
						amendFlag = true;
					}
				}
				// 14seat price calculation and other seats calculation

				double seatTotalFee = 0;
				// Seat fees follow the new-path rules: 14 seats at the 14-seat rate plus extra
				// seats at the 999999 rate, all read for the adjusted months.
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
					if (vehicle.getSeats() >= 14) {
						response.set(OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF
								+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0"
								+ vehicle.getFeeComputationDate() + "14" + months + "True");
						double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF,
								getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(), 14, months, true);
						response.set(OLD_14SEAT_FEE, Convert.ToString(seat14Fee));
						logger.Debug("seat14Fee = " + seat14Fee);
						double totalSeat14Fee = seat14Fee * 14;

						response.set(OLD_14SEAT_FEE_FORMULA, Convert.ToString(seat14Fee) + "*14");
						logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);
						response.set(OLD_TOTAL_14SEAT_FEE, Convert.ToString(totalSeat14Fee));

						logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

						int moreSeats = vehicle.getSeats() - 14;
						double totalMoreSeat14Fee = 0;
						if (moreSeats > 0) {
							response.set(OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF
									+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0"
									+ vehicle.getFeeComputationDate() + "999999" + months + "True");
							double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF,
									getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
									vehicle.getFeeComputationDate(), 999999, months, true);
							response.set(OLD_MORE14_SEAT_FEE, Convert.ToString(moreSeatFee));
							logger.Debug("moreSeatFee = " + moreSeatFee);
							totalMoreSeat14Fee = moreSeatFee * (moreSeats);
							response.set(OLD_MORE14_SEAT_FEE_FORMULA, Convert.ToString(moreSeatFee) + "*" + moreSeats);
							logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeats);
							response.set(OLD_TOTAL_MORE14_SEAT_FEE, Convert.ToString(totalMoreSeat14Fee));

							logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee);
						}
						seatTotalFee = totalSeat14Fee + totalMoreSeat14Fee;
						response.set(OLD_TOTAL_SEAT_FEE, Convert.ToString(seatTotalFee));

						logger.Debug("total Seat Fee = " + seatTotalFee);
					} else {
						response.set(OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF
								+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0"
								+ vehicle.getFeeComputationDate() + vehicle.getSeats() + months + "True");
						double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF,
								getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(), vehicle.getSeats(), months, true);
						response.set(OLD_14SEAT_FEE, Convert.ToString(seat14Fee));
						logger.Debug("seat14Fee = " + seat14Fee);
						double totalSeat14Fee = seat14Fee * vehicle.getSeats();

						response.set(OLD_14SEAT_FEE_FORMULA, Convert.ToString(seat14Fee) + "*" + vehicle.getSeats());
						logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = "
								+ totalSeat14Fee);
						response.set(OLD_TOTAL_14SEAT_FEE, Convert.ToString(totalSeat14Fee));

						logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

						seatTotalFee = totalSeat14Fee;
						response.set(OLD_TOTAL_SEAT_FEE, Convert.ToString(seatTotalFee));
						logger.Debug("total Seat Fee = " + seatTotalFee);
					}
				}

				bool over9Flag = false;
				if (yearsInService > 9) {
					over9Flag = true;
				}
				// 4th of May change
				response.set(OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction()
						+ getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA + "0" + CarrierTypes.ALL
						+ CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yearsInService + "12"
						+ over9Flag);
				// This is the same rate lookup and per-thousand division as the new path, but
				// getRateFeeType is given "old".
				double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"),
						VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						yearsInService, 12, over9Flag);

				if (yearsInService < 10) {
					rateFee = rateFee / 1000;
				}
				response.set(OLD_RATE_FEE, Convert.ToString(rateFee));
				logger.Debug("feeRate = " + rateFee);
				// rate fee and mcofluke
				logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
				double facPrice = 0;
				// Price selection, the driver fallback and the 75% reduction match the new path
				// exactly.
				if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000) {
					facPrice = vehicle.getPurchasePrice();
				} else {
					facPrice = vehicle.getFactoryPrice();
				}
				if (facPrice == 0) {
					FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
					string dlrsType = "";
					if (vehicle.getVehicleType() == VehicleTypes.BS) {
						dlrsType = VehicleTypes.BS;
					} else if (vehicle.getUnladenWeight() > 16000) {
						dlrsType = VehicleTypes.TT;
					} else {
						dlrsType = VehicleTypes.TK;
					}
					double paperWorkFee = driver.getFacPriceCO(dlrsType, vehicle.getModelYear(), vehicle.getAxels());
					if (facPrice != paperWorkFee) {
						facPrice = paperWorkFee;
					}
				}

				// Euro V Pilot Update
				if (vehicle.getUnladenWeight() <= 16000
						|| (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
								FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS,
								FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC,
								FuelTypes.COMPRESSED_NATURAL_GAS))) {
					facPrice *= 0.75;
				}

				double ownerShipTaxFee = 0;
				double finalOwnerShipTaxFee = 0;
				// RENAL vehicles should note be charged ownership tax
				if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) {
					logger.Debug("ownerShipTaxFee is not calculated");
				} else {
					// Permanent change to set minimum 'Rate Fee' to $10.00

					if (yearsInService > 4 && yearsInService < 10) {
						// The minimum of 10 for years 5 to 9 and the flat 3 from year 10 work as
						// in getNewFees, prorated by the adjusted months. With months 18 and a
						// flat 3, the tax is 3*18/12 = 4.5.
						if (rateFee * facPrice < 10) {
							rateFee = 10;
							response.set(OLD_RATE_FEE, Convert.ToString(rateFee));
							logger.Debug("feeRate = " + rateFee);
							response.set(OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + months + "/" + 12 + ")");
							ownerShipTaxFee = (rateFee * months / 12);
						} else {
							response.set(OLD_OWNERSHIP_TAX_FEE_FORMULA,
									"(" + rateFee + "*" + facPrice + "*" + months + "/" + 12 + ")");
							ownerShipTaxFee = (rateFee * facPrice * months / 12);
						}

					} else {
						if (yearsInService > 9) {
							rateFee = 3;
							response.set(OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + months + "/" + 12 + ")");
							ownerShipTaxFee = (rateFee * months / 12);
						} else {
							response.set(OLD_OWNERSHIP_TAX_FEE_FORMULA,
									"(" + rateFee + "*" + facPrice + "*" + months + "/" + 12 + ")");
							ownerShipTaxFee = (rateFee * facPrice * months / 12);
						}
					}
					// The unformatted tax is stored here, while the new path stores a two-decimal
					// string.
					response.set(OLD_OWNERSHIP_TAX_FEE, Convert.ToString(ownerShipTaxFee));
					logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);

					// The tax is scaled by the rounded old percentage, then passed through
					// roundFee. Only the rounded value enters the credit.
					finalOwnerShipTaxFee = ownerShipTaxFee * (percentageTravel / 100);
					response.set(OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA,
							"(" + percentageTravel + "/" + 100 + ")*" + ownerShipTaxFee);
					logger.Debug("semiFinalOwnerShipTaxFee = " + (percentageTravel / 100) + "*" + ownerShipTaxFee);
					response.set(OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, Convert.ToString(finalOwnerShipTaxFee));
					logger.Debug("semiFinalOwnerShipTaxFee = " + finalOwnerShipTaxFee);
					finalOwnerShipTaxFee = roundFee(finalOwnerShipTaxFee);
					response.set(OLD_FINAL_OWNERSHIP_TAX_FEE, Convert.ToString(finalOwnerShipTaxFee));
				}

				// weight fee calculation
				double ageFee = 0;
				double weightFee = 0;
				double bridgeFee = 0;
				double roadFee = 0;

				// The same four-way weight-fee choice as the new path applies, with the same
				// branch order and months replaced by the adjusted count.
				if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
						|| ((vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000)
								&& !VehicleTypes.BS.Equals(vehicle.getVehicleType()))) {
					response.set(OLD_FEE_RATE_KEY,
							jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + "0"
									+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
									+ vehicle.getUnladenWeight() + months + "True");
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							vehicle.getUnladenWeight(), months, true);
					response.set(OLD_FEE_RATE, Convert.ToString(weightFee));
				} else if ((vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))) {
					response.set(OLD_VEHICLE_WEIGHT_FEE_KEY,
							jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + "0"
									+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
									+ maximumGrossWeight + months + "True");

					weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0,
					CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
					months, true);
					response.set(OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFee));
					logger.Debug("feeRate = " + weightFee);
				} else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y")
						&& !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000) {
					// Calrario 1st Axel Logic 'OLD'
					response.set(OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA
							+ "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
							+ vehicle.getUnladenWeight() + months + "True");
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							vehicle.getUnladenWeight(), months, true);
					response.set(OLD_REG_FEE_RATE, Convert.ToString(weightFee));
					logger.Debug("feeRate = " + weightFee);
					response.set(OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + "0"
							+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight
							+ months + "True");
					double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
							months, true);
					response.set(OLD_FEE_RATE2, Convert.ToString(feeRate2));
					logger.Debug("new fee rate 2 = " + feeRate2);

					response.set(OLD_VEHICLE_WEIGHT_FEE_KEY, weightFee + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate2);
					// This is the same first-axle formula: an SU base plus the S2 rate times each
					// started 100 of unladen weight over 16000.
					weightFee = weightFee + (Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate2);
					response.set(OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFee));
				} else {
					response.set(OLD_VEHICLE_WEIGHT_FEE_KEY,
							jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle)
									+ "0"
									+ ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType())
											&& !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P"
													: CarrierTypes.ALL)
									+ CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight
									+ months + "True");

					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), 
							getVehicleType(vehicle), 0, 
							((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType())
								&& !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL),
							CommadityClasses.A,	0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);

					response.set(OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFee));
					logger.Debug("feeRate = " + weightFee);
				}

				// age fee calculation
				int lyr = yearsInService - 1;
				// The age fee follows the same skip rules, A2/AF choice and lyr offset as the new
				// path.
				if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)
						&& !amendFlag) {
					if (vehicle.getUnladenWeight() > 16000) {
						// Calrario 1st Axel Logic 'OLD'
						response.set(OLD_VEHICLE_AGE_FEE_KEY,
								jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + "0"
										+ CarrierTypes.ALL + CommadityClasses.A + "0"
										+ vehicle.getFeeComputationDate() + "0" + months + "True");
						ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0,
								CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, months, true);
						response.set(OLD_VEHICLE_AGE_FEE, Convert.ToString(ageFee));
					} else {
						response.set(OLD_VEHICLE_AGE_FEE_KEY,
								jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + "0"
										+ CarrierTypes.ALL + CommadityClasses.A + "0"
										+ vehicle.getFeeComputationDate() + lyr + months + "True");
						ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0,
								CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), lyr,
								months, true);
						response.set(OLD_VEHICLE_AGE_FEE, Convert.ToString(ageFee));
					}

					logger.Debug("ageFee = " + ageFee);
				}

				// Bridge and mileage fee calculation
				double bridgeFeeOrignal = 0.0;
				double roadFeeOrignal = 0.0;
				// The bridge and road credits are skipped for add-with-transfer, vehicle deletion
				// and header plate transfers. Otherwise they depend on the new bridge and road
				// fees already in the response. An entry that is missing or empty leaves the
				// ceiling at 0, so no credit is computed.
				if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER,
						SupplementServiceTypes.DELETE_VEHICLE) && !headerServiceAddTransfer) {

					if (response.get(NEW_VEHICLE_BRIDGE_FEE) != null && !response.get(NEW_VEHICLE_BRIDGE_FEE).Equals("")) {
						bridgeFeeOrignal = Convert.ToDouble(response.get(NEW_VEHICLE_BRIDGE_FEE));
					}

					if (response.get(NEW_VEHICLE_ROAD_FEE) != null && !response.get(NEW_VEHICLE_ROAD_FEE).Equals("")) {
						roadFeeOrignal = Convert.ToDouble(response.get(NEW_VEHICLE_ROAD_FEE));
					}

					// Current amendment changes because of that
					// reversal fee are calculated
					if (bridgeFeeOrignal > 0) {
						// The old bridge fee is recomputed and capped at the new one, so the
						// credit never exceeds what the new registration charged. For example, an
						// old fee of 25 against a new one of 20 credits 20.
						response.set(OLD_VEHICLE_BRIDGE_FEE_KEY,
								jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + "0"
										+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
										+ vehicle.getUnladenWeight() + months + "True");
						bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA"), 0,
								CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 
								vehicle.getUnladenWeight(), vehicle.getMonths(), true);

						if (bridgeFee > bridgeFeeOrignal) {
							bridgeFee = bridgeFeeOrignal;
						}
						response.set(OLD_VEHICLE_BRIDGE_FEE, Convert.ToString(bridgeFee));
					}

					// 'Bug-872' Miles charged in Reversal when customer deletes vehicle during amendment
					if (roadFeeOrignal > 0) {
						response.set(OLD_VEHICLE_ROAD_FEE_KEY,
								jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + "0"
										+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate()
										+ vehicle.getUnladenWeight() + vehicle.getMonths() + "True");
						roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0,
								CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
								vehicle.getUnladenWeight(), vehicle.getMonths(), true);
						
						// The road credit is capped the same way at the road fee the new path
						// charged.
						if (roadFee > roadFeeOrignal) {
							roadFee = roadFeeOrignal;
						}

						response.set(OLD_VEHICLE_ROAD_FEE, Convert.ToString(roadFee));
					}
				}
				
				response.set(OLD_VEHICLE_PERCENT_TRAVEL, Convert.ToString(percentageTravel));
				// The credit mirrors the new total: the fee sum times the percentage over 100,
				// plus the scaled and rounded tax. For example, (300+50+0+20+10)*80/100 + 120 =
				// 424.
				creditFees = (weightFee + ageFee + seatTotalFee + bridgeFee + roadFee) * percentageTravel / 100 + finalOwnerShipTaxFee;

				response.set(CREDIT_FEE_COMPUTE,
						"(" + weightFee + "+" + ageFee + "+" + seatTotalFee + "+" + bridgeFee + "+" + roadFee + ")*"
								+ percentageTravel + "/ 100+" + finalOwnerShipTaxFee);
				logger.Debug("CreditFees = (" + weightFee + "+" + ageFee + "+" + seatTotalFee + ")*"
						+ percentageTravel + "/100)+" + finalOwnerShipTaxFee + " = " + creditFees);
			}

			// The credit is stored unrounded. When months was 0 or less it is 0.0.
			response.set(CREDIT_FEE_BEFORE_ROUND, Convert.ToString(creditFees));
			logger.Debug("creditFees = " + creditFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

	}

}
