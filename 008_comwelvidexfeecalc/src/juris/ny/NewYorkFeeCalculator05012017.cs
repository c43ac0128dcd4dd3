using System;
using System.Collections.Generic;
using System.Linq;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using StringUtils = com.welvidex.feecalc.util.StringUtils;

namespace com.welvidex.feecalc.juris.ny
{
	/// <summary>
	/// New York calculator for the 05/01/2017 rules. It prorates registration fees by mileage share
	/// and adds the DHBTF split, clean-air (EMM), revenue-difference and MTA amounts for the base
	/// jurisdiction. It also consumes internal or county credits.
	/// </summary>
	public class NewYorkFeeCalculator05012017 : NewYorkFeeCalculator08012015
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NewYorkFeeCalculator05012017));
		#region Public members
		/// <summary>
		/// Computes the new-fee side for one vehicle. Each intermediate value is written into the
		/// response under HandCalcKeys so the UI can show the formula. Later steps read some of
		/// these values back from the response, so the order of the set calls matters.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey (vehicle, jurisdiction);
			logger.Debug ("ENTRY" + debugKey);
			logger.Debug ("Query = " + query + debugKey);
			logger.Debug ("FleetBase = " + fleet + debugKey);
			logger.Debug ("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug ("WeightGroup = " + weightGroup + debugKey);
			logger.Debug ("VehicleBase = " + vehicle + debugKey);
			double purchasePrice = vehicle.getPurchasePrice ();
			logger.Debug ("purchasePrice = " + purchasePrice.ToString ());
			int yrsSincePurchased = this.getYearsSincePurchage (vehicle.getPurchaseDate (), fleet.getEffectiveDate ());
			logger.Debug ("yrsSincePurchased = " + yrsSincePurchased.ToString ());
			//The NEW_VEHICLE_PURCHASE_PRICE key and value will be used by the UI to show the formula
			response.set (HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString () ?? "");
			//The NEW_VEHICLE_YEARS_IN_SERVICE key and value will be used by the UI to show the formula
			response.set (HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString ());
			int maximumGrossWeight = weightGroup.getWeight (vehicle.getWeightGroupNumber (), jurisdiction.getJurisdiction ());
			//The NEW_VEHICLE_MAX_GROSS_WEIGHT key and value will be used by the UI to show the formula
			response.set (HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString ());
			logger.Debug ("MaximumGrossWeight = " + maximumGrossWeight.ToString () + debugKey);
			double percentTravelNew = jurisdiction.getPercentTravelNew ();
			//The NEW_VEHICLE_PERCENT_TRAVEL key and value will be used by the UI to show the formula
			response.set (HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew.ToString () ?? "");
			// The raw percentage was stored first so the UI shows it as entered. The rounded value
			// is the one every proration below uses.
			percentTravelNew = this.roundPercentageTravel (percentTravelNew);
			logger.Debug ("After rounding Mileage Percentage = " + percentTravelNew.ToString ());
			bool isWrecker = vehicle.IsWrecker;
			if (VehicleTypes.BS.Equals (vehicle.getVehicleType ())) {
				//Bus
				int seats = vehicle.getSeats ();
				double feeRate = 0;
				//Stores application keys to is use by the hand calc tools to calculations
				response.set (HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle) + this.getVehicleType (vehicle) + (0) .ToString () + CarrierTypes.ALL + CommadityClasses.A + (0) .ToString () + vehicle.getFeeComputationDate () + seats.ToString () + vehicle.getMonths ().ToString () + (true) .ToString ());
				// Returns the fee
				feeRate = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), seats, vehicle.getMonths (), true);
				response.set (HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString ());
				logger.Debug ("feeRate = " + feeRate.ToString () + debugKey);
				// Stores the explanation of the formula to calculate the fee
				response.set (HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString () + "*" + "(" + percentTravelNew.ToString () + "/" + (100) .ToString () + ")");
				// Example: a seat fee of 1200 at 45 percent travel gives 1200 * 45 / 100 = 540.
				double newFees = feeRate * percentTravelNew / 100;
				// Stores the new fee
				response.set (HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString () ?? "");
				logger.Debug ("newFees = " + newFees.ToString () + debugKey);
				logger.Debug ("VehicleFeeResponse = " + response + debugKey);
				logger.Debug ("EXIT" + debugKey);
			} else {
				double percentageFee = 0;
				double additionalPercentageFee = 0;
				string vehicleTypeOrig = vehicle.getVehicleType ();
				// The vehicle type is changed on the shared vehicle object so that getVehicleType
				// and getFeeType resolve the wrecker rate. It has to be back to the original type
				// before the DHBTF check below reads getVehicleType.
				if (isWrecker) {
					//Sets the current vechile type temporarily  to  Wrecker to get the correct  fee rate and store it
					vehicle.setVehicleType (VehicleTypes.WR);
					//Stores application keys to lookup the Registration Fee Rates 
					response.set (HandCalcKeys.NEW_WRECKER_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle) + this.getVehicleType (vehicle) + (0) .ToString () + CarrierTypes.ALL + this.getCommodityClass (fleet, vehicle) + (0) .ToString () + vehicle.getFeeComputationDate () + maximumGrossWeight.ToString () + vehicle.getMonths ().ToString () + (true) .ToString ());
					// The lookup uses maximum gross weight for weight-based rates and the number
					// of months, so it matches the key stored just above.
					percentageFee = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, this.getCommodityClass (fleet, vehicle), 0, vehicle.getFeeComputationDate (), maximumGrossWeight, vehicle.getMonths (), true);
					response.set (HandCalcKeys.NEW_WRECKER_FEE_RATE, percentageFee.ToString ());
					logger.Debug ("WreckerFeeRate = " + percentageFee.ToString () + debugKey);
					// Stores the explanation of the formula to calculate the fee
					response.set (HandCalcKeys.NEW_WRECKER_FEE_COMPUTE, percentageFee.ToString () + "*" + "(" + percentTravelNew.ToString () + "/" + (100) .ToString () + ")");
					additionalPercentageFee = percentageFee * percentTravelNew / 100;
					// Stores the new fee
					response.set (HandCalcKeys.NEW_WRECKER_FEE, additionalPercentageFee.ToString () ?? "");
					logger.Debug ("Wrecker Fees = " + additionalPercentageFee.ToString () + debugKey);
					response.set (HandCalcKeys.NEW_FEE_BEFORE_ROUND, additionalPercentageFee.ToString () ?? "");
					//restores original vehicle type
					vehicle.setVehicleType (vehicleTypeOrig);
				} else {
					//Stores application keys to lookup the Weight Fee Rates 
					response.set (HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle) + this.getVehicleType (vehicle) + (0) .ToString () + CarrierTypes.ALL + this.getCommodityClass (fleet, vehicle) + (0) .ToString () + vehicle.getFeeComputationDate () + maximumGrossWeight.ToString () + vehicle.getMonths ().ToString () + (true) .ToString ());
					percentageFee = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, this.getCommodityClass (fleet, vehicle), 0, vehicle.getFeeComputationDate (), maximumGrossWeight, vehicle.getMonths (), true);
					response.set (HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, percentageFee.ToString ());
					logger.Debug ("regisFeeRate = " + percentageFee.ToString () + debugKey);
					// Stores the explanation of the formula to calculate the fee
					response.set (HandCalcKeys.NEW_FEE_COMPUTE, percentageFee.ToString () + "*" + "(" + percentTravelNew.ToString () + "/" + (100) .ToString () + ")");
					// Example: a weight fee of 800 at 50 percent travel gives 400.
					additionalPercentageFee = percentageFee * percentTravelNew / 100;
					// Stores the new fee
					response.set (HandCalcKeys.NEW_FEE_BEFORE_ROUND, additionalPercentageFee.ToString () ?? "");
					logger.Debug ("newFees = " + additionalPercentageFee.ToString () + debugKey);
				}
				//restores original vehicle type
				vehicle.setVehicleType (vehicleTypeOrig);
				logger.Debug ("VehicleFeeResponse = " + response + debugKey);
				logger.Debug ("EXIT" + debugKey);
			}
			/* BNNNN NY - 05/01/2017 - Rote 5 begins here
			 * &BEG-CHANGE BNNNN - 05012017  Calculate Fees - NY - Rote 5
			 */
			string suppType = query.getSupplementType ();
			double reffee = 0;
			// For a wrecker, NEW_WRECKER_FEE holds the same number that was also written to
			// NEW_FEE_BEFORE_ROUND. If TryParse fails, reffee stays 0, so every surcharge below
			// comes out as 0.
			if (isWrecker) {
				double.TryParse (response.get (HandCalcKeys.NEW_WRECKER_FEE), out reffee);
			} else {
				double.TryParse (response.get (HandCalcKeys.NEW_FEE_BEFORE_ROUND), out reffee);
			}
			// addTF is the base for the clean-air fee. It starts as the whole prorated fee and has
			// the DHBTF share taken out when that share applies.
			double addTF = reffee;
			// DHBTF is split out only for non-wreckers, and for buses only when the seat count is
			// between 15 and 999 inclusive. A bus with 14 seats or 1000 seats keeps its whole
			// prorated fee in addTF.
			if (!isWrecker && (!vehicle.getVehicleType ().Equals (VehicleTypes.BS) || (!(vehicle.getSeats () < 15) && !(vehicle.getSeats () > 999)))) {
				double dhbtf_FeeRate = 0;
				//Application Key to lookup the DHBTF Fee Rates 
				dhbtf_FeeRate = this.getFeeRate (jurisdiction.getJurisdiction (), FeeTypes.HB, this.getVehicleType (vehicle), 0, CarrierTypes.ALL, this.getCommodityClass (fleet, vehicle), 0, vehicle.getFeeComputationDate (), (VehicleTypes.BS.Equals (vehicle.getVehicleType ()) ? vehicle.getSeats () : maximumGrossWeight), vehicle.getMonths (), true);
				response.set (HandCalcKeys.DHBTF_FEE_RATE, dhbtf_FeeRate.ToString ());
				logger.Debug ("DHBTF Fee Rate = " + dhbtf_FeeRate.ToString () + debugKey);
				response.set (HandCalcKeys.DHBTF_FEE_COMPUTE, dhbtf_FeeRate.ToString () + "*" + "(" + percentTravelNew.ToString () + "/" + (100) .ToString () + ")");
				double dhbtf_Percen = dhbtf_FeeRate * percentTravelNew / 100;
				response.set (HandCalcKeys.DHBTF_REG_FEE, dhbtf_Percen.ToString () ?? "");
				//Excluding the DHBTF Fee from the registration fees.
				addTF = reffee - dhbtf_Percen;
			}
			// Clean-air, EMM and MTA amounts are only worked out for the fleet's base
			// jurisdiction. Other jurisdictions get the prorated fee only.
			if (jurisdiction.getJurisdiction () == query.getBaseJurisdiction ()) {
				//Getting the Fleet address
				/* Get the Fleet address as 'county~state' */
				var fleetPhysicalAddrCounty = ServiceLocator.getInstance ().getFeeDriver ().getFleetPhysicalAddrCounty (query.getCarrierAccountNumber (), query.getFleetNumber (), query.getRegYear (), query.getRegMonth ());
				//Get the Fleet county (first part before '~' symbol)
				var fleetCounty = fleetPhysicalAddrCounty.Split ('~') [0];
				//Get the state part
				var fleetState = fleetPhysicalAddrCounty.Split ('~') [1];
				//1. Two  MTAs for every supplement; One for regular fee transaction and the other for EMM fee transaction
				if (!StringUtils.equalsIgnoreCaseOr (query.getFeeComputationType (), FeeComputationTypes.AUDIT)) {
					double diesel_EMM = 0;
					double revmisc_diff = 0;
					//1.1 EMM - Calculate for diesel vehicle weight greater than 8500
					if (vehicle.getFuelType().Equals(FuelTypes.DIESEL) && (vehicle.getGrossWeight() > 8500)) {
						//EMM Fee = Total fees x  0.010 x 2.6 ( Apply diesel multiplier)
						diesel_EMM = addTF * 0.026;
						response.set(HandCalcKeys.CLEAN_AIR_FEE,diesel_EMM.ToString() ?? "");
					}
					if(isWrecker) {
						// Wreckers use the 0.0065 rate and never get a clean-air deduction.
						// Example: reffee 1000 gives 6.5.
						revmisc_diff = reffee * 0.0065;
					} else {
						// This uses the full reffee, DHBTF included, and subtracts the clean-air
						// amount. Example: reffee 1000 with EMM 26 gives 32.5 - 26 = 6.5. A
						// non-diesel vehicle keeps the full 32.5.
						revmisc_diff = reffee * 0.0325 - diesel_EMM;
					}
					response.set (HandCalcKeys.DHBTF_EMM, revmisc_diff.ToString () ?? "");
					// Bug#17929953 - CORRECTION TO AUTO FEE CALC - NY TO ADD MTA WHERE NECESSARY
					// We need to do this only for corrections and Combined transactions
					bool plateTransferFlag = StringUtils.equalsIgnoreCaseOr (query.getSupplementType (), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr (query.getFeeCalcBusinessService (), ServiceTypes.PLATE_TRANSFER);
					// The new-fee MTA applies to added, new-registrant, NFL and renewal service
					// types, to add-with-transfer, and to combined plate transfers. It also
					// applies when a renewal supplement carries an added or amended vehicle.
					if ((StringUtils.equalsIgnoreCaseOr (response.getServiceType (), SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.RENEWAL) || (StringUtils.equalsIgnoreCaseOr (query.getSupplementType (), SupplementServiceTypes.ADD_WITH_TRANSFER) || plateTransferFlag)) || (StringUtils.equalsIgnoreCase (query.getSupplementType (), SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr (response.getServiceType (), SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE))) {
						// The MTA is set only for fleets whose physical state is NY, and never for
						// wreckers.
						if (StringUtils.equalsIgnoreCaseOr (fleetState, "NY") && !isWrecker) {
							//1.2 MTA fee= 25.
							const double _mta = 25;
							response.set(HandCalcKeys.MTA,_mta);
							// A diesel vehicle gets a second flat 25 on top of the regular MTA,
							// for a total of 50.
							if(vehicle.getFuelType().Equals(FuelTypes.DIESEL)) {
								//1.3 MTA diesel fee= 25.
								const double _mta_diesel = 25;
								response.set(HandCalcKeys.MTA_DIESEL, _mta_diesel);
							}

						}
					}
				}
			}
		}
		/// <summary>
		/// Computes the credit side for one vehicle over the months returned by getMonths. When
		/// months is zero or less, nothing is written to the response.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey (vehicle, jurisdiction);
			logger.Debug ("ENTRY" + debugKey);
			logger.Debug ("Query = " + query + debugKey);
			logger.Debug ("FleetBase = " + fleet + debugKey);
			logger.Debug ("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug ("WeightGroup = " + weightGroup + debugKey);
			logger.Debug ("VehicleBase = " + vehicle + debugKey);
			bool isWrecker = vehicle.IsWrecker;
			int months = 0;
			months = this.getMonths (vehicle, query, response);
			if (months > 0) {
				double purchasePrice = vehicle.getPurchasePrice ();
				logger.Debug ("purchasePrice = " + purchasePrice.ToString ());
				// Years in service are measured to the fee computation date here, whereas the
				// new-fee side measures to the fleet effective date.
				int yrsSincePurchased = this.getYearsSincePurchage (vehicle.getPurchaseDate (), vehicle.getFeeComputationDateAsDate ());
				logger.Debug ("yrsSincePurchased = " + yrsSincePurchased.ToString ());
				//The OLD_VEHICLE_PURCHASE_PRICE key and value will be used by the UI to show the formula
				response.set (HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString () ?? "");
				//The OLD_VEHICLE_YEARS_IN_SERVICE key and value will be used by the UI to show the formula
				response.set (HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString () ?? "");
				int maximumGrossWeight = weightGroup.getWeight (vehicle.getWeightGroupNumber (), jurisdiction.getJurisdiction ());
				//The OLD_VEHICLE_MAX_GROSS_WEIGHT key and value will be used by the UI to show the formula
				response.set (HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString ());
				logger.Debug ("MaximumGrossWeight = " + maximumGrossWeight.ToString () + debugKey);
				double percentTravelOld = jurisdiction.getPercentTravelOld ();
				//The OLD_VEHICLE_PERCENT_TRAVEL key and value will be used by the UI to show the formula
				response.set (HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld.ToString () ?? "");
				percentTravelOld = this.roundPercentageTravel (percentTravelOld);
				logger.Debug ("After rounding Mileage Percentage = " + percentTravelOld.ToString ());
				if (VehicleTypes.BS.Equals (vehicle.getVehicleType ())) {
					//Bus
					int seats = vehicle.getSeats ();
					// Buses are priced by seat count and always with commodity class A.
					double feeRate = 0;
					//Stores application keys to lookup the Weight Fee Rates 
					response.set (HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle) + this.getVehicleType (vehicle) + (0) .ToString () + CarrierTypes.ALL + CommadityClasses.A + (0) .ToString () + vehicle.getFeeComputationDate () + seats.ToString () + months.ToString () + (true) .ToString ());
					// Returns the fee
					feeRate = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate (), seats, months, true);
					response.set (HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString ());
					logger.Debug ("feeRate = " + feeRate.ToString () + debugKey);
					// Stores the explanation of the formula to calculate the fee
					response.set (HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString () + "*" + "(" + percentTravelOld.ToString () + "/" + (100) .ToString () + ")");
					double oldFees = feeRate * percentTravelOld / 100;
					// Stores the credit fee
					response.set (HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString () ?? "");
					logger.Debug ("oldFees = " + oldFees.ToString () + debugKey);
					logger.Debug ("VehicleFeeResponse = " + response + debugKey);
					logger.Debug ("EXIT" + debugKey);
				} else {
					//Registration fee
					double percentageFee = 0;
					double additionalPercentageFee = 0;
					string vehicleTypeOrig = vehicle.getVehicleType ();
					if (isWrecker) {
						//Set the current vechile type temporarily to Wrecker to get the correct fee rate and store it
						vehicle.setVehicleType (VehicleTypes.WR);
						//Stores application keys to lookup the Registration Fee Rates 
						response.set (HandCalcKeys.OLD_VEHICLE_WRECKER_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle) + this.getVehicleType (vehicle) + (0) .ToString () + CarrierTypes.ALL + this.getCommodityClass (fleet, vehicle) + (0) .ToString () + vehicle.getFeeComputationDate () + maximumGrossWeight.ToString () + months.ToString () + (true) .ToString ());
						percentageFee = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, this.getCommodityClass (fleet, vehicle), 0, vehicle.getFeeComputationDate (), maximumGrossWeight, months, true);
						response.set (HandCalcKeys.OLD_WRECKER_FEE_RATE, percentageFee.ToString ());
						logger.Debug ("WreckerFeeRate = " + percentageFee.ToString () + debugKey);
						// Stores the explanation of the formula to calculate the fee
						response.set (HandCalcKeys.OLD_WRECKER_FEE_COMPUTE, percentageFee.ToString () + "*" + "(" + percentTravelOld.ToString () + "/" + (100) .ToString () + ")");
						additionalPercentageFee = percentageFee * percentTravelOld / 100;
						// Stores the credit fee
						response.set (HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, additionalPercentageFee.ToString () ?? "");
						logger.Debug ("Wrecker Fees = " + additionalPercentageFee.ToString () + debugKey);
						//Restores the original vehicle type
						vehicle.setVehicleType (vehicleTypeOrig);
					} else {
						//Stores application keys to lookup the Weight Fee Rates 
						response.set (HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction () + this.getFeeType (vehicle) + this.getVehicleType (vehicle) + (0) .ToString () + CarrierTypes.ALL + this.getCommodityClass (fleet, vehicle) + (0) .ToString () + vehicle.getFeeComputationDate () + maximumGrossWeight.ToString () + months.ToString () + (true) .ToString ());
						percentageFee = this.getFeeRate (jurisdiction.getJurisdiction (), this.getFeeType (vehicle), this.getVehicleType (vehicle), 0, CarrierTypes.ALL, this.getCommodityClass (fleet, vehicle), 0, vehicle.getFeeComputationDate (), maximumGrossWeight, months, true);
						response.set (HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, percentageFee.ToString ());
						logger.Debug ("regisFeeRate = " + percentageFee.ToString () + debugKey);
						// Stores the explanation of the formula to calculate the fee
						response.set (HandCalcKeys.CREDIT_FEE_COMPUTE, percentageFee.ToString () + "*" + "(" + percentTravelOld.ToString () + "/" + (100) .ToString () + ")");
						additionalPercentageFee = percentageFee * percentTravelOld / 100;
						// Stores the credit fee
						response.set (HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, additionalPercentageFee.ToString () ?? "");
						logger.Debug ("newFees = " + additionalPercentageFee.ToString () + debugKey);
					}
					logger.Debug ("VehicleFeeResponse = " + response + debugKey);
					logger.Debug ("EXIT" + debugKey);
				}


				// The prorated amount is rebuilt from the stored rate, not from
				// CREDIT_FEE_BEFORE_ROUND. The bus path also stores its rate under
				// OLD_VEHICLE_WEIGHT_FEE, so buses are covered. A failed parse leaves
				// totalWeightFees at 0.
				double llmta_feeWeight = 0;
				double totalWeightFees = 0;
				//DHBTF for credits logic 
				if (isWrecker) {
					double.TryParse (response.get (HandCalcKeys.OLD_WRECKER_FEE_RATE), out totalWeightFees);
				} else {
					double.TryParse (response.get (HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE), out totalWeightFees);
				}
				//calculate the prorate amt
				llmta_feeWeight = totalWeightFees * percentTravelOld / 100;
				double finalAmt = llmta_feeWeight;
				double dhbtf_percentCrdAdj = 0;
				// This is the same seat and wrecker rule as on the new-fee side, so new fees and
				// credits split DHBTF for the same vehicles.
				if (!isWrecker && (!vehicle.getVehicleType ().Equals (VehicleTypes.BS) || (!(vehicle.getSeats () < 15) && !(vehicle.getSeats () > 999)))) {
					double dhbtf_feeRate = 0;
					//Application Key to lookup the DHBTF Fee Rates 
					dhbtf_feeRate = this.getFeeRate (jurisdiction.getJurisdiction (), FeeTypes.HB, this.getVehicleType (vehicle), 0, CarrierTypes.ALL, this.getCommodityClass (fleet, vehicle), 0, vehicle.getFeeComputationDate (), (VehicleTypes.BS.Equals (vehicle.getVehicleType ()) ? vehicle.getSeats () : maximumGrossWeight), months, true);
					response.set (HandCalcKeys.DHBTF_FEE_RATE, dhbtf_feeRate.ToString ());
					logger.Debug ("DHBTF Fee Rate = " + dhbtf_feeRate.ToString () + debugKey);
					response.set (HandCalcKeys.DHBTF_CRD_COMPUTE, dhbtf_feeRate.ToString () + "*" + "(" + percentTravelOld.ToString () + "/" + (100) .ToString () + ")");
					//calculate the dhbtf amt
					dhbtf_percentCrdAdj = dhbtf_feeRate * percentTravelOld / 100;
					response.set (HandCalcKeys.DHBTF_REG_CRD, dhbtf_percentCrdAdj.ToString () ?? "");
					//Since we are not adding the DHBTF for credit calculation, let us exclude it from the llmta fee
					finalAmt = llmta_feeWeight - dhbtf_percentCrdAdj;
				}
				/* BNNNN NY - 05/01/2017 - Rote 5 begins here
				 * &BEG-CHANGE BNNNN - 05012017  Calculate Fees - NY - Rote 5
				 */
				if (jurisdiction.getJurisdiction () == query.getBaseJurisdiction ()) {
					double addedAmt = 0;
					response.set (HandCalcKeys.BASE_CR_COMPUTE, finalAmt.ToString () ?? "");
					//Getting the Fleet address
					/* Get the Fleet address as 'county~state' */
					var fleetPhysicalAddrCounty = ServiceLocator.getInstance ().getFeeDriver ().getFleetPhysicalAddrCounty (query.getCarrierAccountNumber (), query.getFleetNumber (), query.getRegYear (), query.getRegMonth ());
					//Get the Fleet county (first part before '~' symbol)
					var fleetCounty = fleetPhysicalAddrCounty.Split ('~') [0];
					//Get the state part
					var fleetState = fleetPhysicalAddrCounty.Split ('~') [1];
					//1. Two  MTAs for every supplement; One for regular fee transaction and the other for EMM fee transaction
					if (!StringUtils.equalsIgnoreCaseOr (query.getFeeComputationType (), FeeComputationTypes.AUDIT)) {
						// This equals finalAmt. When DHBTF does not apply, dhbtf_percentCrdAdj is
						// 0 and the whole prorated amount is the base.
						double diesel_EMM = llmta_feeWeight - dhbtf_percentCrdAdj;
						double _cleanAirFee = 0;
						//1.1 EMM - Calculate for diesel vehicle weight greater than 8500
						if (vehicle.getFuelType().Equals(FuelTypes.DIESEL) && (vehicle.getGrossWeight() > 8500))
						{
							//EMM Fee = Total fees x  0.010 x 2.6 ( Apply diesel multiplier)
							_cleanAirFee = diesel_EMM * 0.026;

						}
						double revmisc_diff = 0;
						if(isWrecker) {
							revmisc_diff = llmta_feeWeight * 0.0065;
						} else {
							// This mirrors the new-fee formula, on llmta_feeWeight. Example: 1000
							// with a clean-air amount of 26 gives 6.5.
							revmisc_diff = llmta_feeWeight * 0.0325 - _cleanAirFee;
						}
						response.set (HandCalcKeys.DHBTF_EMM_CRD, revmisc_diff.ToString () ?? "");
						response.set (HandCalcKeys.CLEAN_AIR_CR_COMPUTE, _cleanAirFee.ToString () ?? "");
						// Bug#17929953 - CORRECTION TO AUTO FEE CALC - NY TO ADD MTA WHERE NECESSARY
						// We need to do this only for corrections and Combined transactions
						bool plateTransferFlag = StringUtils.equalsIgnoreCaseOr (query.getSupplementType (), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr (query.getFeeCalcBusinessService (), ServiceTypes.PLATE_TRANSFER);
						if (StringUtils.equalsIgnoreCaseOr (fleetState, "NY") && !isWrecker) {
							// A credit MTA applies to add-with-transfer, combined plate transfers,
							// delete-vehicle supplements, and combined supplements deleting the
							// vehicle.
							if ((StringUtils.equalsIgnoreCaseOr (query.getSupplementType (), SupplementServiceTypes.ADD_WITH_TRANSFER) || plateTransferFlag) || (query.getSupplementType ().Equals (SupplementServiceTypes.DELETE_VEHICLE) || query.getSupplementType ().Equals (SupplementServiceTypes.COMBINED) && response.getServiceType ().Equals (SupplementServiceTypes.DELETE_VEHICLE))) {
								//1.2 MTA fee= 25.
								const double _mta = 25;
								response.set (HandCalcKeys.MTA_CRD, _mta);
								if (vehicle.getFuelType ().Equals (FuelTypes.DIESEL)) {
									//1.3 MTA diesel fee= 25.
									const double _mta_diesel = 25;
									response.set (HandCalcKeys.MTA_DIESEL_CRD, _mta_diesel);
								}
							}
						}
					}
				}

			}
		}
		/// <summary>
		/// Applies a single credit per vehicle for the supplement. A positive county credit makes
		/// the credit external (EXT); otherwise the internal credit (INT) is prorated.
		/// </summary>
		public override void consumeCreditFee(VehicleFeeRequest request) {
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
			decimal credit = 0.0M;
			decimal subsequentCF = 0.0M;
			VehicleBase vehicleBase = request.getVehicleFee().getNewVehicleBase();
			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
			// Convert.ToInt32 throws if the vehicle id is not numeric. Every driver call below
			// depends on the same conversion.
			decimal countyCreditAmt = feeDriver.getCountyCreditVehSup(
				request.getQuery().getCarrierAccountNumber(),
				request.getQuery().getFleetNumber(),
				request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(),
				request.getQuery().getSupplementNumber(),
				Convert.ToInt32(vehicleBase.getVehicleId())
			);
			// CredType is written onto the request, so callers can see which credit path was
			// taken.
			request.CredType = countyCreditAmt > 0 ? "EXT" : "INT";
			decimal totalVehFees = feeDriver.getTotalVehFees(
				request.getQuery().getCarrierAccountNumber(),
				request.getQuery().getFleetNumber(),
				request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(),
				request.getQuery().getSupplementNumber(),
				Convert.ToInt32(vehicleBase.getVehicleId())
			);
			decimal totalVehRegFees2 = feeDriver.getTotalVehRegFees2(
				request.getQuery().getCarrierAccountNumber(),
				request.getQuery().getFleetNumber(),
				request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(),
				request.getQuery().getSupplementNumber(),
				Convert.ToInt32(vehicleBase.getVehicleId())
			);
			switch(request.CredType) {
				case "INT":
					VehicleCredit internalCredit = feeDriver.getInternalCreditAmount(
						request.getQuery().getCarrierAccountNumber(),
						request.getQuery().getFleetNumber(),
						request.getQuery().getRegYear(),
						request.getQuery().getRegMonth(),
						request.getQuery().getSupplementNumber(),
						Convert.ToInt32(vehicleBase.getVehicleId())
					);
					// Without a positive original credit, nothing is updated or logged.
					if(internalCredit.OriginalCredit > 0) {
						 DateTime crdtStartDt = internalCredit.CrdtStartDt;
						 DateTime crdtEndDt = internalCredit.CrdtEndDt;
						 DateTime feeComputationDate = vehicleBase.getFeeComputationDateAsDate();
						// numbers of months between credit Start Date & Credit End Date
						int monthsBalance = 0;
						// numbers of months between credit Start Date & Feecomputation date
						int elapsed = 0;
						// Months are counted by calendar month only, and days are ignored.
						// Example: a credit running from Jan 2017 to Jan 2018 gives 12. A fee date
						// in Apr 2017 gives an elapsed value of 3.
						monthsBalance = (12 * (crdtEndDt.Year - crdtStartDt.Year)) + (crdtEndDt.Month - crdtStartDt.Month);
						elapsed = (12 * (feeComputationDate.Year - crdtStartDt.Year)) + (feeComputationDate.Month - crdtStartDt.Month);
						// A zero or negative span skips the credit entirely, which also avoids
						// dividing by zero.
						if(monthsBalance > 0) {
							// This is a straight-line reduction over the span. Example: an
							// original credit of 120 with 3 of 12 months elapsed gives 120 - 30 =
							// 90.
							subsequentCF = internalCredit.OriginalCredit - ((internalCredit.OriginalCredit * elapsed) / (decimal) monthsBalance);
							// The credit never exceeds the vehicle's registration fees. Example:
							// 90 against fees of 70 gives 70.
							credit = totalVehRegFees2 >= subsequentCF ? subsequentCF : totalVehRegFees2;
							feeDriver.updateInternalCreditAmount(
								request.getQuery().getCarrierAccountNumber(),
								request.getQuery().getFleetNumber(),
								request.getQuery().getRegYear(),
								request.getQuery().getRegMonth(),
								request.getQuery().getSupplementNumber(),
								Convert.ToInt32(vehicleBase.getVehicleId()),
								credit
							);
							Dictionary<string, decimal> fees = new Dictionary<string, decimal>();
							// The credit is logged as a negative fee under INT so that it reduces
							// the supplement total.
							fees.Add("INT", -credit);
							feeDriver.logVehicleSuppFee(new VehicleSuppFeeRecord(
								request.getQuery(),
								new List<string>() { vehicleBase.getVehicleId().ToString() },
								fees
							)
							);
						}
					}
				break;
				case "EXT":
					if(countyCreditAmt > 0) {
						// The county credit is capped at the vehicle's total fees, not at the
						// registration fees used for internal credit.
						credit = (totalVehFees >= countyCreditAmt) ? countyCreditAmt : totalVehFees;
						feeDriver.updateVehSuppForExternalCredit(
							request.getQuery().getCarrierAccountNumber(),
							request.getQuery().getFleetNumber(),
							request.getQuery().getRegYear(),
							request.getQuery().getRegMonth(),
							request.getQuery().getSupplementNumber(),
							Convert.ToInt32(vehicleBase.getVehicleId()),
							credit,
							0
						);
					}
				break;
			}
			logger.Debug("EXIT");
		}
		/// <summary>
		/// Same flow as consumeCreditFee, except that every read and write is scoped by the
		/// correction id from getCorUid. This keeps correction data apart from the original
		/// supplement.
		/// </summary>
		public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request) {
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
			decimal credit = 0.0M;
			decimal subsequentCF = 0.0M;
			VehicleBase vehicleBase = request.getVehicleFee().getNewVehicleBase();
			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
			decimal countyCreditAmt = feeDriver.getCountyCreditVehSupForErrorCorrection(
				request.getQuery().getCarrierAccountNumber(),
				request.getQuery().getFleetNumber(),
				request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(),
				request.getQuery().getSupplementNumber(),
				Convert.ToInt32(vehicleBase.getVehicleId()),
				request.getQuery().getCorUid()
			);
			request.CredType = countyCreditAmt > 0 ? "EXT" : "INT";
			decimal totalVehFees = feeDriver.getTotalVehFeesForErrorCorrection(
				request.getQuery().getCarrierAccountNumber(),
				request.getQuery().getFleetNumber(),
				request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(),
				request.getQuery().getSupplementNumber(),
				Convert.ToInt32(vehicleBase.getVehicleId()),
				request.getQuery().getCorUid()
			);
			decimal totalVehRegFees2 = feeDriver.getTotalVehRegFees2ForErrorCorrection(
				request.getQuery().getCarrierAccountNumber(),
				request.getQuery().getFleetNumber(),
				request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(),
				request.getQuery().getSupplementNumber(),
				Convert.ToInt32(vehicleBase.getVehicleId()),
				request.getQuery().getCorUid()
			);
			switch(request.CredType) {
				case "INT":
					VehicleCredit internalCredit = feeDriver.getInternalCreditAmountForErrorCorrection(
						request.getQuery().getCarrierAccountNumber(),
						request.getQuery().getFleetNumber(),
						request.getQuery().getRegYear(),
						request.getQuery().getRegMonth(),
						request.getQuery().getSupplementNumber(),
						Convert.ToInt32(vehicleBase.getVehicleId()),
						request.getQuery().getCorUid()
					);
					if(internalCredit.OriginalCredit > 0) {
						DateTime crdtStartDt = internalCredit.CrdtStartDt;
						DateTime crdtEndDt = internalCredit.CrdtEndDt;
						DateTime feeComputationDate = vehicleBase.getFeeComputationDateAsDate();
						// numbers of months between credit Start Date & Credit End Date
						int monthsBalance = 0;
						// numbers of months between credit Start Date & Feecomputation date
						int elapsed = 0;
						monthsBalance = (12 * (crdtEndDt.Year - crdtStartDt.Year)) + (crdtEndDt.Month - crdtStartDt.Month);
						// Like the normal path, elapsed is measured from the credit start month to
						// the fee computation month.
						elapsed = (12 * (feeComputationDate.Year - crdtStartDt.Year)) + (feeComputationDate.Month - crdtStartDt.Month);
						if(monthsBalance > 0) {
							subsequentCF = internalCredit.OriginalCredit - ((internalCredit.OriginalCredit * elapsed) / (decimal) monthsBalance);
							// The credit is capped at the registration fees for this correction.
							credit = totalVehRegFees2 >= subsequentCF ? subsequentCF : totalVehRegFees2;
							feeDriver.updateInternalCreditAmount(
								request.getQuery().getCarrierAccountNumber(),
								request.getQuery().getFleetNumber(),
								request.getQuery().getRegYear(),
								request.getQuery().getRegMonth(),
								request.getQuery().getSupplementNumber(),
								Convert.ToInt32(vehicleBase.getVehicleId()),
								credit
							);
							Dictionary<string, decimal> fees = new Dictionary<string, decimal>();
							fees.Add("INT", -credit);
							feeDriver.logVehicleSuppFeeForErrorCorrection(new VehicleSuppFeeRecord(
								request.getQuery(),
								new List<string>() { vehicleBase.getVehicleId().ToString() },
								fees
							)
							);
						}
					}
				break;
				case "EXT":
					if(countyCreditAmt > 0) {
						// The county credit is capped at the correction's total vehicle fees.
						credit = (totalVehFees >= countyCreditAmt) ? countyCreditAmt : totalVehFees;
						feeDriver.updateVehSuppForExternalCreditForErrorCorrection(
							request.getQuery().getCarrierAccountNumber(),
							request.getQuery().getFleetNumber(),
							request.getQuery().getRegYear(),
							request.getQuery().getRegMonth(),
							request.getQuery().getSupplementNumber(),
							Convert.ToInt32(vehicleBase.getVehicleId()),
							request.getQuery().getCorUid(),
							credit,
							0
						);
					}
				    break;
			}
			logger.Debug("EXIT");
		}
		#endregion
	} //Class NewYorkFeeCalculator05012017
}
