/*
 * Computes a vehicle's fee for one jurisdiction in two directions: the new fee charged
 * (getNewFees) and the credit for its existing registration (getCreditFees). Each path derives
 * years since purchase, the weight group's maximum gross weight and the unladen weight. It then
 * looks up each fee component through the inherited getFeeRate, choosing components by the 10,000
 * gross-weight threshold, the business service and the vehicle type. Every intermediate value, and
 * a key string built from the same lookup arguments, is written into the VehicleFeeResponse under
 * HandCalcKeys entries so the calculation can be followed by hand. The licence component is a
 * per-thousand rate applied to a purchase price snapped by getRoundedPurchasePrice, and the summed
 * components are scaled by the jurisdiction's travel percentage.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ca
{
    /// <summary>
    /// Replaces both fee methods of the base calculator; getFeeRate, roundFee,
    /// roundPercentageTravel, getYearsSincePurchage and debugKey are members of a base class, not
    /// of this one.
    /// </summary>
    public class CaliforniaFeeCalculator05012014 : CaliforniaFeeCalculator06012009
    {
        /// <summary>
        /// Static logger for this class; only the ENTRY and input lines append debugKey, later
        /// lines do not.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator05012014));

        /// <summary>
        /// The result is the set of response entries, ending with NEW_FEE_BEFORE_ROUND: the
        /// unrounded sum of six components times the travel percentage. Components not selected by
        /// weight, service or vehicle type stay 0 but still appear in the NEW_FEE_COMPUTE text.
        /// </summary>
        public override void getNewFees(Query query, 
				FleetBase fleet,
				Jurisdiction jurisdiction,
				WeightGroupBase weightGroup,
				VehicleBase vehicle,
				VehicleFeeResponse response)
		{	
			string debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// Years are counted to the fleet's effective date here, whereas getCreditFees counts
			// to the vehicle's fee computation date.
			int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsInService);
            logger.Debug("YearsInService = " + yearsInService);

			// Gross weight comes from the weight group number, not the vehicle, and decides every
			// branch below. 10,000 or less selects the unladen-weight and UR lookups, 10,001 or
			// more the CF, GF, AF and TR lookups. The two tests are complementary for an int, so
			// each weight falls on exactly one side.
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), 
					jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

			int vehicleUnlaedenWeight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + vehicleUnlaedenWeight);
            logger.Debug("VehicleUnlaedenWeight = " + vehicleUnlaedenWeight);

			double vehicleUnlaedenWeightFee = 0;
			if (maximumGrossWeight < 10001)
			{
				// Each *_KEY entry concatenates the lookup arguments in call order, mirroring the
				// getFeeRate call that follows, so a change to one call needs the same change to
				// its key.
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,
						"" + jurisdiction.getJurisdiction() + FeeTypes.UF
						+ VehicleTypes.AA + getVehicleAxles(vehicle) + CarrierTypes.ALL
						+ CommadityClasses.A + 0
						+ vehicle.getFeeComputationDate()
						+ vehicleUnlaedenWeight + vehicle.getMonths() + "" + true);
				// Keyed by unladen weight rather than gross weight, and by the axle class from
				// getVehicleAxles, for the vehicle's months.
				vehicleUnlaedenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF,
						VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(),
						vehicleUnlaedenWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + vehicleUnlaedenWeightFee);
				logger.Debug("VehicleUnlaedenWeightFee = " + vehicleUnlaedenWeightFee);
			}

			double vehicleRegistrationFee = 0;
			// Amend, carrier-type change and weight-change services skip this registration fee.
			// The same three services also skip the GF, AF and licence fees below, while the
			// unladen and CF weight fees are still charged.
			if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
					&& !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
					&& !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
						"" + jurisdiction.getJurisdiction() + FeeTypes.RF
						+ (maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA)
						+ 0 + CarrierTypes.ALL
						+ CommadityClasses.A + 0
						+ vehicle.getFeeComputationDate()
						+ maximumGrossWeight + vehicle.getMonths() + "" + true);
				// Vehicle type TT is passed for weights over 10,000 and AA otherwise, with axles
				// 0; the weight argument is the gross weight.
				vehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
						maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL,
						CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
								maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + vehicleRegistrationFee);
				logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationFee);
			}

			double cvraMotorVehicleWeightFee = 0;
			double ctipMotorVehicleFee = 0;
			double cvraMotorVehicleFee = 0;

			if (maximumGrossWeight > 10000)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY,
						"" + jurisdiction.getJurisdiction() + FeeTypes.CF
						+ VehicleTypes.AA + 0 + CarrierTypes.ALL
						+ CommadityClasses.A + 0
						+ vehicle.getFeeComputationDate()
						+ maximumGrossWeight + vehicle.getMonths() + "" + true);
				cvraMotorVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF,
						VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(),
						maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, "" + cvraMotorVehicleWeightFee);
				logger.Debug("CVRAMotorVehicleWeightFee = " + cvraMotorVehicleWeightFee);

				if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
				{

					response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY,
									"" + jurisdiction.getJurisdiction() + FeeTypes.GF
									+ VehicleTypes.AA + 0 + CarrierTypes.ALL
									+ CommadityClasses.A + 0
									+ vehicle.getFeeComputationDate()
									+ 0 + vehicle.getMonths() + "" + true);
					// This lookup passes weight 0, so unlike CF and AF its rate does not vary with
					// how heavy the vehicle is.
					cvraMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF,
							VehicleTypes.AA, 0, CarrierTypes.ALL,
							CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0,
							vehicle.getMonths(), true);
					
					response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, "" + cvraMotorVehicleFee);
					logger.Debug("CVRAMotorVehicleFee = " + cvraMotorVehicleFee);

					// Vehicle type BS gets no AF fee; other types are looked up by gross weight.
					if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					{
						response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY,
								"" + jurisdiction.getJurisdiction() + FeeTypes.AF
								+ VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
								+ 0 + vehicle.getFeeComputationDate()
								+ maximumGrossWeight + vehicle.getMonths() + "" + "true");
						ctipMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(),
								maximumGrossWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, "" + ctipMotorVehicleFee);
						logger.Debug("CTIPMotorVehicleFee = " + ctipMotorVehicleFee);
					}
				}
			}

			double vehicleLicenceFee = 0;
			double newFees;

			if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
					&& !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
					&& !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
			{
				if (maximumGrossWeight < 10001)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY,
							"" + jurisdiction.getJurisdiction() + FeeTypes.UR
							+ VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
							+ 0 + vehicle.getFeeComputationDate()
							+ yearsInService + vehicle.getMonths() + "" + true);
					// The UR rate is looked up by years in service for the vehicle's months, and
					// the result is still prorated by months / 12 at the end of this block.
					vehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR,
							VehicleTypes.AA, 0, CarrierTypes.ALL,
							CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							yearsInService, vehicle.getMonths(), true);
					logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFee);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY,
							jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0
							+ CarrierTypes.ALL + CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate() + yearsInService + 12 +
							"" + true);
					// Above 10,000 the TR rate is looked up for a fixed 12 months; proration by
					// the vehicle's months happens afterwards, as for UR.
					vehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR,
							VehicleTypes.AA, 0, CarrierTypes.ALL,
							CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
					logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFee);
				}
				double purchasePrice = vehicle.getPurchasePrice();
				// With calc-canadian-fee-in-us-dollar false, the price becomes the CAD purchase
				// price times the query's exchange rate, e.g. 30,000 at 0.8 gives 24,000. When
				// true, getPurchasePrice is used unchanged.
				bool fcCanadaFeeUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
    					"calc-canadian-fee-in-us-dollar");
				double exchangeRate = 0.0;

				if(!fcCanadaFeeUSDollar)
				{    
    				exchangeRate = query.getExchangeRate();
    				logger.Debug("exchangeRate = " + exchangeRate);
    				purchasePrice = vehicle.getPurchasePriceCad();
    				purchasePrice = purchasePrice * exchangeRate;
				}

				logger.Debug("Vehicle Purchase price = " + purchasePrice);
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, "" + purchasePrice);
				
				// Snaps to an odd number of hundreds before the rate is applied, so 24,000 becomes
				// 24,100.
				purchasePrice = getRoundedPurchasePrice(purchasePrice);
				logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice);
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, "" + purchasePrice);

				// The table rate is per 1,000 of price: a rate of 6.5 on 24,100 gives 0.0065 *
				// 24,100 = 156.65, which roundFee then rounds as the annual amount.
				vehicleLicenceFee = vehicleLicenceFee/ 1000;
				logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee + " * "
						+ purchasePrice);
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFee + " * " + purchasePrice);
				vehicleLicenceFee *= purchasePrice;
				vehicleLicenceFee = roundFee(vehicleLicenceFee);
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE,"" + vehicleLicenceFee);
				// LICENCE_FEE and LICENCE_FEE_FORMULA are each written twice. The second writes
				// overwrite the annual values, so the response ends holding the prorated fee and
				// its months formula.
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA,
						vehicleLicenceFee + " * " + vehicle.getMonths() + " / " + 12);
				// The arithmetic stays in double, so there is no integer truncation: an annual
				// 156.65 for 7 months gives 156.65 * 7 / 12 ≈ 91.38 before the second rounding.
				vehicleLicenceFee = vehicleLicenceFee * vehicle.getMonths() / 12;
				vehicleLicenceFee = roundFee(vehicleLicenceFee );
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE,"" + vehicleLicenceFee);
				logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee);
			}

        	// Uses the percentage for the new registration, rounded by roundPercentageTravel, in
        	// both the displayed formula and the sum.
        	double percentTravel = jurisdiction.getPercentTravelNew();
        	percentTravel = roundPercentageTravel(percentTravel);
        	response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,"" + percentTravel);

        	response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                "(" + vehicleUnlaedenWeightFee + "+"
                    + vehicleRegistrationFee + "+"
                    + cvraMotorVehicleWeightFee + "+"
                    + cvraMotorVehicleFee + "+"
                    + ctipMotorVehicleFee + "+"
                    + vehicleLicenceFee + ")*("
                    + percentTravel + "/" + 100 + ")"
        	);
			// Left unrounded; e.g. components totalling 500 with 60% travel give 500 * 0.6 = 300.
			newFees = (vehicleUnlaedenWeightFee + cvraMotorVehicleWeightFee + vehicleRegistrationFee
					+ vehicleLicenceFee + ctipMotorVehicleFee + cvraMotorVehicleFee)
					* (percentTravel / 100); // 100% is 1.0

			logger.Debug("newFees = (" + vehicleUnlaedenWeightFee + "+"
					+ cvraMotorVehicleWeightFee + "+" + vehicleRegistrationFee
					+ "+" + vehicleLicenceFee + "+" + ctipMotorVehicleFee + "+"
					+ cvraMotorVehicleFee + ")*" + (percentTravel / 100));

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,"" + newFees);
			logger.Debug("newFees = " + newFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}


		/// <summary>
		/// Collapses the axle count to the two classes passed to the unladen-weight lookups: 2 or
		/// fewer, including 0, gives 2, and anything above gives 3, so a 5-axle vehicle uses 3.
		/// </summary>
		private int getVehicleAxles(VehicleBase vehicle)
		{
			return vehicle.getAxels() <= 2 ? 2 : 3;
		}

		/// <summary>
		/// Mirrors getNewFees for the existing registration, writing OLD_VEHICLE_* entries and
		/// CREDIT_FEE_* totals. Differences to keep in mind when editing either method: nothing is
		/// computed unless months is above 0, and plate transfer joins the excluded services. The
		/// registration lookup also passes false as its last argument, the CF weight fee uses
		/// feeMonths, and years are counted to the fee computation date.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet,
				Jurisdiction jurisdiction, WeightGroupBase weightGroup,
				VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// Assigned only inside the months check, so a vehicle with 0 or negative months
			// reports a credit of 0.0.
			var creditFees = 0.0;

			// With no months left, every component is skipped and only CREDIT_FEE_BEFORE_ROUND = 0
			// is written, at the end.
			if (vehicle.getMonths() > 0)
			{
				int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(),
						vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsInService);
				logger.Debug("YearsInService = " + yearsInService);

				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
						jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

				int vehicleUnlaedenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + vehicleUnlaedenWeight);
				logger.Debug("VehicleUnlaedenWeight = " + vehicleUnlaedenWeight);

				double vehicleUnlaedenWeightFee = 0.0;
				if (maximumGrossWeight < 10001)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,
							"" + jurisdiction.getJurisdiction() + FeeTypes.UF
							+ VehicleTypes.AA + getVehicleAxles(vehicle) + CarrierTypes.ALL
							+ CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate()
							+ vehicleUnlaedenWeight + vehicle.getMonths() + "" + true);
					vehicleUnlaedenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF,
							VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL,
							CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleUnlaedenWeight, vehicle.getMonths(),
							true);
				}
                // Unlike the new path, this entry is written even above 10,000, then holding 0.
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + vehicleUnlaedenWeightFee);
				logger.Debug("VehicleUnlaedenWeightFee = " + vehicleUnlaedenWeightFee);

				double vehicleRegistrationFee = 0;
				if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,
							"" + jurisdiction.getJurisdiction() + FeeTypes.RF
							+ (maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA)
							+ 0 + CarrierTypes.ALL + CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate() + maximumGrossWeight
							+ vehicle.getMonths() + "" + false);
					vehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
							maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + vehicleRegistrationFee);
					logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationFee);
				}

				double cvraMotorVehicleWeightFee = 0;
				double ctipMotorVehicleFee = 0;
				double cvraMotorVehicleFee = 0;
				// An add-with-transfer supplement drops one month from the CF weight fee only; the
				// GF and AF lookups still use the full months. For example, 5 months gives
				// feeMonths 4.
				int feeMonths = 0;
				if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()))
				{
					feeMonths = vehicle.getMonths() - 1;
				}
				else
				{
					feeMonths = vehicle.getMonths();
				}

				if (maximumGrossWeight > 10000)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY,
							"" + jurisdiction.getJurisdiction() + FeeTypes.CF
							+ VehicleTypes.AA + 0 + CarrierTypes.ALL
							+ CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate() + maximumGrossWeight + feeMonths + ""
							+ true);
					// feeMonths is 0 for a one-month add-with-transfer; the lookup is then skipped
					// and the fee is 0, though the key above still records 0 months.
					if (feeMonths == 0)
					{
						cvraMotorVehicleWeightFee = 0.0;
					}
					else
					{
						cvraMotorVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(),
								maximumGrossWeight, feeMonths, true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, "" + cvraMotorVehicleWeightFee);
					logger.Debug("CVRAMotorVehicleWeightFee = " + cvraMotorVehicleWeightFee);

					if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
							&& !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
							&& !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
							&& !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY,
								"" + jurisdiction.getJurisdiction() + FeeTypes.GF
								+ VehicleTypes.AA + 0 + CarrierTypes.ALL
								+ CommadityClasses.A + 0
								+ vehicle.getFeeComputationDate() + 0 + vehicle.getMonths()
								+ "" + true);
						cvraMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(),
								0, vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, "" + cvraMotorVehicleFee);
						logger.Debug("CVRAMotorVehicleFee = " + cvraMotorVehicleFee);

						if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
							response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY,
									"" + jurisdiction.getJurisdiction() + FeeTypes.AF
									+ VehicleTypes.AA + 0 + CarrierTypes.ALL
									+ CommadityClasses.A + 0
									+ vehicle.getFeeComputationDate() + maximumGrossWeight
									+ vehicle.getMonths() + "" + true);
							ctipMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF,
									VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
									0, vehicle.getFeeComputationDate(),
									maximumGrossWeight, vehicle.getMonths(), true);
							response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, "" + ctipMotorVehicleFee);
							logger.Debug("CTIPMotorVehicleFee = " + ctipMotorVehicleFee);
						}
					}
				}

				double vehicleLicenceFee = 0.0;
				if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
				{
					if (maximumGrossWeight < 10001)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY,
								"" + jurisdiction.getJurisdiction() + FeeTypes.UR
								+ VehicleTypes.AA + 0 + CarrierTypes.ALL
								+ CommadityClasses.A + 0
								+ vehicle.getFeeComputationDate() + yearsInService
								+ vehicle.getMonths() + "" + true);
						vehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(),
								yearsInService, vehicle.getMonths(), true);
						logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFee);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY,
								"" + jurisdiction.getJurisdiction() + FeeTypes.TR
								+ VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
								+ 0 + vehicle.getFeeComputationDate() + yearsInService
								+ 12 + "" + true);
						vehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR,
								VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(),
								yearsInService, 12, true);
						logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFee);
					}

					// Same price conversion, rounding, per-thousand rate and months proration as
					// in getNewFees, written under the OLD_VEHICLE_* keys.
					double purchasePrice = vehicle.getPurchasePrice();
					bool fcCanadaFeeUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
	    					"calc-canadian-fee-in-us-dollar");
					double exchangeRate = 0.0;

					if(!fcCanadaFeeUSDollar)
					{   
    					exchangeRate = query.getExchangeRate();
    					logger.Debug("exchangeRate = " + exchangeRate);
    					purchasePrice = vehicle.getPurchasePriceCad();
    					purchasePrice = purchasePrice * exchangeRate;
					}
 
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, "" + purchasePrice);
					logger.Debug("Vehicle Purchase price = " + purchasePrice);

        			purchasePrice = getRoundedPurchasePrice(purchasePrice);
            		response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, "" + purchasePrice);
					logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice);

					vehicleLicenceFee = vehicleLicenceFee / 1000;
					logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee + " * "
							+ purchasePrice);
            		response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA,
							vehicleLicenceFee + " * " + purchasePrice);
					vehicleLicenceFee *= purchasePrice;
					vehicleLicenceFee = roundFee(vehicleLicenceFee);
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE,"" + vehicleLicenceFee);
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA,
							vehicleLicenceFee + " * " + vehicle.getMonths() + " / " + 12);

					vehicleLicenceFee = vehicleLicenceFee * vehicle.getMonths()/ 12;
					vehicleLicenceFee = roundFee(vehicleLicenceFee );
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE,"" + vehicleLicenceFee );
					logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee);
				}

        // Uses the old travel percentage, so the credit and the new fee can be scaled differently
        // for the same jurisdiction.
        double percentTravel = jurisdiction.getPercentTravelOld();
        percentTravel = roundPercentageTravel(percentTravel);
        response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,"" + percentTravel);

        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                "(" + vehicleUnlaedenWeightFee + "+"
                + vehicleRegistrationFee + "+"
                + cvraMotorVehicleWeightFee + "+"
                + cvraMotorVehicleFee + "+"
                + ctipMotorVehicleFee + "+"
                + vehicleLicenceFee + ")*("
                + percentTravel + "/" + 100 + ")"
                );
				// Same formula as newFees in getNewFees, over the old components and old
				// percentage.
				creditFees = (vehicleUnlaedenWeightFee + cvraMotorVehicleWeightFee + vehicleRegistrationFee
						+ vehicleLicenceFee + ctipMotorVehicleFee + cvraMotorVehicleFee)
						* (percentTravel / 100); // 100% is 1.0
				logger.Debug("newFees = (" + vehicleUnlaedenWeightFee + "+"
						+ cvraMotorVehicleWeightFee + "+" + vehicleRegistrationFee
						+ "+" + vehicleLicenceFee + "+" + ctipMotorVehicleFee + "+"
						+ cvraMotorVehicleFee + ")*" + (percentTravel / 100));

                // Credit before the travel percentage, so a vehicle with 0% travel still shows its exemption
        response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, "" + (vehicleUnlaedenWeightFee + cvraMotorVehicleWeightFee + vehicleRegistrationFee
                + vehicleLicenceFee + ctipMotorVehicleFee + cvraMotorVehicleFee)
            );
			}

      // Written on both paths, so the response always carries a credit total, 0 when months was
      // not positive.
      response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,"" + creditFees);
			logger.Debug("creditFees = " + creditFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}
		
		/// <summary>
		/// Returns an odd multiple of 100 for ordinary prices. 24,000 gives 240 hundreds, which is
		/// even and becomes 241, so 24,100. 24,199.99 gives 241, kept, so 24,100. 24,250 gives 242,
		/// so 24,300. 0 gives 100.
		/// </summary>
		public double getRoundedPurchasePrice(double x)
		{
			// The int cast and the integer division both truncate toward zero, dropping cents and
			// the last two digits before parity is tested; -150 gives -1, which is odd, so -100.
			int y = ((int) x)/100 ;
			if (y % 2 == 0)
			{
				y += 1;
			}
			x = y * 100;
			return x;
		}

		/// <summary>
		/// Returns 0.0 for any input; neither the rate array nor the dates are read.
		/// </summary>
		public double calculateInterest(InterestReateObj[] interestReateObj, double totalDueCalc, DateTime startDate,
			DateTime endDate)
		{
			return 0.0;
		}
	}
}
