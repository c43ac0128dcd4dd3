/*
 * Computes two registration fee totals for one vehicle: a new fee in getNewFees and a credit fee
 * in getCreditFees. Each method writes every intermediate value, lookup key and formula text into
 * the shared VehicleFeeResponse. Both follow the same path. They record the mileage and trailer
 * flags, derive maximum gross weight and years in service, build seat, ownership tax and weight
 * fees from getFeeRate lookups, and scale them by the jurisdiction's travel percentage. The new
 * total also adds age, additional registration, road and bridge fees, while the credit total sums
 * only weight, age and seat fees. The new side writes NEW_ and PERCENTTRAVELNEW keys and the
 * credit side writes OLD_, CREDIT_ and PERCENTTRAVELOLD keys, so the two sets of keys do not
 * overlap.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.co
{

	/// <summary>
	/// Overrides both fee entry points of CalrarioFeeCalculator08012011. It calls getFeeRate,
	/// getRateFeeType, getWeightFeeType, roundFee and getYearsInService, none of which this class
	/// defines.
	/// </summary>
	public class CalrarioFeeCalculator09012011 : CalrarioFeeCalculator08012011
	{

		/// <summary>
		/// A single logger shared by all instances; the ENTRY and EXIT entries bracket each fee
		/// method in the debug log.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator09012011));

		/// <summary>
		/// Produces no return value: every result, down to the unrounded total under
		/// NEW_FEE_BEFORE_ROUND, is left in response. The inputs are dereferenced without null
		/// checks, and each flag comparison calls Equals on the getter's result.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");

			// set debug values
			logger.Debug("Query = " + query);
			logger.Debug("FleetBase = " + fleet);
			logger.Debug("Jurisdiction = " + jurisdiction);
			logger.Debug("WeightGroup = " + weightGroup);
			logger.Debug("VehicleBase = " + vehicle);

			logger.Debug("Test Log");
			// The comparison is exact and case-sensitive, so any flag value other than "Y", such
			// as "y", is recorded as "N".
			if (vehicle.getCalrarioFlag().Equals("Y"))
			{
				response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");

			}
			else
			{
				response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");

			}

			if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
			{
				response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");

			}
			else
			{
				response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
			}

			// Step 1:

			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString());

			// On the new side, years in service run from the model year to the fleet's effective
			// date. The credit side instead measures to the fee computation date and adds one.
			int yearsInService = getyrs(vehicle, fleet);

			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
			logger.Debug("YearsInService :: " + yearsInService.ToString());

			// The travel percentage is a whole-number percent and is divided by 100 only where it
			// is applied, so 75 becomes 0.75. The same value is stored under two keys.
			double milagePercentage = jurisdiction.getPercentTravelNew();

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + milagePercentage);
			response.set(HandCalcKeys.PERCENTTRAVELNEW, "" + milagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + milagePercentage.ToString());

			/// <summary>
			/// Seat Fee
			/// </summary>
			double totalSeatFee = 0.0;

			// totalSeatFee stays 0 for every vehicle type other than BS, so non-bus totals carry
			// no seat component.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{

				// Buses with 14 or more seats are charged in two tiers: the first 14 seats at the
				// rate looked up with 14, and the rest at the rate looked up with 999999. For
				// example, 20 seats with rates 5 and 3 gives 5*14 + 3*6 = 88.
				if (vehicle.getSeats() >= 14)
				{
					// Every _KEY entry concatenates, in order, the same arguments that the next
					// getFeeRate call receives, so the response shows which lookup produced each
					// rate. Keep the key and the call in step when changing either one.
					response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 14.ToString() + vehicle.getMonths().ToString() + true.ToString());
					double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString());
					logger.Debug("seat14Fee = " + seat14Fee.ToString());


					double totalSeat14Fee = seat14Fee * 14;
					response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*14");
					logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*14 = " + totalSeat14Fee.ToString());
					response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString());
					logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());


					int moreSeat = vehicle.getSeats() - 14;

					double totalMoreSeat14Fee = 0;

					// Exactly 14 seats leaves moreSeat at 0, which skips the second lookup and
					// leaves totalMoreSeat14Fee at 0.
					if (moreSeat > 0)
					{
						response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 999999.ToString() + vehicle.getMonths().ToString() + true.ToString());
						double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
						response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee.ToString());
						logger.Debug("moreSeatFee = " + moreSeatFee.ToString());
						totalMoreSeat14Fee = moreSeatFee * moreSeat;

						response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee.ToString() + "*" + moreSeat.ToString());// 09.01.2011 new formula
						logger.Debug("totalSeat14Fee formula = " + moreSeatFee.ToString() + "*" + moreSeat.ToString());
						response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee.ToString());
						logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee.ToString());
					}

					// This holds the bus seat total whichever tier path ran; it enters the final
					// sum before the travel percentage is applied.
					totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
					response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee.ToString());
					logger.Debug("total Seat Fee = " + totalSeatFee.ToString());

				}
				else
				{
					// With fewer than 14 seats, one rate applies to every seat, and it is looked
					// up with the actual seat count. For example, 10 seats at a rate of 4 gives
					// 40.
					response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getSeats().ToString() + vehicle.getMonths().ToString() + true.ToString());
					double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString());
					logger.Debug("seat14Fee = " + seat14Fee.ToString());
					double totalSeat14Fee = seat14Fee * vehicle.getSeats();
					response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*" + vehicle.getSeats().ToString());
					logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" + vehicle.getSeats().ToString() + " = " + totalSeat14Fee.ToString());
					response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString());
					logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());

					totalSeatFee = totalSeat14Fee;
					response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee.ToString());
					logger.Debug("total Seat Fee = " + totalSeatFee.ToString());
				}


			}



			/// <summary>
			///Rate Fee
			/// </summary>
			bool isHundredPercentCreditYears = false;
			// More than 9 years sets the last getFeeRate argument to true, and that boolean is
			// also written into the key text.
			if (yearsInService > 9)
			{
				isHundredPercentCreditYears = true;
			}

			response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new") + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + 12.ToString() + isHundredPercentCreditYears.ToString());
			// The rate lookup passes years in service and a fixed 12 instead of the vehicle's
			// months; proration by months happens later in the ownership formula.
			double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, isHundredPercentCreditYears);
			// Under 10 years the looked-up rate is divided by 1000 so that it can multiply the
			// factory price; for example, 21 becomes 0.021. From 10 years on the table value is
			// stored unscaled, and the ownership step replaces it with 3 unless the carrier type
			// is RENAL_LESS_45DAYS.
			if (yearsInService < 10)
			{
				rateFee = rateFee / 1000;
			}
			response.set(HandCalcKeys.NEW_RATE_FEE, rateFee.ToString());
			logger.Debug("rateFee = " + rateFee.ToString());


			/// <summary>
			///Ownership Tax Fee
			/// </summary>
			logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice().ToString());

			double vehiceleFactoryPrice = 0;

			vehiceleFactoryPrice = vehicle.getFactoryPrice();
			// Because && binds tighter than ||, the price is cut to 75% when unladen weight is at
			// most 10000, or when the trailer flag is N and unladen weight is at most 16000. For
			// example, a price of 40000 at 12000 unladen with flag N becomes 30000, while the same
			// vehicle with flag Y keeps 40000.
			if (vehicle.getUnladenWeight() <= 10000 || vehicle.getCalrarioTrailerFlag().Equals("N") && !(vehicle.getUnladenWeight() > 16000))
			{
				vehiceleFactoryPrice = vehiceleFactoryPrice * 0.75;
			}
			double ownershipTaxFee = 0;
			double semiFinalOwnerShipTaxFee = 0;
			// For this carrier type both ownership values stay 0, so the final total carries no
			// ownership component.
			if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
			{
				logger.Debug("ownerShipTaxFee is not calculated");
			}
			else
			{

				// Years 5 to 9 have a floor. If the rate times the reduced price is below 10, the
				// rate becomes the flat amount 10 and the price drops out of the formula; for
				// example, 6 months gives 10*6/12 = 5. rateFee is a double, so the division by 12
				// is not integer division.
				if (yearsInService > 4 && yearsInService < 10)
				{
					if (rateFee * vehiceleFactoryPrice < 10.0)
					{
						rateFee = 10;
						// Re-recording the rate makes NEW_RATE_FEE show the floor of 10 that the
						// formula actually uses, rather than the scaled table rate.
						response.set(HandCalcKeys.NEW_RATE_FEE, rateFee.ToString());
						response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
						ownershipTaxFee = rateFee * vehicle.getMonths() / 12;
					}
					else
					{
						response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehiceleFactoryPrice.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
						ownershipTaxFee = rateFee * vehiceleFactoryPrice * vehicle.getMonths() / 12;
					}
				}
				else
				{
					// Over 9 years the fee is a flat 3 prorated by months, so 12 months gives 3.
					// Four years or fewer use rate times reduced price times months over 12; for
					// example, 0.021*22500*12/12 = 472.5.
					if (yearsInService > 9)
					{
						rateFee = 3;
						response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
						ownershipTaxFee = rateFee * vehicle.getMonths() / 12;
					}
					else
					{
						response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehiceleFactoryPrice.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
						ownershipTaxFee = rateFee * vehiceleFactoryPrice * vehicle.getMonths() / 12;
					}
				}
				// The fee is shown with two decimals in the current culture's format, so 472.5
				// becomes "472.50". The semi-final formula text below reuses this string.
				string ownershipTaxFeeAsString = string.Format("{0:0.00}", ownershipTaxFee);
				response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, ownershipTaxFeeAsString);
				logger.Debug("ownerShipTaxFee = " + ownershipTaxFee.ToString());

				// Ownership tax is scaled by the travel percentage separately from the other fees;
				// for example, 472.5 at 80 percent gives 378. roundFee is applied only to this
				// scaled amount, and the rounded value is what enters the final total.
				semiFinalOwnerShipTaxFee = ownershipTaxFee * (milagePercentage / 100);
				response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + milagePercentage.ToString() + "/" + 100.ToString() + ")*" + ownershipTaxFeeAsString);
				response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString());
				logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee.ToString());
				semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
				response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString());

			}

			/// <summary>
			/// Vehicle Weight Fee
			/// </summary>
			double ageFee = 0;
			double vehicleWeightFee = 0;
			// The unladen-weight fee applies only to non-bus vehicles that weigh at most 10000
			// unladen, or at most 16000 with trailer flag N. Buses fail both this test and the
			// next one, so they always take the last branch. For example, a 14000 truck with
			// trailer flag Y and mileage flag N goes to the GF branch.
			if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())))
			{

				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight().ToString() + vehicle.getMonths().ToString() + true.ToString());
				vehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_FEE_RATE, vehicleWeightFee.ToString());
			}
			else if (vehicle.getCalrarioFlag().Equals("N") && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())))
			{

				// Non-bus vehicles outside the unladen range whose mileage flag is N are charged
				// by maximum gross weight, under fee type GF with carrier ALL.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				vehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, vehicleWeightFee.ToString());
				logger.Debug("feeRate = " + vehicleWeightFee.ToString());


			}
			else
			{

				// The remaining cases are every bus and any non-bus vehicle whose mileage flag is
				// not N. They use the fee type from getWeightFeeType, with carrier code P for
				// private non-bus fleets and ALL otherwise. The same conditional appears in both
				// the key and the lookup and must stay identical in each.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0.ToString() + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				vehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				// Only this branch stores its weight rate with two fixed decimals; the other two
				// branches store the default double text.
				string vehicleWeightFeeRate = string.Format("{0:0.00}", vehicleWeightFee);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, vehicleWeightFeeRate);
				logger.Debug("feeRate = " + vehicleWeightFee.ToString());
			}


			// Vehicle Age Fee, Additional Registration Fee, Road & Bridge Registration CBSU fee calculation
			double bridgeFee = 0;
			double addRegFee = 0;
			double addRegFee2 = 0;
			double bridgeRegFee = 0;
			double roadFee = 0;

			// The age fee is looked up by years in service for every vehicle type on the new side,
			// buses included, unlike the credit side.
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());
			ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString());
			logger.Debug("ageFee = " + ageFee.ToString());

			// The two additional registration fees and the road and bridge registration fee differ
			// only in fee type and in the fixed type codes TT and TR. All three are keyed by
			// unladen weight and months and are charged for every carrier type.
			response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + "TT" + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight().ToString() + vehicle.getMonths().ToString() + true.ToString());
			addRegFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, "TT", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
			string addRegFeeAsString = string.Format("{0:0.00}", addRegFee);
			response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE, addRegFeeAsString);
			logger.Debug("AddRegFee = " + addRegFee.ToString());

			response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + "TR" + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight().ToString() + vehicle.getMonths().ToString() + true.ToString());
			addRegFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, "TR", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
			string addRegFee2AsString = string.Format("{0:0.00}", addRegFee2);
			response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2, addRegFee2AsString);
			logger.Debug("AddRegFee2 = " + addRegFee2.ToString());

			response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + "TT" + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight().ToString() + vehicle.getMonths().ToString() + true.ToString());
			bridgeRegFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, "TT", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE, bridgeRegFee.ToString());
			logger.Debug("BridgeRegFee = " + bridgeRegFee.ToString());

			// For RENAL_LESS_45DAYS carriers the bridge and road fees stay 0, just as the
			// ownership tax does.
			if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
			{
				logger.Debug("bridgeFee is not calculated");
			}
			else
			{
				// The bridge fee uses type code BR for buses and AA for everything else, keyed by
				// unladen weight.
				response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight().ToString() + vehicle.getMonths().ToString() + true.ToString());
				bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA"), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
				string bridgeFeeAsString = string.Format("{0:0.00}", bridgeFee);
				response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, bridgeFeeAsString);
				logger.Debug("BridgeFee = " + bridgeFee.ToString());

				// The road fee uses fee type RF with the collapsed vehicle type code, so for
				// non-buses it is a separate lookup from the TT and TR additional registration
				// fees.
				response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight().ToString() + vehicle.getMonths().ToString() + true.ToString());
				roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee.ToString());
				logger.Debug("RoadFee = " + roadFee.ToString());
			}

			/// <summary>
			/// Final Formula
			/// </summary>
			double newFees = ((vehicleWeightFee + ageFee + totalSeatFee + bridgeFee + roadFee + addRegFee + addRegFee2 + bridgeRegFee) * (milagePercentage / 100)) + semiFinalOwnerShipTaxFee;
			logger.Debug("NewFees = ((" + vehicleWeightFee.ToString() + "+" + ageFee.ToString() + "+" + totalSeatFee.ToString() + "+" + bridgeFee.ToString() + "+" + roadFee.ToString() + "+" + addRegFee.ToString() + "+" + bridgeRegFee.ToString() + ")*" + milagePercentage.ToString() + "/100)+" + semiFinalOwnerShipTaxFee.ToString() + " = " + newFees.ToString());
			// The recorded formula shows the percentage already divided by 100, for example 0.75,
			// instead of as a whole percent.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + vehicleWeightFee.ToString() + "+" + ageFee.ToString() + "+" + totalSeatFee.ToString() + "+" + bridgeFee.ToString() + "+" + roadFee.ToString() + "+" + addRegFee.ToString() + "+" + addRegFee2.ToString() + "+" + bridgeRegFee.ToString() + ")*" + (milagePercentage / 100).ToString() + "+" + semiFinalOwnerShipTaxFee.ToString());
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees.ToString());

			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");

		}

		/// <summary>
		/// Collapses every vehicle type to one of two codes: BS stays BS and everything else, TK
		/// included, becomes AA. The seat, weight, road and bridge lookups are therefore keyed only
		/// on bus versus non-bus.
		/// </summary>
		private string getVehicleType(VehicleBase vehicle)
		{
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.BS;
			}
			else
			{
				return VehicleTypes.AA;
			}
		}

		/// <summary>
		/// Builds the credit side under OLD_ and CREDIT_ keys with the same seat, rate, ownership
		/// and weight rules as getNewFees. It differs in measuring age to the fee computation date
		/// plus one, using the old travel percentage and rate fee type, skipping the age fee for
		/// buses, and leaving out bridge, road and additional registration fees.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			// set debug values
			logger.Debug("FleetBase = " + fleet);
			logger.Debug("Jurisdiction = " + jurisdiction);
			logger.Debug("WeightGroup = " + weightGroup);
			logger.Debug("VehicleBase = " + vehicle);


			if (vehicle.getCalrarioFlag().Equals("Y"))
			{
				response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "Y");
			}
			else
			{
				response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "N");
			}

			if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
			{
				response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "Y");
			}
			else
			{
				response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "N");
			}

			// Step 1:

			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maxGrossWeight));
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString());

			// Years are measured to the fee computation date and then raised by one, so a raw 4
			// becomes 5. This moves the vehicle across the 5-year floor and the 10-year flat-rate
			// boundaries below one year earlier than the raw count would.
			int yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
			yearsInService++;
			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, System.Convert.ToString(yearsInService)); // #3877 Calrario 09/01/2010:  The old year is off by 1, as it still followed the new 08/01 logic.
			logger.Debug("YearsInService :: " + yearsInService.ToString());

			// The old travel percentage is recorded under PERCENTTRAVELOLD here, and under
			// OLD_VEHICLE_PERCENT_TRAVEL only just before the total.
			double milagePercentage = jurisdiction.getPercentTravelOld();

			response.set(HandCalcKeys.PERCENTTRAVELOLD, "" + milagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + milagePercentage.ToString());
			double totalSeatFee = 0.0;

			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{

				// This is the same two-tier bus seat charge as on the new side: 14 seats at the
				// rate looked up with 14, plus any extra seats at the rate looked up with 999999.
				if (vehicle.getSeats() >= 14)
				{
					response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 14.ToString() + vehicle.getMonths().ToString() + true.ToString());
					double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
					// Concatenating a double with an empty string yields the same default text as
					// ToString, with no fixed decimals.
					response.set(HandCalcKeys.OLD_14SEAT_FEE, "" + seat14Fee);
					logger.Debug("seat14Fee = " + seat14Fee.ToString());


					double totalSeat14Fee = seat14Fee * 14;
					response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*14");
					logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*14 = " + totalSeat14Fee.ToString());
					response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, "" + totalSeat14Fee);
					logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());

					// For exactly 14 seats this is 0, and the more-seat lookup below is skipped.
					int moreSeat = vehicle.getSeats() - 14;

					double totalMoreSeat14Fee = 0;

					if (moreSeat > 0)
					{
						response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 999999.ToString() + vehicle.getMonths().ToString() + true.ToString());
						double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, "" + moreSeatFee);
						logger.Debug("moreSeatFee = " + moreSeatFee.ToString());

						totalMoreSeat14Fee = moreSeatFee * moreSeat;

						response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeatFee.ToString() + "*" + moreSeat.ToString());
						logger.Debug("totalSeat14Fee formula = " + moreSeatFee.ToString() + "*" + moreSeat.ToString());
						response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, "" + totalMoreSeat14Fee);
						logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee.ToString());
					}
					totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
					response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, "" + totalSeatFee);
					logger.Debug("total Seat Fee = " + totalSeatFee.ToString());
				}
				else
				{
					response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getSeats().ToString() + vehicle.getMonths().ToString() + true.ToString());
					double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_14SEAT_FEE, "" + seat14Fee);
					logger.Debug("seat14Fee = " + seat14Fee.ToString());
					// With fewer than 14 seats, every seat is charged at the one rate looked up
					// with the actual seat count.
					double totalSeat14Fee = seat14Fee * vehicle.getSeats();
					response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee.ToString() + "*" + vehicle.getSeats().ToString());
					logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*" + vehicle.getSeats().ToString() + " = " + totalSeat14Fee.ToString());
					response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, "" + totalSeat14Fee);
					logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());

					totalSeatFee = totalSeat14Fee;
					response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, "" + totalSeatFee);
					logger.Debug("total Seat Fee = " + totalSeatFee.ToString());
				}

			}


			bool isHundredPercentCreditYears = false;
			if (yearsInService > 9)
			{
				isHundredPercentCreditYears = true;
			}
			// The old rate fee type and the incremented years drive this lookup. As on the new
			// side, months are fixed at 12, and under 10 years the rate is then divided by 1000.
			response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + 12.ToString() + isHundredPercentCreditYears.ToString());
			double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, isHundredPercentCreditYears);
			if (yearsInService < 10)
			{
				rateFee = rateFee / 1000;
			}
			response.set(HandCalcKeys.OLD_RATE_FEE, "" + rateFee);
			logger.Debug("feeRate = " + rateFee.ToString());



			logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice().ToString());
			// #3893	Calrario 09/01/2011:  In the Credit section the Factory Price used in the Ownership Tax formula isn't being  reduced by 25% for a vehicle under 10,000 lbs unladen with no Calrario trailer flag.
			double vehiceleFactoryPrice = 0;

			// For example, a price of 40000 at 9000 unladen becomes 30000 whatever the trailer
			// flag is, matching the new side's reduction.
			vehiceleFactoryPrice = vehicle.getFactoryPrice();
			if (vehicle.getUnladenWeight() <= 10000 || vehicle.getCalrarioTrailerFlag().Equals("N") && !(vehicle.getUnladenWeight() > 16000))
			{
				vehiceleFactoryPrice = vehiceleFactoryPrice * 0.75;
			}
			double ownershipTaxFee = 0;
			double semiFinalOwnerShipTaxFee = 0;
			if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
			{
				logger.Debug("ownerShipTaxFee is not calculated");
			}
			else
			{

				// The minimum test here multiplies the rate by the reduced factory price, as the
				// formula in the else branch does.
				if (yearsInService > 4 && yearsInService < 10)
				{
					if (rateFee * vehiceleFactoryPrice < 10.0)
					{
						rateFee = 10;
						// Storing the floored rate keeps OLD_RATE_FEE consistent with the flat
						// formula recorded just below.
						response.set(HandCalcKeys.OLD_RATE_FEE, "" + rateFee);
						logger.Debug("feeRate = " + rateFee.ToString());

						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
						ownershipTaxFee = rateFee * vehicle.getMonths() / 12;
					}
					else
					{
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehiceleFactoryPrice.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
						ownershipTaxFee = rateFee * vehiceleFactoryPrice * vehicle.getMonths() / 12;
					}
				}
				else
				{
					if (yearsInService > 9)
					{
						// A flat 3 prorated by months applies here as well, so 6 months gives 1.5.
						rateFee = 3;
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
						ownershipTaxFee = rateFee * vehicle.getMonths() / 12;
					}
					else
					{
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee.ToString() + "*" + vehiceleFactoryPrice.ToString() + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + ")");
						ownershipTaxFee = rateFee * vehiceleFactoryPrice * vehicle.getMonths() / 12;
					}
				}
				// Unlike the new side, the ownership fee is stored as unformatted double text, so
				// 472.5 stays "472.5".
				response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, "" + ownershipTaxFee);
				logger.Debug("ownerShipTaxFee = " + ownershipTaxFee.ToString());

				semiFinalOwnerShipTaxFee = ownershipTaxFee * (milagePercentage / 100);
				// Here the formula text puts the fraction first, as in "0.8*472.5", while the new
				// side writes "(80/100)*472.50".
				response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "" + (milagePercentage / 100) + "*" + ownershipTaxFee.ToString());
				logger.Debug("semiFinalOwnerShipTaxFee = " + (milagePercentage / 100) + "*" + ownershipTaxFee.ToString());
				response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, "" + semiFinalOwnerShipTaxFee);
				logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee.ToString());
				// Only the rounded, scaled ownership amount enters creditFees; the unrounded value
				// remains visible under OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE.
				semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
				response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, "" + semiFinalOwnerShipTaxFee);

			}

			double ageFee = 0;
			double vehicleWeightFee = 0;
			// The branch rules are the same as on the new side: the unladen fee for light non-bus
			// vehicles, GF by gross weight for other non-bus vehicles with mileage flag N, and
			// getWeightFeeType for the rest, every bus included.
			if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())))
			{

				response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight().ToString() + vehicle.getMonths().ToString() + true.ToString());
				vehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_FEE_RATE, "" + vehicleWeightFee);
			}
			else if (vehicle.getCalrarioFlag().Equals("N") && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())))
			{

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				vehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + vehicleWeightFee);
				logger.Debug("feeRate = " + vehicleWeightFee.ToString());
			}
			else
			{

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0.ToString() + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				vehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + vehicleWeightFee);
				logger.Debug("feeRate = " + vehicleWeightFee.ToString());
			}

			// Buses get no age fee on the credit side, so ageFee stays 0 in their credit total.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				logger.Debug("age fee is not calculated");
			}
			else
			{
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());
				ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);
				logger.Debug("ageFee = " + ageFee.ToString());

			}

			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + milagePercentage);
			// Evaluated left to right, the sum is multiplied by the percentage and then divided by
			// 100, which gives the same result as the new side's grouping. For example, 150 at 80
			// percent plus 378 gives 498. Seat, weight and age fees are the only scaled parts.
			double creditFees = (vehicleWeightFee + ageFee + totalSeatFee) * milagePercentage / 100 + semiFinalOwnerShipTaxFee;
			response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + vehicleWeightFee.ToString() + "+" + ageFee.ToString() + "+" + totalSeatFee.ToString() + ")*" + (milagePercentage / 100).ToString() + "+" + semiFinalOwnerShipTaxFee.ToString());
			logger.Debug("CreditFees = ((" + vehicleWeightFee.ToString() + "+" + ageFee.ToString() + "+" + totalSeatFee.ToString() + ")*" + milagePercentage.ToString() + "/100)+" + semiFinalOwnerShipTaxFee.ToString() + " = " + creditFees.ToString());
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
			logger.Debug("creditFees = " + creditFees.ToString());

			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Returns commodity class P only when the fleet's class is P and the vehicle type is
		/// exactly "TK"; every other combination returns A.
		/// </summary>
		private string getCommadityClasse(FleetBase fleetbase, VehicleBase vehicle)
		{
			if (CommadityClasses.P.Equals(fleetbase.getCommadityClass()) && "TK".Equals(vehicle.getVehicleType()))
			{
				return CommadityClasses.P;
			}
			else
			{
				return CommadityClasses.A;
			}
		}

		/// <summary>
		/// Returns the raw years to the fee computation date, without the increment that
		/// getCreditFees applies; the fleet argument is not read.
		/// </summary>
		public int getOldYrs(VehicleBase vehicle, FleetBase fleet)
		{
			return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
		}
		/// <summary>
		/// Gives the years from the model year to the fleet's effective date, as getNewFees uses
		/// them; the vehicle's fee computation date plays no part here.
		/// </summary>
		public int getyrs(VehicleBase vehicle, FleetBase fleet)
		{
			return getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
		}
	}
}
