/*
 * Computes the Calrario new registration fee and the credit for the prior registration of one
 * vehicle, and writes every intermediate value into the VehicleFeeResponse. getNewFees and
 * getCreditFees follow the same path. Each records the flags, the maximum gross weight and the
 * years in service, then looks up the seat, ownership tax, weight, age, bridge, road and electric
 * road-usage fees through the inherited getFeeRate, and stores each lookup key beside its value.
 * Every component except the ownership tax is multiplied by the travel percentage over 100 and
 * rounded by roundFee on its own before the parts are summed; the ownership tax is prorated and
 * rounded inside its own block. getCreditFees reads the new bridge, road and road-usage values
 * back from the response to cap its credits, so getNewFees must run first on the same response.
 */
using System;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.driver;

namespace com.welvidex.feecalc.juris.co
{
	/// <summary>
	/// Calrario fee calculator that overrides the new-fee and credit-fee steps of
	/// CalrarioFeeCalculator02232022. Each fee is looked up, prorated by the share of miles
	/// travelled in the state and rounded on its own, and every lookup key and formula is written
	/// to the response so a person can redo the calculation by hand.
	/// </summary>
	public class CalrarioFeeCalculator04052022 : CalrarioFeeCalculator02232022
	{
		/// <summary>
		/// Class-wide logger used for the ENTRY/EXIT traces and for each intermediate value in both
		/// methods.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator04052022));
		
		/// <summary>
		/// Fills the NEW_* hand-calc entries and NEW_FEE_BEFORE_ROUND for the vehicle being
		/// registered. It reads the supplement type from query, the carrier type from fleet and the
		/// new travel percentage from jurisdiction. For amend cases it also reads the old and new
		/// vehicles and weight groups already held by response. The registration months come from
		/// vehicle.getMonths() throughout and are capped at 12 only for the bridge, road and
		/// road-usage lookups.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, 
					Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, 
					VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			logger.Debug("Query = " + query);
			logger.Debug("FleetBase = " + fleet);		
			logger.Debug("Jurisdiction = " + jurisdiction);
			logger.Debug("WeightGroup = " + weightGroup);
			logger.Debug("VehicleBase = " + vehicle);
				
			logger.Debug("Test Log");
				
			// Each flag string is compared by calling Equals on the returned value, so the flag
			// getters must return non-null strings. Any value other than exactly "Y" is recorded
			// as "N".
			if (vehicle.getCalrarioFlag().Equals("Y"))
			{
				response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");
			}
			else
			{
				response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");
			}

