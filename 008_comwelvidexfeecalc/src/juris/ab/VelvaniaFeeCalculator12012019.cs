/*
 * Computes one jurisdiction's admin fees plus its new-vehicle and credit weight fees, writing
 * every result and intermediate value into the response rather than returning it.
 * calculateBaseJurisFee sorts the request by supplement type and service type into flags, turns
 * them into a list of admin fee type keys, and looks those keys up by bill receipt month. It then
 * scales the MVAC amount by a month count, negating it for deleted vehicles. getNewFees and
 * getCreditFees each look up a fee rate, halve it for certain regulation codes when Velvania is
 * the base jurisdiction, and apply percent travel and the optional exchange rate. Each result is
 * rounded to cents and then to whole dollars by the two rounding methods here. When this
 * jurisdiction is the base, the admin and new fee paths derive months from the base-jurisdiction
 * computation date; the credit path always uses the vehicle's own months.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.ab{
    /// <summary>
    /// Velvania fee rules for computations from this period onward. It overrides the admin fee
    /// selection, the rounding and the new and credit fee calculations of the earlier calculator.
    /// </summary>
    public class VelvaniaFeeCalculator12012019 : VelvaniaFeeCalculator07012015 {

        /// <summary>
        /// Static and shared by all instances; used only for Debug and Info tracing.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VelvaniaFeeCalculator12012019));
        
        /// <summary>
        /// Builds the admin fee type list from flags set by case-insensitive string matches,
        /// fetches all amounts in one getAdminFees call, adjusts only the MVAC entry and stores the
        /// map on the response. If no fee type qualifies, the response's admin fee map is never
        /// set.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response){
			logger.Debug("ENTRY");
			
            string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
            FleetBase newFleet = request.getFleetFee().getNewFleet();
            WeightGroupBase newWeightGroup = request.getWeightGroup().getNewWeightGroup();
            Jurisdiction thisJurisdiction = request.getJurisdiction();
            List<String> listAdminFeeTypes = new List<string>();
            Query query = request.getQuery();
            bool tearFlag = request.getQuery().TearFlag;
            FleetBase fleet = request.getFleetFee().getNewFleet();
            
            int maxWeight = newWeightGroup.getWeight(newVehicle.getWeightGroupNumber(), thisJurisdiction.getJurisdiction());
            bool vehicleAMEForNew = false;
            bool vehicleAMEForOld = false;
            bool chargeMVACForNewVehicle = false;
            bool chargeMVACForOldVehicle = false;
            bool chargeMVACForDelVehicle = false;
            bool chargeNewAdminFee = false;
            bool smoothNewLogic = false;

            // Smooth GVW Logic
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] {
                SupplementServiceTypes.ADD_WITH_TRANSFER,
                SupplementServiceTypes.DUPLICATE_PLATE,
                SupplementServiceTypes.DUPLICATE_CAB_CARD,
                SupplementServiceTypes.AMEND_VEHICLE,
                SupplementServiceTypes.WEIGHT_CHANGE,
                SupplementServiceTypes.VINCOR,
                SupplementServiceTypes.NAME_CHANGE,
                SupplementServiceTypes.FLEET_TRANSFER,
                SupplementServiceTypes.CHANGE_CARRIER_TYPE
                }) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) 
                && StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { 
                    SupplementServiceTypes.AMEND_VEHICLE,
                    SupplementServiceTypes.AME}))) {
                // When set, the regular admin fee is requested under AdminNewFee instead of
                // AdminFee; for example, supplement COMBINED with service AME selects AdminNewFee.
                smoothNewLogic = true;
            }

            if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] {
						SupplementServiceTypes.AME,
						SupplementServiceTypes.AMEND_VEHICLE})){
				vehicleAMEForNew = true;
			}else if(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && 
					StringUtils.equalsIgnoreCaseOr(serviceType, new String[] {
						SupplementServiceTypes.AMEND_VEHICLE, 
						SupplementServiceTypes.AME})){
				vehicleAMEForNew = true;
			}
			
			if(newVehicle.NewPlateF == "Y" || StringUtils.equalsIgnoreCaseOr(serviceType, new String[] {SupplementServiceTypes.DUPLICATE_PLATE})){
				vehicleAMEForOld = true;
            }

            // Any add-type supplement charges MVAC for the new vehicle, and so do COMBINED or
            // RENEWAL supplements whose service type is ADD_VEHICLE. ADD_WITH_TRANSFER sets this
            // flag but is later excluded from MVAC.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]{SupplementServiceTypes.NEW_REGISTRANT,
					SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER})){
				chargeMVACForNewVehicle = true;
			}else if(StringUtils.equalsIgnoreCaseOr(supplementType, new String[] {SupplementServiceTypes.COMBINED,
					SupplementServiceTypes.RENEWAL})
				&& StringUtils.equalsIgnoreCaseOr(serviceType,new String[] {SupplementServiceTypes.ADD_VEHICLE}) ){
				chargeMVACForNewVehicle = true;
			}

            // A renewal whose service is a renewal, an amendment or AME charges MVAC for the old
            // vehicle.
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL)
                && StringUtils.equalsIgnoreCaseOr(serviceType, new String[] {SupplementServiceTypes.RENEWAL,
					SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME})){
				chargeMVACForOldVehicle = true;
            }

            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL)
                        && StringUtils.equalsIgnoreCaseOr(serviceType, new String[] {SupplementServiceTypes.AMEND_VEHICLE,
						SupplementServiceTypes.AME})){
				chargeNewAdminFee = true;
			}
			
			// Both conditions must hold: the service type must be DELETE_VEHICLE and the
			// supplement must be DELETE_VEHICLE or COMBINED.
			if(StringUtils.equalsIgnoreCaseOr(supplementType, new String[]{SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED}) &&
					StringUtils.equalsIgnoreCaseOr(serviceType, new String[]{SupplementServiceTypes.DELETE_VEHICLE})){
				chargeMVACForDelVehicle = true;
			}
		
			// The delete branch takes priority, so a deletion gets the delete admin fee and never
			// AdminFee or AdminNewFee. The inner guard skips the fee only when the computation
			// type is ERROR_CORRECTION and the EOD level is "Distance" together; either one alone
			// still charges it. The same guard is used at 113 and 127.
			if(chargeMVACForDelVehicle){
				if(!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
					!StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")) {
						listAdminFeeTypes.Add(AdminFeeTypesInFees.AdminFeeForDeleteVehicle);
				}
			}else if(!StringUtils.equalsIgnoreCaseOr(supplementType, new String[] {SupplementServiceTypes.AME}) &&
					!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE) &&
					!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.NAME_CHANGE)) {
				if(!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || 
						!StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")) {
					if(smoothNewLogic) {
						listAdminFeeTypes.Add(AdminFeeTypesInFees.AdminNewFee);
					}
					else {
						listAdminFeeTypes.Add(AdminFeeTypesInFees.AdminFee);
					}
					
				}    
			}

			// MVAC is requested if any of the three MVAC flags is set, except for
			// ADD_WITH_TRANSFER supplements. The non-short-circuit | evaluates all three flags but
			// gives the same result as ||.
			if((chargeMVACForNewVehicle | chargeMVACForOldVehicle | chargeMVACForDelVehicle) &&
					!StringUtils.equalsIgnoreCaseOr(supplementType, new String[] {SupplementServiceTypes.ADD_WITH_TRANSFER})){
				if(!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
					!StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")) {
					listAdminFeeTypes.Add(AdminFeeTypesInFees.MVAC);
				}	
			}
			// The month count is inclusive from the base-jurisdiction computation date to the
			// registration month. For example, a computation date in March 2019 and registration
			// year 2020, month 2 gives (2020-2019)*12 + (2-3) + 1 = 12. If the date is unset
			// (MinValue), the vehicle's own months are used.
			int months = newVehicle.getMonths();
			if (query.getBaseJurisdiction() == thisJurisdiction.getJurisdiction() && query.BaseJurFeeComputationDt != DateTime.MinValue) {
                months = ((query.getRegYear() - query.BaseJurFeeComputationDt.Year) * 12) + (query.getRegMonth() - query.BaseJurFeeComputationDt.Month) + 1;
			}
			// Only the count matters here; with no fee types selected, no lookup is made and the
			// response is left unchanged.
			if (listAdminFeeTypes != null && listAdminFeeTypes.Equals("") == false
					&& listAdminFeeTypes.Count!= 0) {
            	Dictionary<string, decimal> adminFeeMap;
				
				// Amounts are keyed by fee type for the bill receipt year and month. A type can be
				// absent from the returned map, which is why the MVAC step checks ContainsKey
				// first.
				adminFeeMap = getAdminFees(listAdminFeeTypes, Jurisdictions.VELVANIA, 
                            DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));

				logger.Debug("AdminFeeMap = " + adminFeeMap);
			
				// MVAC is the only entry scaled by months; every other admin fee is stored as
				// returned.
				if(adminFeeMap.ContainsKey(AdminFeeTypesInFees.MVAC)){
            		if(chargeMVACForDelVehicle){
						decimal adminFee = adminFeeMap[AdminFeeTypesInFees.MVAC];
                        DateTime oldBillReceiptDate = default(DateTime);
                        decimal oldAdminFee = 0M;
						
						// For a deletion, the vehicle's earlier bill receipt date is fetched and
						// the MVAC rate for that month is looked up with the same fee type list. A
						// missing or MinValue date leaves oldAdminFee at 0.
						FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
						Dictionary<string, Object> returnData = driver.getOldBillReceiptDate(query, 
                                                                    newVehicle.getVehicleId().ToString());
                        if (returnData != null && returnData.Count > 0 && returnData.ContainsKey("BILL_RECEIPT_DT") 
							&& Convert.ToDateTime(returnData["BILL_RECEIPT_DT"]) != DateTime.MinValue) {
							oldBillReceiptDate = Convert.ToDateTime(returnData["BILL_RECEIPT_DT"]);

							Dictionary<string, decimal> oldAdminFeeMap= getAdminFees(listAdminFeeTypes, Jurisdictions.VELVANIA,
								DateTimeUtil.getDateAsYYYYMM(oldBillReceiptDate));
							oldAdminFee = oldAdminFeeMap.ContainsKey(AdminFeeTypesInFees.MVAC) ? oldAdminFeeMap[AdminFeeTypesInFees.MVAC] : 0;
						}else {
                            logger.Info("getOldBillReceiptDate -> Old bill receipt date not found for the VehicleID: " 
								+ newVehicle.getVehicleId().ToString() + ", AccountNbr: " + request.getQuery().getCarrierAccountNumber().ToString()
								+ ", FleetNbr: " + request.getQuery().getFleetNumber().ToString() 
								+ ", SupNbr: " + request.getQuery().getSupplementNumber().ToString() 
								+ ", FleetEXPCCYY: " + request.getQuery().getRegYear().ToString());
							
						}

						// The credit uses the older rate only when it is nonzero and lower than
						// the current rate, and it is negated. With an old rate of 2.00, a current
						// rate of 2.50 and 6 months, the credit is -12.00; with an old rate of
						// 3.00 it is -15.00.
						if (oldAdminFee != 0M && oldAdminFee < adminFee) {
							adminFeeMap[AdminFeeTypesInFees.MVAC] = (-1) * oldAdminFee * months;
						}else {
							adminFeeMap[AdminFeeTypesInFees.MVAC] = (-1) * (adminFeeMap[AdminFeeTypesInFees.MVAC]) * months;
						}
					}else{
						// For a non-delete charge the amount is rate times months; for example,
						// 2.50 for 12 months gives 30.00.
						adminFeeMap[AdminFeeTypesInFees.MVAC] = adminFeeMap[AdminFeeTypesInFees.MVAC] * months;
					}
				}
				response.setAdminFeeMap(adminFeeMap);	
			}
        }
        
        /// <summary>
        /// Goes through decimal so the midpoint test is exact, then rounds to zero places away from
        /// zero: 12.50 gives 13, -12.50 gives -13 and 12.49 gives 12. The double-to-decimal cast
        /// throws OverflowException for NaN, infinity or values outside decimal's range.
        /// </summary>
        public double roundToNearestDollar(double r){
            int DecimalScale = 0;
            decimal result = decimal.Round( (decimal)r, DecimalScale,MidpointRounding.AwayFromZero);
            return (double) result;
        }

        /// <summary>
        /// Rounds to two places away from zero through decimal, so 10.125 gives 10.13; the same
        /// overflow rule as the whole-dollar rounding applies.
        /// </summary>
        public override double roundFee(double r) {
            int DecimalScale = 2;
            decimal result = Decimal.Round( (decimal)r, DecimalScale,MidpointRounding.AwayFromZero);
            return (double) result;
        }


        /// <summary>
        /// Computes the new vehicle's fee as rate, then the optional halving, then percent travel,
        /// then the exchange rate, then rounding, and records each step under the NEW_ hand-calc
        /// keys. The final figure is stored under NEW_FEE_BEFORE_ROUND and is already rounded to
        /// whole dollars.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
			VehicleBase vehicle, VehicleFeeResponse response) {

            string debugKeys = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY"+ debugKeys);
			logger.Debug("Query = " + query+ debugKeys);
			logger.Debug("FleetBase = " + fleet+ debugKeys);
			logger.Debug("Jurisdiction = " + jurisdiction+ debugKeys);
			logger.Debug("WeightGroup = " + weightGroup+ debugKeys);
			logger.Debug("VehicleBase = " + vehicle+ debugKeys);

			int maxWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
					jurisdiction.getJurisdiction());
			
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxWeight.ToString());
			bool isVelvaniaHandCalc = false;
			// Regulation-code half fees apply only when Velvania is the base jurisdiction.
			if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA)) {
				isVelvaniaHandCalc = true;
				response.set(HandCalcKeys.NEW_REGULATION_CODE, vehicle.RegulationCode);
			}
			logger.Debug("MaximumGrossWeight = " + maxWeight + debugKeys);
			
			// When this config flag is off, exchangeRate stays 1, so the later exchange step
			// changes nothing and the formula text omits the rate.
			bool convertCADtoUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if(convertCADtoUSD) {
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			
			// The raw percentage is recorded before roundPercentageTravel, so the hand-calc value
			// can differ from the one used in the arithmetic.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			double feeRate = 0;
            int months = vehicle.getMonths();
			// Uses the same inclusive month formula as the admin fee; months is passed into the
			// rate lookup.
			if (query.getBaseJurisdiction() == jurisdiction.getJurisdiction() && query.BaseJurFeeComputationDt != DateTime.MinValue) {
                months = ((query.getRegYear() - query.BaseJurFeeComputationDt.Year) * 12) + (query.getRegMonth() - query.BaseJurFeeComputationDt.Month) + 1;
			}

			// Non-BS vehicles are looked up by maximum gross weight; BS vehicles are looked up
			// with weight 0 under the registration fee keys. Each key string concatenates the same
			// arguments passed to getFeeRate, so changing the lookup means changing the key too.
			// The trailing bool appends as "True".
			if (!vehicle.getVehicleType().Equals(VehicleTypes.BS)) {

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, 
						jurisdiction.getJurisdiction() 
						+ getFeeType(vehicle) 
						+ getVehicleType(vehicle) 
						+ 0 
						+ CarrierTypes.ALL 
						+ CommadityClasses.A 
						+ 0 
						+ vehicle.getFeeComputationDate() 
						+ maxWeight 
						+ months 
						+ true);
				
				feeRate = getFeeRate( jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
								0, CarrierTypes.ALL, CommadityClasses.A,
								0, vehicle.getFeeComputationDate(), maxWeight,
								months, true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
				logger.Debug("feeRate = " + feeRate + debugKeys);
			} else {

				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
						jurisdiction.getJurisdiction()
						+ getFeeType(vehicle) 
						+ getVehicleType(vehicle) 
						+ 0 
						+ CarrierTypes.ALL 
						+ CommadityClasses.A 
						+ 0 
						+ vehicle.getFeeComputationDate() 
						+ 0 
						+ months 
						+ true);
						
				feeRate = getFeeRate( jurisdiction.getJurisdiction(), getFeeType(vehicle),
								getVehicleType(vehicle), 0, CarrierTypes.ALL,
								CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
								0, months, true);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, feeRate.ToString());
				logger.Debug("feeRate = " + feeRate + debugKeys);
			}
			
			// Because && binds tighter than ||, three cases qualify: regulation code 12 with a
			// private carrier on a TK; code 13 on a TK of at least 13000 kg converted to pounds;
			// and code 14 with a private carrier on any vehicle type.
			bool halfFeePercentage = false;
			if(isVelvaniaHandCalc) {
				if(StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && 
					StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && 
					StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)
					|| StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && 
					StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && maxWeight >= 
							FeeUtil.convertKgToLb(13000)
					|| StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") &&
					StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)) {
					halfFeePercentage = true;
				}
			}
		
			// The halved rate is used from here on. This branch's formula text shows the 50% but
			// not the exchange rate, which the later step still applies.
			if(halfFeePercentage == true) {
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel + "/" + 100 + ") * 50%");
				feeRate = feeRate * 0.50;
			} else {
				if(convertCADtoUSD) {
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
				} else {
					response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel + "/" + 100 + ")");
				}
			}
						
			// Rounds three times. For example, a rate of 1000 halved to 500 at 37.5 percent gives
			// 187.50; times a rate of 0.75 that is 140.625, which rounds to 140.63 and then to
			// 141.
			double newFees = roundFee(feeRate * percentageTravel / 100);
			newFees = roundFee(newFees * exchangeRate);


			newFees = roundToNearestDollar(newFees);
			
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees + debugKeys);

			logger.Debug("VehicleFeeResponse = " + response + debugKeys);

			logger.Debug("EXIT" + debugKeys);
		}
		
		/// <summary>
		/// Mirrors the new-fee calculation for the old vehicle, using old percent travel and the
		/// OLD_ and CREDIT_ hand-calc keys. Unlike the new-fee path, months always come from
		/// vehicle.getMonths() and are never recomputed from the base-jurisdiction date.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
			VehicleBase vehicle, VehicleFeeResponse response) {

            string debugKeys = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeys);
			logger.Debug("Query = " + query+ debugKeys);
			logger.Debug("FleetBase = " + fleet+ debugKeys);
			logger.Debug("Jurisdiction = " + jurisdiction+ debugKeys);
			logger.Debug("WeightGroup = " + weightGroup+ debugKeys);
			logger.Debug("VehicleBase = " + vehicle+ debugKeys);

			int maxWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
					jurisdiction.getJurisdiction());
			
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maxWeight + debugKeys);
			
			bool isVelvaniaHandCalc = false;
			if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA)) {
				isVelvaniaHandCalc = true;
				response.set(HandCalcKeys.OLD_REGULATION_CODE, vehicle.RegulationCode);
			}
			

			bool convertCADtoUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if(convertCADtoUSD) {
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate);
			}

			double oldFees = 0;
			// With zero or negative months, no rate is looked up and no percent or rate keys are
			// written; only the credit result of 0 is recorded.
			if (vehicle.getMonths() > 0) {
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				
				double feeRate = 0;
				if (!vehicle.getVehicleType().Equals(VehicleTypes.BS)) {

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
							jurisdiction.getJurisdiction()
							+ getFeeType(vehicle) 
							+ getVehicleType(vehicle) 
							+ 0 
							+ CarrierTypes.ALL 
							+ CommadityClasses.A 
							+ 0 
							+ vehicle.getFeeComputationDate() 
							+ maxWeight 
							+ vehicle.getMonths() 
							+ true);

					feeRate = getFeeRate( jurisdiction.getJurisdiction(), getFeeType(vehicle),
									getVehicleType(vehicle), 0, CarrierTypes.ALL,
									CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
									maxWeight, vehicle.getMonths(), true);
									
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate + debugKeys);
				} else {

					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, 
							jurisdiction.getJurisdiction() 
							+ getFeeType(vehicle) 
							+ getVehicleType(vehicle) 
							+ 0 
							+ CarrierTypes.ALL 
							+ CommadityClasses.A 
							+ 0 
							+ vehicle.getFeeComputationDate() 
							+ 0 
							+ vehicle.getMonths() 
							+ true);

					feeRate = getFeeRate( jurisdiction.getJurisdiction(), getFeeType(vehicle),
									getVehicleType(vehicle), 0, CarrierTypes.ALL,
									CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
									0, vehicle.getMonths(), true);

					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate + debugKeys);
				}
				
				// Same three half-fee cases as the new-vehicle fee, again applied only when
				// Velvania is the base jurisdiction.
				bool halfFeePercentage = false;
				if(isVelvaniaHandCalc) {
					if(StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && 
						StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && 
						StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)
						|| StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && 
						StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && maxWeight >= 
								FeeUtil.convertKgToLb(13000)
						|| StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") &&
						StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)) {
						halfFeePercentage = true;
					}
				}
			
				if(halfFeePercentage == true) {
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel + "/" + 
							100 + ") * 50%");
					feeRate = feeRate * 0.50;
				} else {
					if(convertCADtoUSD) {
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel + "/" + 
							100 + ")*" + exchangeRate);
					} else {
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel + "/" + 
							100 + ")");
					}
				}
				
				// Holds the rate after any halving but before percent travel and the exchange
				// rate.
				response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, feeRate.ToString());

				// Same rounding chain as the new fee: cents, then cents after the exchange rate,
				// then whole dollars.
				oldFees = roundFee(feeRate * percentageTravel / 100);
				oldFees = roundFee(oldFees * exchangeRate);


				oldFees = roundToNearestDollar(oldFees);
			}

			// Written on both paths, so the response always carries a credit value, including 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees + debugKeys);

			logger.Debug("VehicleFeeResponse = " + response + debugKeys);

			logger.Debug("EXIT" + debugKeys);
		}

    }
}
