/*
 * Computes jurisdiction fees for a vehicle registration supplement in three parts.
 * calculateBaseJurisFee turns the supplement type and service type into flags, builds a list of
 * admin fee type codes from them and, if the list is non-empty, stores the amounts from
 * getAdminFees on the response. getNewFees and getCreditFees run the same arithmetic for the new
 * and the old vehicle: a maximum gross weight from the weight group, a rounded travel percentage,
 * table rates from getFeeRate and an overweight surcharge above 80000. Buses are rated by seats
 * and unladen weight instead. Each step writes its lookup key, formula text and value to the
 * response under HandCalcKeys.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;

using System.Collections.Generic;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.ct
{
		
	/// <summary>
	/// Abstract, so only subclasses are created. It overrides the VehicleFeeCalculator hooks for
	/// admin fees, rounding, credit rules and new and credit fees, and adds the helpers getFeeType,
	/// getVehicleType and roundForCeiling.
	/// </summary>
	public abstract class ConnecticutFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// One logger shared by every instance and subclass.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ConnecticutFeeCalculator));

                /// <summary>
                /// Computes no money itself. It only picks which admin fee types apply and puts
                /// their looked-up amounts on the response. If no type is chosen, the response's
                /// admin fee map is left untouched.
                /// </summary>
                public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
			// Every getter in these chains must return an object, or the method throws a
			// NullReferenceException before any fee type is chosen. newVehicle is used below for
			// the plate, cab card and change-owner checks.
			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
			VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
			FleetBase newFleet = request.getFleetFee().getNewFleet();
			WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();
			Jurisdiction jurisdiction = request.getJurisdiction();
			
			List<string> adminFeeTypes = new List<string>();
			Query query = request.getQuery();
			bool tearFlag = request.getQuery().TearFlag;
			
							
			// Amend handling applies when the supplement type itself is AME or AMEND_VEHICLE, or
			// when a COMBINED supplement carries one of those codes as its service type.
			bool isAmendVehicle = false;
			if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]{SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE}))
			{
				isAmendVehicle = true;
			}else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, new String[]{SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME})){
				isAmendVehicle = true;
			}

			// A plate fee case is either a vehicle flagged for a new plate or a DUPLICATE_PLATE
			// service. A DUPLICATE_PLATE service sets this flag by itself and is also in the
			// SubRegFee service list below, so it can collect both PlateFee and SubRegFee.
			bool PlateFlag = false;
			if (newVehicle.NewPlateF == "Y" || StringUtils.equalsIgnoreCaseOr(serviceType, new String[]{SupplementServiceTypes.DUPLICATE_PLATE}))
			{
				PlateFlag = true;
			}
			
			// The clean air flag covers new registrants, NFL, added vehicles and add-with-transfer
			// supplements, plus COMBINED or RENEWAL supplements whose service type is ADD_VEHICLE.
			bool cleanAirFlag = false;
			if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]{SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER}))
			{
				cleanAirFlag = true;
			}else if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]{SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL}) && StringUtils.equalsIgnoreCaseOr(serviceType, new String[]{SupplementServiceTypes.ADD_VEHICLE})){
				cleanAirFlag = true;
			}
			
			// Despite its name, this flag only feeds the clean air fee choice below. SubRegFee is
			// chosen from PlateFlag and the service type instead.
			bool subRegFeeFlag = false;
			if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, new String[]{SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME}))
			{
				subRegFeeFlag = true;
			}
			
			// Its condition is a narrower form of subRegFeeFlag's (RENEWAL with an amend service
			// type only), so whenever it is true, subRegFeeFlag is true as well.
			bool recordTransferFeeFlag = false;
			if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, new String[]{SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME}))
			{
				recordTransferFeeFlag = true;
			}

			
			
			// The cab card fee is added for amends and the listed supplement types when the
			// service is not DELETE_VEHICLE and the new vehicle's cab card issue date is
			// DateTime.MinValue. Unlike the fees below, it has no error-correction guard.
			if (isAmendVehicle || StringUtils.equalsIgnoreCaseOr(supplementType, new String[]{SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.FLEET_TRANSFER}))
			{
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && newVehicle.getCabCardIssueDt() == System.DateTime.MinValue)
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.CabCard);
				}
			}
			// The guard `!A || !B` drops a fee only when both hold: the computation type is
			// ERROR_CORRECTION and the EOD level is "Distance". An error correction at any other
			// EOD level still gets the fee. The same guard repeats for every fee below.
			if (PlateFlag &&  (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
			{
				adminFeeTypes.Add(AdminFeeTypesInFees.PlateFee);
			}
			// Either a clean-air supplement or a renewal with a renewal or amend service adds the
			// clean air fee once. Because the list is only appended to, the flags are ORed here
			// rather than added separately.
			if (cleanAirFlag || subRegFeeFlag)
			{
				if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.CleanAirFeeCT);
				}
			}
			// ADD_WITH_TRANSFER also sets cleanAirFlag above, so such a request can carry both the
			// clean air fee and the transfer fee.
			if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER))
			{
				if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.TransferFee);
				}
			}
			if (PlateFlag && StringUtils.equalsIgnoreCaseOr(serviceType, new String[]{SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.TRF}))
			{
				if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.SubRegFee);
				}
			}
			// A record transfer needs an amend or a renewal-amend request, plus the new vehicle's
			// change-owner flag equal to "Y".
			if ((isAmendVehicle || recordTransferFeeFlag) && newVehicle.getChangeOwnerFlag() == ("Y"))
			{
				if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.RecordTransferFee);
				}
			}

			// Only a non-empty list triggers the lookup.
			if (adminFeeTypes != null && !adminFeeTypes.Equals("") && adminFeeTypes.Count != 0)
			{
				// Rates are requested for the Jurisdictions.PELLAVEL code and keyed by the bill
				// receipt date formatted through DateTimeUtil.getDateAsYYYYMM. The returned map
				// replaces the response's admin fee map as a whole.
				Dictionary<string, decimal> adminFeesMap = getAdminFees(adminFeeTypes, Jurisdictions.PELLAVEL, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
				logger.Debug("AdminFeeMap = " + adminFeesMap);
				response.setAdminFeeMap(adminFeesMap);
			}		
		}
		
		/// <summary>
		/// Rounds to cents half away from zero. Converting to decimal first keeps at most 15
		/// significant digits, so 0.125 becomes 0.13 instead of banker's 0.12. A double that is
		/// NaN, infinite or beyond decimal range makes the cast throw OverflowException.
		/// </summary>
		public override double roundFee(double r)
		{
			int scale = 2;		
			decimal rounded = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
			r = (double)rounded;
			return r;
		}
		
		/// <summary>
		/// Rounds up to the next whole number, e.g. 260.5 gives 261 and 260.0 stays 260. The bus
		/// branches use it to count started hundreds of pounds.
		/// </summary>
		public double roundForCeiling(double r)
		{
			return System.Math.Ceiling(r);			
		}
		
		/// <summary>
		/// Non-bus vehicles get GF above 80000 and CF at or below it, so exactly 80000 gives CF.
		/// Buses get AF when asked for the registration rate and BF otherwise. The fee methods call
		/// it with maxGrossWt only inside their over-80000 branch, so non-bus lookups there always
		/// get GF.
		/// </summary>
		public string getFeeType(VehicleBase vehicle, int maxGrossWt, bool isRegestration)
		{
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{	
				if (maxGrossWt > 80000)
				{
					return FeeTypes.GF;
				}else
				{
					return FeeTypes.CF;
				}
			}
			else
			{
				if (isRegestration)
				{
					return FeeTypes.AF;
				}
				else
				{
					return FeeTypes.BF;
				}
			}
		}
		
		/// <summary>
		/// Collapses the vehicle type to two rate classes: BS stays BS, and every other value
		/// becomes AA.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle)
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
                /// Credit on delete is allowed when the configured base jurisdiction matches
                /// CONNECTICUT, or when stored foreign-jurisdiction credit is switched on in
                /// Settings.
                /// </summary>
                public override bool isCreditAllowedOnDelete()
                {
                        if( StringUtils.equalsIgnoreCase( Settings.BaseJur, Jurisdictions.CONNECTICUT ) ||
                            Settings.AllowForeignJurStoredCredit ) {
                                return true;
                        } else {
                                return false;
                        }
                }
                /// <summary>
                /// Fleet-to-fleet transfers are always permitted for this calculator.
                /// </summary>
                public override bool isFleetToFleetTransferAllowed()
                {
                        return true;
                }
                /// <summary>
                /// The base jurisdiction always grants credit when a fleet is transferred.
                /// </summary>
                public override bool isBaseJurisAllowsCreditOnFleetTransfer()
                {
                        return true;
                }
                
                /// <summary>
                /// Writes new-vehicle fee parts to the response and ends with NEW_FEE_BEFORE_ROUND.
                /// Nothing here rounds that total, so any final rounding happens after this method
                /// returns.
                /// </summary>
                public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			string devugKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + devugKey);
			logger.Debug("Query = " + query + devugKey);
			logger.Debug("FleetBase = " + fleet + devugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + devugKey);
			logger.Debug("WeightGroup = " + weightGroup + devugKey);
			logger.Debug("VehicleBase = " + vehicle + devugKey);
			// The maximum gross weight comes from the vehicle's weight group number for this
			// jurisdiction. It picks the overweight branch and is passed to every rate lookup,
			// including the bus lookups.
			int maxGrossWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWt.ToString());
			logger.Debug("MaximumGrossWeight = " + maxGrossWt.ToString() + devugKey);
			double mileagePercent = jurisdiction.getPercentTravelNew();
			// The raw percentage is shown on the response. The formulas below use the value after
			// roundPercentageTravel.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercent.ToString()==null ? "":mileagePercent.ToString());
			mileagePercent = roundPercentageTravel(mileagePercent);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercent.ToString());
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFeeRate = 0;
				double overWeightFeeRate = 0;
				double overWeightFee = 0;
				// The stored key is the same arguments as the getFeeRate call that follows, joined
				// as text, with the trailing flag rendered as "True". Keep the two in step when
				// changing either one.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "CF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true);			
				// The base weight rate always uses the literal "CF" fee type, even for weights
				// above 80000. The heavier rate type only applies to the surcharge.
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "CF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,vehicle.getFeeComputationDate(),maxGrossWt,vehicle.getMonths(),true);				
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
				logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + devugKey);
				if (maxGrossWt > 80000)
				{
					int noOfLbsOver80k = maxGrossWt - 80000;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, maxGrossWt, false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true);
					overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, maxGrossWt, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,vehicle.getFeeComputationDate(),maxGrossWt,vehicle.getMonths(),true);
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightFeeRate.ToString());
					logger.Debug("overWeightFeeRate = " + overWeightFeeRate.ToString() + devugKey);
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWt.ToString() + "-" + 80000.ToString() + ")/" + 100.ToString() );
					// The surcharge factor is in hundreds of pounds over 80000. The int difference
					// is divided as a double so it is not truncated: 80050 gives 50/100 = 0.5 and
					// 80001 gives 0.01, then roundFee keeps two decimals.
					double overWeightFeeFactor = (maxGrossWt - 80000) / (double) 100;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFeeFactor.ToString());
					logger.Debug("overWeightFeeFactorBeforeRound = " + maxGrossWt.ToString() + "-" + 80000.ToString() + "/" + 100.ToString());
					overWeightFeeFactor = roundFee(overWeightFeeFactor);
					logger.Debug("overWeightFeeFactorAfterRound = " + overWeightFeeFactor.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_FORMULA, overWeightFeeRate.ToString() + "*" + overWeightFeeFactor.ToString());
					// The surcharge itself is not rounded; for example, a rate of 2 times a factor
					// of 0.5 gives 1.
					overWeightFee = overWeightFeeRate * overWeightFeeFactor;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overWeightFee.ToString());
					logger.Debug("overWeightFee = " + overWeightFee.ToString());
				}
				
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "+"
						+ overWeightFee.ToString() + " )*(" + mileagePercent.ToString() + "/" + 100.ToString() + ")");
				// Unlike the bus branch, no months proration is applied here; months only enter
				// the rate lookup. For example, a weight rate of 100, a surcharge of 1 and a 50
				// percent travel share give (100 + 1) * 50 / 100 = 50.5.
				double newFees =  (weightFeeRate + overWeightFee) * mileagePercent / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() == null ? "" : newFees.ToString());
				logger.Debug("newFees = " + newFees.ToString() + devugKey);
				logger.Debug("VehicleFeeResponse = " + response + devugKey);
				logger.Debug("EXIT" + devugKey);
			}
			else
			{
				//in case of buses
				double grossWt = vehicle.getSeats() * 150 + vehicle.getUnladenWeight();
				// Gross weight counts 150 per seat plus the unladen weight, and is rated in
				// started hundreds of pounds. For example, 40 seats and 20050 unladen give 26050,
				// which is 260.5 and rounds up to 261.
				double noOf100Lbs = grossWt / (double) 100;
				logger.Debug("noOf100Lbs before round " + noOf100Lbs.ToString());
				noOf100Lbs = roundForCeiling(noOf100Lbs);
				logger.Debug("noOf100Lbs after round " + noOf100Lbs.ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicle.getUnladenWeight().ToString()==null ? "" : vehicle.getUnladenWeight().ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT_FORMULA, "((" + vehicle.getSeats().ToString() + "*" + 150.ToString() + ")+" + vehicle.getUnladenWeight().ToString() + ")/" + 100.ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, noOf100Lbs);
				// With a weight of 0 and registration false, getFeeType returns BF for a bus,
				// giving the per-hundred-pounds seat rate.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0, false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true);				
				double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,vehicle.getFeeComputationDate(),maxGrossWt,vehicle.getMonths(),true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, rateFee.ToString()==null ? "" : rateFee.ToString());
				logger.Debug("rateFee = " + rateFee.ToString() + devugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, noOf100Lbs.ToString() + "*" + rateFee.ToString());
				double weightFee = noOf100Lbs * rateFee;
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
				logger.Debug("weightFee = " + weightFee.ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0, true) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A +"0" + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true);
				// Passing true selects AF, the flat bus registration rate that is added to the
				// weight fee.
				double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,vehicle.getFeeComputationDate(),maxGrossWt,vehicle.getMonths(),true);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
				logger.Debug("registrationFee = " + registrationFee.ToString() + devugKey);
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee.ToString() + "+"
						+ registrationFee.ToString() + " )*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + "*(" + mileagePercent.ToString() + "/" + 100.ToString() + ")");
				// Bus fees are prorated by months of twelve. For example, a weight fee of 261, a
				// registration fee of 39, 6 months and 100 percent give 300 * 6 / 12 * 100 / 100 =
				// 150.
				double newFees = (weightFee + registrationFee) * vehicle.getMonths() / 12 * mileagePercent / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees.ToString() + devugKey);
				logger.Debug("VehicleFeeResponse = " + response + devugKey);
				logger.Debug("EXIT" + devugKey);
			}
		}		
		
		/// <summary>
		/// Same arithmetic as getNewFees, but it uses the old travel percentage, the OLD_VEHICLE
		/// keys for parts and the CREDIT_FEE keys for totals. It ends with the unrounded credit
		/// amount in CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string devugKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + devugKey);
			logger.Debug("Query = " + query + devugKey);
			logger.Debug("FleetBase = " + fleet + devugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + devugKey);
			logger.Debug("WeightGroup = " + weightGroup + devugKey);
			logger.Debug("VehicleBase = " + vehicle + devugKey);
			int maxGrossWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWt.ToString());
			logger.Debug("MaximumGrossWeight = " + maxGrossWt.ToString() + devugKey);
			// The credit side reads getPercentTravelOld rather than the new percentage, so the old
			// and new fees can use different travel shares.
			double mileagePercent = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercent.ToString()==null ? "" : mileagePercent.ToString());
			mileagePercent = roundPercentageTravel(mileagePercent);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercent.ToString());
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				//in case of non Bus i.e. Convention calc or change owner
				double weightFeeRate = 0;
				double overWeightFeeRate = 0;
				double overWeightFee = 0;
				// set the map key for query
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "CF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true);
				// As on the new side, the base rate lookup always uses "CF".
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "CF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWt, vehicle.getMonths(),true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
				logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + devugKey);

				if (maxGrossWt > 80000)
				{
					int noOfLbsOver80k = maxGrossWt - 80000;
					// set the map key for query
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, maxGrossWt, false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true);
					overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, maxGrossWt, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,vehicle.getFeeComputationDate(),maxGrossWt,vehicle.getMonths(),true);
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightFeeRate.ToString());
					logger.Debug("overWeightFeeRate = " + overWeightFeeRate.ToString() + devugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWt.ToString() + "-" + 80000.ToString() + ")/" + 100.ToString());
					// The factor is the same hundreds-over-80000 value as in getNewFees, also
					// rounded to two decimals before it is multiplied by the rate.
					double overWeightFeeFactor = (maxGrossWt - 80000) / (double) 100;
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFeeFactor.ToString());
					logger.Debug("overWeightFeeFactorBeforeRound = " + maxGrossWt.ToString() + "-" + 80000.ToString() + "/" + 100.ToString());
					overWeightFeeFactor = roundFee(overWeightFeeFactor);
					logger.Debug("overWeightFeeFactorAfterRound = " + overWeightFeeFactor.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_FORMULA, overWeightFeeRate.ToString() + "*" + overWeightFeeFactor.ToString());
					overWeightFee = overWeightFeeRate * overWeightFeeFactor;
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overWeightFee.ToString());
					logger.Debug("overWeightFee = " + overWeightFee.ToString());
				}
				
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,"("+weightFeeRate.ToString()+"+"
						+overWeightFee.ToString()+" )*("+mileagePercent.ToString()+"/"+100.ToString()+")");
				// There is no months proration for non-bus credit, which matches the new-fee
				// formula.
				double oldFees = (weightFeeRate+overWeightFee)*mileagePercent/100;
                                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString()==null ? "" : oldFees.ToString());
				logger.Debug("oldFees = " + oldFees.ToString() + devugKey);
				logger.Debug("VehicleFeeResponse = " + response + devugKey);
				logger.Debug("EXIT" + devugKey);
			}
			else
			{
				//in case of buses
				double grossWt = vehicle.getSeats() * 150 + vehicle.getUnladenWeight();
				// The bus credit is rated on started hundreds of gross pounds, rounded up exactly
				// as on the new side.
				double noOf100Lbs = grossWt / (double) 100;
				noOf100Lbs = roundForCeiling(noOf100Lbs);
				logger.Debug("grossWeight " + noOf100Lbs.ToString());
                                response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicle.getUnladenWeight().ToString()==null ? "" : vehicle.getUnladenWeight().ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT_FORMULA, "((" + vehicle.getSeats().ToString() + "*" + 150.ToString() + ")+" + vehicle.getUnladenWeight().ToString() + ")/" + 100.ToString() );
				response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, noOf100Lbs);
				
				//rate the Seats tax
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0, false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true);
				double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,vehicle.getFeeComputationDate(),maxGrossWt,vehicle.getMonths(),true);
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, rateFee.ToString()==null ? "" : rateFee.ToString());
				logger.Debug("rateFee = " + rateFee.ToString() + devugKey);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, noOf100Lbs + "*" + rateFee.ToString());
				double weightFee = noOf100Lbs * rateFee;
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
				logger.Debug("weightFee = " + weightFee.ToString());
				
				//rate the Registration tax
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0, true) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true);
				double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,vehicle.getFeeComputationDate(),maxGrossWt,vehicle.getMonths(),true);
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
				logger.Debug("registrationFee = " + registrationFee.ToString() + devugKey);
				
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+"
						+ registrationFee.ToString() + " )*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + "*("+ mileagePercent.ToString() + "/" + 100.ToString() + ")");
				// Credit is prorated by the months figure on the vehicle passed in, so a different
				// months value gives a different credit even when the rates are the same.
				double oldFees = (weightFee + registrationFee) * vehicle.getMonths() / 12 * mileagePercent / 100;
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
				logger.Debug("oldFees = " + oldFees.ToString() + devugKey);
				logger.Debug("VehicleFeeResponse = " + response + devugKey);
				logger.Debug("EXIT" + devugKey);
			}
		}	

	}
}