			// The trailer flag also matters later: when it is exactly "N", a non-BS vehicle at or
			// under 16000 unladen takes the UF weight-fee branch.
			if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
			{
				response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");
			}
			else
			{
				response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
			}
			// The special-truck indicator is copied as is; when it is exactly "Y" it later selects
			// the SU/S2 weight-fee branch.
			response.set(HandCalcKeys.NEW_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());
			// Maximum gross weight of the vehicle's weight group in this jurisdiction. It is the
			// weight argument for the GF, S2 and weight-fee-type lookups, while the UF, SU,
			// bridge, road and road-usage lookups use the unladen weight instead.
			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight);
			// The value from getyrs is raised by one before use, so a result of 4 becomes 5 years
			// in service; the AF age fee below undoes this with yrs - 1.
			int yrs = getyrs(vehicle, fleet);
			yrs++;
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrs.ToString());
			logger.Debug("YearsInService :: " + yrs);
			// The new-fee path uses the travel percentage as returned and stores it under two
			// keys, whereas getCreditFees passes the old percentage through roundPercentageTravel
			// first.
			double mileagepercntgae = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagepercntgae.ToString() ?? "");
			response.set(HandCalcKeys.PERCENTTRAVELNEW, mileagepercntgae.ToString() ?? "");
			logger.Debug("After rounding Mileage Percentage = " + mileagepercntgae);

			String serviceType = query.getSupplementType();
            bool amendWithWeightChange = false;
            bool amendWithUnladanWtChange = false;
            // Amend detection applies to a plain amend, or to a combined transaction whose
            // response service type is an amend. It compares the old and new vehicles held by
            // response. A change in the weight group's maximum weight suppresses the age, bridge
            // and road fees below; a change in unladen weight suppresses the electric road-usage
            // fee. For every other supplement type both flags stay false and the response's old
            // and new vehicles are not read.
            if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                int newWghtGrpMaxWt = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int oldWghtGrpMaxWt = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldWghtGrpMaxWt != newWghtGrpMaxWt) {
                    amendWithWeightChange = true;
                }
                int newUnaldanWt = response.getNewVehicle().getUnladenWeight();
                int oldUnaldanWt = response.getOldVehicle().getUnladenWeight();
                if (newUnaldanWt != oldUnaldanWt) {
                    amendWithUnladanWtChange = true;
                }
            }
			// The seat fee applies only to BS vehicles and stays 0.0 otherwise, which keeps its
			// prorated term in the final sum at zero.
			double totalSeatFee = 0.0;
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// At 14 seats or more the fee is split. The first 14 seats are charged the rate
				// looked up with 14, and every seat past 14 is charged the rate looked up with
				// 999999. With 20 seats, a 14-seat rate of 2 and an extra-seat rate of 1, the
				// total is 2*14 + 1*6 = 34. Exactly 14 seats gives moreSeat14 = 0, so only the
				// first part is charged.
				if (vehicle.getSeats() >= 14)
				{
					// Each *_KEY entry joins, without separators, the same arguments that are
					// passed to getFeeRate on the next line, so a reader can see which table row
					// was used. If a lookup call changes, its key string must change with it.
					response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + "14" + vehicle.getMonths() + "true");
					double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString() ?? "");
					logger.Debug("seat14Fee = " + seat14Fee);
					double totalSeat14Fee = seat14Fee * 14;
					response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*14");
					logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = "+totalSeat14Fee);
					response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
					logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
					int moreSeat14 = vehicle.getSeats() - 14;
					double totalMoreSeat14Fee = 0.0;
					if (moreSeat14 > 0)
					{
						// The extra-seat rate is fetched only when there are seats beyond 14;
						// otherwise totalMoreSeat14Fee stays 0.0.
						response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + "999999" + vehicle.getMonths() + "true");
						double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
						response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee.ToString() ?? "");
						logger.Debug("moreSeatFee = " + moreSeatFee);
						totalMoreSeat14Fee = moreSeatFee * moreSeat14;
						response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + moreSeat14);
						logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeat14);
						response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee.ToString() ?? "");
						logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee);
					}
					totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
					response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
					logger.Debug("total Seat Fee = " + totalSeatFee);
				}
				else
				{
					// Under 14 seats the rate is looked up with the actual seat count and charged
					// per seat; for example, 10 seats at 3 gives 30.
					response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + "true");
					double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee.ToString() ?? "");
					logger.Debug("seat14Fee = " + seat14Fee);
					double totalSeat14Fee = seat14Fee * vehicle.getSeats();
					response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
					logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats()+" = "+totalSeat14Fee);
					response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
					logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
					totalSeatFee = totalSeat14Fee;
					response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
					logger.Debug("total Seat Fee = " + totalSeatFee);
				}
				
			}
			// over9 is true from 10 years on. It is passed as the last lookup argument and appears
			// in the key as True or False, the words C# uses when a bool is concatenated into a
			// string.
			bool over9 = false;
			if (yrs > 9)
			{
				over9 = true;
			}
			// The ownership rate is looked up with months fixed at 12, because the proration by
			// months is applied afterwards in the tax formula.
			response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new") + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yrs + "12" + over9);
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, 12, over9);
			// Below 10 years the table value is divided by 1000 to make a multiplier of the price,
			// so 21 becomes 0.021. From 10 years on the value is not divided, and it is later
			// replaced by the flat 3.00.
			if (yrs < 10)
			{
				feeRate = feeRate / 1000.0;
			}
			response.set(HandCalcKeys.NEW_RATE_FEE, feeRate.ToString() ?? "");
			logger.Debug("rateFee = " + feeRate);

			logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
			// The price base for the ownership tax is the purchase price when the MCO flag is "Y"
			// and the unladen weight is above 16000, otherwise the factory price. The factory
			// price is multiplied by the query's exchange rate only when the
			// calc-canadian-fee-in-us-dollar setting is false and the base jurisdiction is
			// Manitoba. String == compares contents in C#, so the flag test is a value match on
			// "Y".
			double facPrice = 0.0;
			if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000)
			{
				facPrice = vehicle.getPurchasePrice();
			}
			else
			{
				facPrice = vehicle.getFactoryPrice();
				if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
				{
					double exchangeRate = query.getExchangeRate();
					logger.Debug("exchangeRate = " + exchangeRate);
					facPrice = facPrice * exchangeRate;
				}
			}
			// A zero price falls back to the fee driver's price lookup by vehicle class, model
			// year and axle count. The class is BS for BS vehicles, TT above 16000 unladen and TK
			// otherwise. The fallback runs after the exchange-rate step, so a fallback price is
			// not converted.
			if (facPrice == 0.0)
			{
				FeeDriver tempDriver = ServiceLocator.getInstance().getFeeDriver();
				String tempVehicleType = "";
				if (vehicle.getVehicleType() == VehicleTypes.BS)
				{
					tempVehicleType = VehicleTypes.BS;
				}
				else if (vehicle.getUnladenWeight() > 16000)
				{
					tempVehicleType = VehicleTypes.TT;
				}
				else
				{
					tempVehicleType = VehicleTypes.TK;
				}
				double temp_facPrice = tempDriver.getFacPriceCO(tempVehicleType, vehicle.getModelYear(), vehicle.getAxels());
				if (facPrice != temp_facPrice)
				{
				    facPrice = temp_facPrice;
				}
			}
			// Vehicles at or under 16000 unladen, and those with any of the listed fuel types, are
			// taxed on 75% of the price, so 40000 becomes 30000.
			if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS))
			{
				facPrice = (facPrice * (0.75));
			}

			// Rentals under 45 days skip the ownership tax. semiFinalOwnerShipTaxFee stays 0.0 and
			// no ownership entries are written to the response.
			double ownerShipTaxFee = 0.0;
			double semiFinalOwnerShipTaxFee = 0.0;
			if(CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())){
				logger.Debug("ownerShipTaxFee is not calculated");
			}else{
			// There are three ownership-tax cases by years in service. From 5 to 9 years the tax
			// is rate times price with a floor: if that product is under 10, a flat 10.00 prorated
			// by months is used instead. From 10 years on, a flat 3.00 is prorated by months. Up
			// to 4 years, rate times price is prorated by months; for example, rate 0.021, price
			// 30000 and 6 months give 0.021*30000*6/12 = 315.
			if (yrs > 4 && yrs < 10)
			{
				if (feeRate * facPrice < 10.0)
				{
					feeRate = 10.00;
					response.set(HandCalcKeys.NEW_RATE_FEE, feeRate.ToString() ?? "");
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
					// feeRate is a double, so the months product is divided in floating point:
					// 10.00*6/12 = 5.0, with no integer truncation.
					ownerShipTaxFee = feeRate * vehicle.getMonths() / 12;
				}
				else
				{
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + facPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
					ownerShipTaxFee = (feeRate * facPrice) * vehicle.getMonths() / 12;
				}
			}
			else
			{
				if (yrs > 9)
				{
					feeRate = 3.00;
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
					ownerShipTaxFee = ((feeRate * vehicle.getMonths()) / 12);
				}
				else
				{
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + facPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
					ownerShipTaxFee = ((feeRate * facPrice) * vehicle.getMonths()) / 12;
				}
			}
			// The tax is shown with two decimals, and the proration formula text quotes that
			// formatted value, while the calculation itself uses the unformatted one.
			string fmtownershipfee = String.Format("{0:0.00}", ownerShipTaxFee);
			response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, fmtownershipfee ?? "");
			logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);
			// The tax is prorated by the travel share and then rounded by roundFee; for example,
			// 315 at 80% gives 252 before rounding. This rounded value goes straight into the
			// total, whereas the other components are prorated at the end.
			semiFinalOwnerShipTaxFee = ownerShipTaxFee * (mileagepercntgae / 100);
			response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + mileagepercntgae + "/" + (100) + ")*" + fmtownershipfee);
			response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString() ?? "");
			logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);
			semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
			response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString() ?? "");
			}
			double feeRate2 = 0.0;
			double feeRate3 = 0.0;
			// The weight-fee branches are tried in order. First, a non-BS vehicle at or under
			// 10000 unladen, or a non-BS vehicle at or under 16000 whose trailer flag is "N", pays
			// the UF fee keyed by unladen weight. Second, a non-BS vehicle whose Calrario flag is
			// "N" pays the GF fee keyed by maximum gross weight. Third, a non-BS special truck
			// over 16000 unladen pays SU plus S2 for each started hundred above 16000. Otherwise
			// getWeightFeeType picks the fee type. BS vehicles always reach that last branch.
			if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
			{
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + "true");
				feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_FEE_RATE, feeRate2.ToString() ?? "");
			}
			else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + "true");
				feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate2.ToString() ?? "");
				logger.Debug("feeRate = " + feeRate2);
			}
			else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000)
			{
				response.set(HandCalcKeys.NEW_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + "true");
				feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_REG_FEE_RATE, feeRate2.ToString() ?? "");
				logger.Debug("feeRate = " + feeRate2);
				response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + "true");
				feeRate3 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_FEE_RATE2, feeRate3.ToString() ?? "");
				logger.Debug("new fee rate 2 = " + feeRate3);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, feeRate2 + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate3);
				// Started hundreds above 16000 are counted with Math.Ceiling on a floating
				// division: 16250 unladen gives ceil(2.5) = 3, so the rate is SU + 3*S2. The
				// combined value replaces feeRate2 and is the value prorated later.
				feeRate2 = feeRate2 + Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate3;
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate2.ToString() ?? "");
			}
			else
			{
				// The carrier argument is "P" only for private carriers with non-BS vehicles;
				// every other case uses CarrierTypes.ALL. The same conditional appears in the key
				// and in the call, and the two must stay in step.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + "0" + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + "true");
				feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				string fmtfeeRate2 = String.Format("{0:0.00}", feeRate2);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, fmtfeeRate2 ?? "");
				logger.Debug("feeRate = " + feeRate2);
			}

			double ageFee = 0.0;
			double bridgeFee = 0.0;
			double roadFee = 0.0;
			double newFees = 0.0;
			double roadFee2 = 0.0;

			// newYears is the getyrs value before the increment above, and it is the year argument
			// of the AF age lookup.
			int newYears = yrs - 1;
			// The age fee is skipped for weight-change supplements and for amends that changed the
			// maximum gross weight, leaving it at 0.0. Above 16000 unladen the A2 fee is looked up
			// with 0 in place of the years; otherwise AF is looked up with newYears.
			if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !amendWithWeightChange) {
				if (vehicle.getUnladenWeight() > 16000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + "0" + vehicle.getMonths() + "true");
					ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + newYears + vehicle.getMonths() + "true");
					ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), newYears, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
				}
				logger.Debug("ageFee = " + ageFee);
			}
			// No bridge or road fee for rentals under 45 days, or for for-hire rentals with an
			// Velvania base.
			if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()) || (StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA)))
			{
				logger.Debug("bridgeFee is not calculated");
			}
			else
			{
				// The bridge and road fees are also skipped for weight changes and for amends that
				// changed the maximum weight. Both are keyed by unladen weight with months capped
				// at 12, so an 18-month registration is looked up as 12. The bridge fee uses
				// vehicle type BR for BS vehicles and AA for all others, while the road fee uses
				// getVehicleType.
				if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !amendWithWeightChange)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + "true");
					bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()), true);
					string fmtBridgeFee = String.Format("{0:0.00}", bridgeFee);
					response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, fmtBridgeFee ?? "");
					logger.Debug("BridgeFee = " + bridgeFee);

					response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + "true");
					roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()), true);
					response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee.ToString() ?? "");
					logger.Debug("RoadFee = " + roadFee);
				}
			}
			// The road-usage fee applies only to the electric fuel type. It is skipped for weight
			// changes and for amends that changed the unladen weight. It is stored, unprorated, as
			// NEW_VEHICLE_ROAD_USAGE_FEE_RATE, the entry getCreditFees reads back.
			if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
			{
				if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !amendWithUnladanWtChange)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + "true");
					roadFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),  (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()), true);
					response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE, roadFee2.ToString() ?? "");
					logger.Debug("RoadFee = " + roadFee2);
				}
			}
			// Each component is multiplied by the travel share and rounded on its own, so the
			// total is a sum of rounded parts and may differ from rounding the summed fees once.
			// At 62.5%, a weight fee of 100 becomes roundFee(62.5). Components never computed stay
			// 0 and add nothing. Each formula entry records the value before proration.
			double decisionTableValue = mileagepercntgae / 100;
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate2 + "*" + mileagepercntgae + "/100");
			feeRate2 = roundFee(feeRate2 * decisionTableValue);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate2.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + mileagepercntgae + "/100");
			ageFee = roundFee(ageFee * decisionTableValue);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_FORMULA, bridgeFee + "*" + mileagepercntgae + "/100");
			bridgeFee = roundFee(bridgeFee * decisionTableValue);
			response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_AFTER_ROUND, bridgeFee.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, totalSeatFee +"*"+ mileagepercntgae + "/100");
			totalSeatFee = roundFee(totalSeatFee * decisionTableValue);
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, totalSeatFee.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_FORMULA, roadFee + "*" + mileagepercntgae + "/100");
			roadFee = roundFee(roadFee * decisionTableValue);
			response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_AFTER_ROUND, roadFee.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_FORMULA, roadFee2 + "*" + mileagepercntgae + "/100");
			roadFee2 = roundFee(roadFee2 * decisionTableValue);
			response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND, roadFee2.ToString() ?? "");
			// The total adds the six prorated components and the already-prorated ownership tax,
			// and it is stored under NEW_FEE_BEFORE_ROUND; the total itself is not rounded here.
			newFees = feeRate2 + ageFee + totalSeatFee + bridgeFee + roadFee + semiFinalOwnerShipTaxFee + roadFee2;
			logger.Debug("NewFees = ((" + feeRate2 + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + roadFee2 + "+" + semiFinalOwnerShipTaxFee + " = " + newFees);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE,  feeRate2 + "+" + ageFee + "+" + totalSeatFee +"+"+ bridgeFee + "+" + roadFee + "+" + roadFee2 + "+" + semiFinalOwnerShipTaxFee);
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			logger.Debug("newFees = " + newFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Fills the OLD_* entries and CREDIT_FEE_BEFORE_ROUND for the registration being credited.
		/// It uses the same steps as getNewFees, with an adjusted months count and the rounded old
		/// travel percentage. The bridge, road and road-usage credits are capped by the new values
		/// that getNewFees stored in response, so that method must run first on the same response.
		/// When those entries are empty, those credits stay 0.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, 
			Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, 
			VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			logger.Debug("FleetBase = " + fleet);		
			logger.Debug("Jurisdiction = " + jurisdiction);
			logger.Debug("WeightGroup = " + weightGroup);
			logger.Debug("VehicleBase = " + vehicle);
			// True for a combined supplement whose business service is a plate transfer. It
			// shortens the months like an add-with-transfer and removes the bridge, road and
			// road-usage credits.
			bool stayExp_DeleteTrans_AddTrans = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
						&& StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
			// The months to credit default to the vehicle's months. For a DEV supplement they are
			// counted from the fee computation month to the query's registration month: a
			// registration month 3 one year after a fee month 10 gives 3 + 12 - 10 = 5.
			// Add-with-transfer and combined plate transfers credit one month fewer.
			int months = vehicle.getMonths();
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),"DEV"))
			{
				months = query.getRegMonth() +
					(query.getRegYear() - vehicle.getFeeComputationDateAsDate().Year) * 12 -
					vehicle.getFeeComputationDateAsDate().Month;
			}
			else if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) |
				stayExp_DeleteTrans_AddTrans)
			{
				months = vehicle.getMonths() - 1;
			}

			// When months is 0 or negative nothing is looked up, and the only entry written is
			// CREDIT_FEE_BEFORE_ROUND with 0.
			double creditFees = 0;
			if (months > 0)
			{
				// The flags, the maximum gross weight and the years in service are recorded only
				// when there are months to credit, by the same rules as getNewFees.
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
				response.set(HandCalcKeys.OLD_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());
				int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maxGrossWeight));
				logger.Debug("MaximumGrossWeight = " + maxGrossWeight);
				
				int yrs = getyrs(vehicle, fleet);
				yrs++;
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, System.Convert.ToString(yrs));
				logger.Debug("YearsInService :: " + yrs);
				// Unlike the new-fee path, the old percentage passes through
				// roundPercentageTravel. That rounded value drives both the ownership proration
				// and the final proration.
				double mileagepercntgae = jurisdiction.getPercentTravelOld();
				mileagepercntgae = roundPercentageTravel(mileagepercntgae);
				response.set(HandCalcKeys.PERCENTTRAVELOLD, mileagepercntgae.ToString() ?? "");
				logger.Debug("After rounding Mileage Percentage = " + mileagepercntgae);

                String serviceType = query.getSupplementType();
                bool amendWithWeightChange = false;
                bool amendWithUnladanWtChange = false;
                // Same amend rule as getNewFees. Here a change in maximum weight removes only the
                // age credit, and a change in unladen weight removes the road-usage credit.
                if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int newWghtGrpMaxWt = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldWghtGrpMaxWt = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldWghtGrpMaxWt != newWghtGrpMaxWt) {
                        amendWithWeightChange = true;
                    }
                    int newUnaldanWt = response.getNewVehicle().getUnladenWeight();
                    int oldUnaldanWt = response.getOldVehicle().getUnladenWeight();
                    if (newUnaldanWt != oldUnaldanWt) {
                        amendWithUnladanWtChange = true;
                    }
                }
				// The seat credit follows the new-fee seat rule but looks the rates up with the
				// adjusted months.
				double totalSeatFee = 0.0;
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					if (vehicle.getSeats() >= 14)
					{
						response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + "14" + months + "true");
						double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, months, true);
						response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee.ToString() ?? "");
						logger.Debug("seat14Fee = " + seat14Fee);
						double totalSeat14Fee = seat14Fee * 14;
						response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*14");
						logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = "+totalSeat14Fee);
						response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
						logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
						int moreSeat14 = vehicle.getSeats() - 14;
						double totalMoreSeat14Fee = 0.0;
						if (moreSeat14 > 0)
						{
							response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + "999999" + months + "true");
							double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, months, true);
							response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeatFee.ToString() ?? "");
							logger.Debug("moreSeatFee = " + moreSeatFee);
							totalMoreSeat14Fee = moreSeatFee * moreSeat14;
							response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + moreSeat14);
							logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeat14);
							response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee.ToString() ?? "");
							logger.Debug("totalSeat14Fee = " + totalMoreSeat14Fee);
						}
						totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
						response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
						logger.Debug("total Seat Fee = " + totalSeatFee);
					}
					else
					{
						response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getSeats() + months + "true");
						double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), months, true);
						response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee.ToString() ?? "");
						logger.Debug("seat14Fee = " + seat14Fee);
						double totalSeat14Fee = seat14Fee * vehicle.getSeats();
						response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
						logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats()+" = "+totalSeat14Fee);
						response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee.ToString() ?? "");
						logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
						totalSeatFee = totalSeat14Fee;
						response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee.ToString() ?? "");
						logger.Debug("total Seat Fee = " + totalSeatFee);
					}
				}
				bool over9 = false;
				if (yrs > 9)
				{
					over9 = true;
				}
				// The rate lookup passes "old" to getRateFeeType and fixes months at 12. The
				// division by 1000, the 10.00 floor and the flat 3.00 rate then follow getNewFees.
				response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yrs + "12" + over9);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, 12, over9);
				if (yrs < 10)
				{
					feeRate = feeRate / 1000.0;
				}
				response.set(HandCalcKeys.OLD_RATE_FEE, feeRate.ToString() ?? "");
				logger.Debug("feeRate = " + feeRate);

				logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
				// The price base, exchange conversion, fee-driver fallback and 75% reduction
				// repeat the new-fee rules, so for the same vehicle data the credit is taxed on
				// the same price.
				double facPrice = 0.0;
				if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000)
				{
					facPrice = vehicle.getPurchasePrice();
				}
				else
				{
					facPrice = vehicle.getFactoryPrice();
					if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
					{
						double exchangeRate = query.getExchangeRate();
						logger.Debug("exchangeRate = " + exchangeRate);
						facPrice = facPrice * exchangeRate;
					}
				}
				if (facPrice == 0.0)
				{
					FeeDriver tempDriver = ServiceLocator.getInstance().getFeeDriver();
					String tempVehicleType = "";
					if (vehicle.getVehicleType() == VehicleTypes.BS)
					{
						tempVehicleType = VehicleTypes.BS;
					}
					else if (vehicle.getUnladenWeight() > 16000)
					{
						tempVehicleType = VehicleTypes.TT;
					}
					else
					{
						tempVehicleType = VehicleTypes.TK;
					}
					double temp_facPrice = tempDriver.getFacPriceCO(tempVehicleType, vehicle.getModelYear(), vehicle.getAxels());
					if (facPrice != temp_facPrice)
					{
					    facPrice = temp_facPrice;
					}
				}
				if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS))
				{
					facPrice = facPrice * 0.75;
				}

				double ownerShipTaxFee = 0.0;
				double semiFinalOwnerShipTaxFee = 0.0;
                // The ownership credit mirrors the new-fee cases but prorates by the adjusted
                // months, for example 10.00*5/12 under the floor. Here the tax and its proration
                // formula are stored unformatted.
                if(CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())){
                    logger.Debug("ownerShipTaxFee is not calculated");
                }else{
				if (yrs > 4 && yrs < 10)
				{
					if (feeRate * facPrice < 10.0)
					{
						feeRate = 10.00;
						response.set(HandCalcKeys.OLD_RATE_FEE, feeRate.ToString() ?? "");
						logger.Debug("feeRate = " + feeRate);
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + months + "/" + 12 + ")");
						ownerShipTaxFee = feeRate * months / 12;
					}
					else
					{
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + facPrice + "*" + months + "/" + 12 + ")");
						ownerShipTaxFee = (feeRate * facPrice) * months / 12;
					}
				}
				else
				{
					if (yrs > 9)
					{
						feeRate = 3.00;
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + months + "/" + 12 + ")");
						ownerShipTaxFee = ((feeRate * months) / 12);
					}
					else
					{
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + facPrice + "*" + months + "/" + 12 + ")");
						ownerShipTaxFee = ((feeRate * facPrice) * months) / 12;
					}
				}
				response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownerShipTaxFee.ToString() ?? "");
				logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);
				semiFinalOwnerShipTaxFee = ownerShipTaxFee * (mileagepercntgae / 100);
				response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + mileagepercntgae + "/" + (100) + ")*" + ownerShipTaxFee);
				logger.Debug("semiFinalOwnerShipTaxFee = " + (mileagepercntgae / 100) + "*" + ownerShipTaxFee);
				response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString() ?? "");
				logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);
				semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
				response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee.ToString() ?? "");
			}
				// These start at 0.0 so that any component not computed below adds nothing to the
				// credit total.
				double ageFee = 0.0;
				double bridgeFee = 0.0;
				double roadFee = 0.0;
				double feeRate2 = 0.0;
				double feeRate3 = 0.0;
				double roadFee2 = 0.0;

				// The weight-fee credit uses the same four branches as getNewFees, with the
				// adjusted months in place of the vehicle's months; in this method the last branch
				// stores the rate unformatted.
				if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
				{
					response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + months + "true");
					feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), months, true);
					response.set(HandCalcKeys.OLD_FEE_RATE, feeRate2.ToString() ?? "");
				}
				else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + months + "true");
					feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, months, true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2.ToString() ?? "");
					logger.Debug("feeRate = " + feeRate2);
				}
				else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000)
				{
					response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + months + "true");
					feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), months, true);
					response.set(HandCalcKeys.OLD_REG_FEE_RATE, feeRate2.ToString() ?? "");
					logger.Debug("feeRate = " + feeRate2);
					response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + months + "true");
					feeRate3 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, months, true);
					response.set(HandCalcKeys.OLD_FEE_RATE2, feeRate3.ToString() ?? "");
					logger.Debug("new fee rate 2 = " + feeRate3);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, feeRate2 + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate3);
					feeRate2 = feeRate2 + Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate3;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2.ToString() ?? "");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + "0" + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight + months + "true");
					feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, months, true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2.ToString() ?? "");
					logger.Debug("feeRate = " + feeRate2);
				}

				int newYears = yrs - 1;
				// The age credit is skipped for weight changes and for amends that changed the
				// maximum weight. Otherwise it uses the same A2 or AF choice by unladen weight,
				// with the adjusted months.
				if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !amendWithWeightChange)
				{
					if (vehicle.getUnladenWeight() > 16000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + "0" + months + "true");
						ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, months, true);
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + newYears + months + "true");
						ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), newYears, months, true);
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
					}
					logger.Debug("ageFee = " + ageFee);
				}

				// No bridge or road credit for add-with-transfer, delete, combined plate transfer,
				// or for-hire rental with an Velvania base.
				if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE)
				    && !stayExp_DeleteTrans_AddTrans
				    && !(StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA)))
				{
					// The caps come from the new-fee entries already in response. The bridge entry
					// there holds two-decimal text, and neither entry is prorated, so each cap
					// compares unprorated lookups. A credit is looked up only when the new value
					// is above 0, and it is then limited to that value: a lookup of 15 against a
					// new fee of 12.00 is credited as 12.
					double newBrdgFee = 0.0;
					string newBrdgFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE);
					if (!StringUtils.isEmpty(newBrdgFeeStr))
					{
						newBrdgFee = Convert.ToDouble(newBrdgFeeStr);
					}
					double newRoadFee = 0.0;
					string newRoadFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
					if (!StringUtils.isEmpty(newRoadFeeStr))
					{
						newRoadFee = Convert.ToDouble(newRoadFeeStr);
					}
					
					if (newBrdgFee > 0)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + months + "true");
						bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
						if(bridgeFee > newBrdgFee){
							bridgeFee = newBrdgFee;
						}
						response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE, bridgeFee.ToString() ?? "");
					}
					if (newRoadFee > 0)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + "true");
						roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
						if(roadFee > newRoadFee){
							roadFee = newRoadFee;
						}
						response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, roadFee.ToString() ?? "");
					}
				}
				// The road-usage credit requires an electric fuel type, none of the excluded
				// supplement kinds, no change of unladen weight in an amend, and a positive
				// NEW_VEHICLE_ROAD_USAGE_FEE_RATE. It is looked up with months capped at 12 and
				// limited to that new rate.
				if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE) && !stayExp_DeleteTrans_AddTrans && !amendWithUnladanWtChange && StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
				{
					double newRoadFee2 = 0.0;
					string newRoadFee2Str = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE);
					if (!StringUtils.isEmpty(newRoadFee2Str))
					{
						newRoadFee2 = Convert.ToDouble(newRoadFee2Str);
					}
					if (newRoadFee2 > 0)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + "true");
						roadFee2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),  (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()), true);
						if(roadFee2 > newRoadFee2)
						{
							roadFee2 = newRoadFee2;
						}
						response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, roadFee2.ToString() ?? "");
					}
				}

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagepercntgae.ToString() ?? "");
				// Each credit component is prorated by the rounded old percentage and rounded on
				// its own, in the same way as in getNewFees.
				double decisionTableValue = mileagepercntgae / 100;
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate2 + "*" + mileagepercntgae + "/100");
				feeRate2 = roundFee(feeRate2 * decisionTableValue);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate2.ToString() ?? "");
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + mileagepercntgae + "/100");
				ageFee = roundFee(ageFee * decisionTableValue);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee.ToString() ?? "");
				response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_FORMULA, bridgeFee + "*" + mileagepercntgae + "/100");
				bridgeFee = roundFee(bridgeFee * decisionTableValue);
				response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_AFTER_ROUND, bridgeFee.ToString() ?? "");
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, totalSeatFee +"*"+ mileagepercntgae + "/100");
				totalSeatFee = roundFee(totalSeatFee * decisionTableValue);
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, totalSeatFee.ToString() ?? "");
				response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_FORMULA, roadFee + "*" + mileagepercntgae + "/100");
				roadFee = roundFee(roadFee * decisionTableValue);
				response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_AFTER_ROUND, roadFee.ToString() ?? "");
				response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_FORMULA, roadFee2 + "*" + mileagepercntgae + "/100");
				roadFee2 = roundFee(roadFee2 * decisionTableValue);
				response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND, roadFee2.ToString() ?? "");
				// The credit total sums the prorated parts and the prorated ownership tax; it is
				// stored unrounded under CREDIT_FEE_BEFORE_ROUND.
				creditFees = feeRate2 + ageFee + totalSeatFee + bridgeFee + roadFee + roadFee2 + semiFinalOwnerShipTaxFee;
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,  feeRate2 + "+" + ageFee + "+" + totalSeatFee +"+"+ bridgeFee + "+" + roadFee + "+" + roadFee2 + "+" + semiFinalOwnerShipTaxFee);
				logger.Debug("CreditFees = " + feeRate2 + "+" + ageFee + "+" + totalSeatFee + "+" + semiFinalOwnerShipTaxFee + " = " + creditFees);
			}
			// This entry is written outside the months check, so a case with no months to credit
			// still records 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString() ?? "");
			logger.Debug("creditFees = " + creditFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}
	}
}
