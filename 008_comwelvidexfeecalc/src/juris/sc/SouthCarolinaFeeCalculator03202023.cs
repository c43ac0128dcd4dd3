/*
 * Computes South Carolina admin fees, new-vehicle fees and credit fees for a fleet supplement,
 * overriding four methods inherited through SouthCarolinaFeeCalculator09132022.
 * calculateBaseJurisFee turns the supplement and service types into a list of admin fee type
 * names, with setLateVehRegFee adding a lateness band, and then fetches their amounts for the bill
 * receipt month. getNewFees and getCreditFees each build a fee as a weight fee plus an optional
 * road fee. They write every rate, lookup key and formula into the response under HandCalcKeys so
 * the arithmetic can be shown. Both use getDepreciationAllowance for the road fee value, and
 * getNewFees uses getMonths for the weight fee term. getCreditFees reads the new road fee back
 * from the response, so getNewFees must have run on the same response for that cap to see a real
 * value.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.sc
{
	/// <summary>
	/// This class declares no instance fields; every result goes into the VehicleFeeResponse passed
	/// in. The table lookups and rounding (getFeeRate, roundFee, roundPercentageTravel,
	/// getAdminFees, debugKey) come from the base class chain.
	/// </summary>
	public class SouthCarolinaFeeCalculator03202023 : SouthCarolinaFeeCalculator09132022
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator03202023));

		/// <summary>
		/// Builds the list of admin fee types that apply to a South Carolina base-jurisdiction
		/// supplement and stores their looked-up amounts on the response.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			// Nothing happens unless the request is flagged as base jurisdiction and its base
			// jurisdiction is South Carolina, compared case-insensitively; otherwise the response
			// is left unchanged apart from logging.
			if (request.isBaseJurisdiction() && StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
			{
				string supplementType = request.getSupplementType();
				string serviceType = request.getVehicleFee().getServiceType();
				logger.Debug("supplementType = " + supplementType);
				logger.Debug("serviceType = " + serviceType);
				VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
				// Names are collected in the order they are found, and one request can yield
				// several, for example a late registration band plus PlateTransfer for
				// ADD_WITH_TRANSFER.
				List<string> _AdminFeeTypes = new List<string>();
				FleetBase newFleet = request.getFleetFee().getNewFleet();
				// The fleet type decides which of the two blocks below runs. isIntraState is not
				// changed between them, so exactly one executes. Only the interstate block can add
				// OutOfServiceVehicleReinstatement, and only the intrastate block can add
				// DoubleStickerFee; the other rules match.
				bool isIntraState = StringUtils.equalsIgnoreCase(newFleet.CMVFleetType, FleeType.IntraState);
				if (!isIntraState)
				{
					// The outer test takes the DUPLICATE_CAB_CARD and NAME_CHANGE cases from
					// supplementType but the AME case from serviceType; the inner test then
					// requires serviceType itself to be one of the three. An ADM flag of "Y"
					// suppresses the fee, and string != compares values, so a null flag still adds
					// ReplaceCabcard.
					if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supplementType) || SupplementServiceTypes.NAME_CHANGE.Equals(supplementType) || SupplementServiceTypes.AME.Equals(serviceType))
					{
						if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(serviceType) || SupplementServiceTypes.NAME_CHANGE.Equals(serviceType) || SupplementServiceTypes.AME.Equals(serviceType))
						{
							if (newVehicle.getAdmFlag() != "Y")
							{
								_AdminFeeTypes.Add(AdminFeeTypesInFees.ReplaceCabcard);
							}
						}
					}
					else if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType))
					{
						// Both types must be DUPLICATE_PLATE, and an ADM flag of "Y" again waives
						// the fee.
						if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(serviceType))
						{
							if (newVehicle.getAdmFlag() != "Y")
							{
								_AdminFeeTypes.Add(AdminFeeTypesInFees.ReplacePlate);
							}
						}
					}
					else if (SupplementServiceTypes.VEHICLE_REINSTATEMENT.Equals(supplementType) && SupplementServiceTypes.VEHICLE_REINSTATEMENT.Equals(serviceType))
					{
						_AdminFeeTypes.Add(AdminFeeTypesInFees.OutOfServiceVehicleReinstatement);
					}
					// The late registration clock starts at the out-of-state date when one is set
					// (anything other than DateTime.MinValue), otherwise at the purchase date, and
					// ends at the new fleet's effective date. Example: no out-of-state date, a
					// purchase on 1 March and an effective date of 20 April give 50 days and the
					// 45 to 60 band.
					if (SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) || SupplementServiceTypes.NFL.Equals(supplementType) || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
					{
						_ = newVehicle.getOutOfStateDate();
						DateTime lateFeeStartDate = ((newVehicle.getOutOfStateDate() != DateTime.MinValue) ? newVehicle.getOutOfStateDate() : newVehicle.getPurchaseDate());
						setLateVehRegFee(_AdminFeeTypes, lateFeeStartDate, request.getFleetFee().getNewFleet().getEffectiveDate());
					}
					// This check is independent of the late fee, so an ADD_WITH_TRANSFER can carry
					// both a late band and PlateTransfer.
					if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
					{
						_AdminFeeTypes.Add(AdminFeeTypesInFees.PlateTransfer);
					}
				}
				if (isIntraState)
				{
					if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supplementType) || SupplementServiceTypes.NAME_CHANGE.Equals(supplementType) || SupplementServiceTypes.AME.Equals(serviceType))
					{
						if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(serviceType) || SupplementServiceTypes.NAME_CHANGE.Equals(serviceType) || SupplementServiceTypes.AME.Equals(serviceType))
						{
							if (newVehicle.getAdmFlag() != "Y")
							{
								_AdminFeeTypes.Add(AdminFeeTypesInFees.ReplaceCabcard);
							}
						}
					}
					else if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType))
					{
						// Same rule as the interstate block, with the ADM flag test folded into
						// one condition.
						if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(serviceType) && newVehicle.getAdmFlag() != "Y")
						{
							_AdminFeeTypes.Add(AdminFeeTypesInFees.ReplacePlate);
						}
					}
					else if (SupplementServiceTypes.DUPLICATE_STICKER.Equals(supplementType) && SupplementServiceTypes.DUPLICATE_STICKER.Equals(serviceType) && newVehicle.getAdmFlag() != "Y")
					{
						_AdminFeeTypes.Add(AdminFeeTypesInFees.DoubleStickerFee);
					}
					// The late registration rule here is identical to the interstate block's.
					if (SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) || SupplementServiceTypes.NFL.Equals(supplementType) || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
					{
						_ = newVehicle.getOutOfStateDate();
						DateTime lateFeeStartDate = ((newVehicle.getOutOfStateDate() != DateTime.MinValue) ? newVehicle.getOutOfStateDate() : newVehicle.getPurchaseDate());
						setLateVehRegFee(_AdminFeeTypes, lateFeeStartDate, request.getFleetFee().getNewFleet().getEffectiveDate());
					}
					if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
					{
						_AdminFeeTypes.Add(AdminFeeTypesInFees.PlateTransfer);
					}
				}
				// An empty list means no admin fee applies, and the response's admin fee map is
				// then not set at all.
				if (_AdminFeeTypes != null && !_AdminFeeTypes.Equals("") && _AdminFeeTypes.Count != 0)
				{
					// Amounts are looked up for South Carolina by the year and month of the bill
					// receipt date, as formatted by DateTimeUtil.getDateAsYYYYMM.
					Dictionary<string, decimal> adminFees = getAdminFees(_AdminFeeTypes, Jurisdictions.SOUTH_CAROLINA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
					logger.Debug("AdminFeeMap = " + adminFees?.ToString());
					response.setAdminFeeMap(adminFees);
				}
			}
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Computes the fee for the new vehicle as weightFee + roadFee and stores the sum as text
		/// under NEW_FEE_BEFORE_ROUND; the sum is not rounded here. Each branch also records its
		/// lookup key, rate and formula text for the hand calculation.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugText);
			logger.Debug("Query = " + query?.ToString() + debugText);
			logger.Debug("FleetBase = " + fleet?.ToString() + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugText);
			logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugText);
			logger.Debug("VehicleBase = " + vehicle?.ToString() + debugText);
			// The raw percentage is recorded before roundPercentageTravel adjusts it, and
			// intrastate fleets later override it with 100.
			double percentTravelNew = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravelNew.ToString() ?? ""));
			double vehiclePrice;
			// vehiclePrice is the factory price unless South Carolina is the base jurisdiction,
			// where the purchase price is used. It enters the road fee only through the final
			// fallback value branch.
			if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
			{
				vehiclePrice = vehicle.getFactoryPrice();
				response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, (vehiclePrice.ToString() ?? ""));
			}
			else
			{
				vehiclePrice = vehicle.getPurchasePrice();
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, (vehiclePrice.ToString() ?? ""));
			}
			percentTravelNew = roundPercentageTravel(percentTravelNew);
			logger.Debug("After rounding Mileage Percentage = " + percentTravelNew.ToString());
			double newFees = 0.0;
			double weightFee = 0.0;
			double roadUseTimeFactor = 0.0;
			double roadFee = 0.0;
			// The weight-group weight for this jurisdiction is the default for both the weight fee
			// lookup and the 26000 road fee threshold.
			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			string supplementType = query.getSupplementType();
			string feeCalcBusinessService = query.getFeeCalcBusinessService();
			bool isSpecialMobile = vehicle.IsSpecialMobile;
			bool isRoadFeeApplicable = false;
			// Here intrastate also requires the base jurisdiction to equal South Carolina exactly
			// (case-sensitive Equals), while getCreditFees checks only the fleet type.
			bool isIntraState = query.getBaseJurisdiction().Equals(Jurisdictions.SOUTH_CAROLINA) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);
			// An intrastate vehicle pays on full travel and on its own gross weight instead of the
			// weight-group weight.
			if (isIntraState)
			{
				percentTravelNew = 100.0;
				weight = vehicle.getGrossWeight();
			}
			// Years in service are only recorded for display; no fee below depends on them.
			int year = vehicle.getFeeComputationDateAsDate().Year;
			int yearsInService = year - vehicle.getModelYear();
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService);
			// The road fee is considered only for ADD_VEHICLE, NEW_REGISTRANT, ADD_WITH_TRANSFER
			// or NFL supplements. It is also considered for a RENEWAL whose business service is
			// RENEWAL, ADD_VEHICLE or AMEND_VEHICLE, for an ERROR_CORRECTION of ADD_VEHICLE or
			// PLATE_TRANSFER, and for a COMBINED supplement whose business service is ADD_VEHICLE
			// or PLATE_TRANSFER.
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL) || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(feeCalcBusinessService, SupplementServiceTypes.RENEWAL, ServiceTypes.ADD_VEHICLE, ServiceTypes.AMEND_VEHICLE)) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(feeCalcBusinessService, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER)) || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(feeCalcBusinessService, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER)))
			{
				isRoadFeeApplicable = true;
			}
			double depreciation;
			// Intrastate vehicles use fee type IF. Vehicle types BS and BU are rated on a computed
			// gross weight, and all others on the weight already chosen.
			if (isIntraState)
			{
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && !VehicleTypes.BU.Equals(vehicle.getVehicleType()))
				{
					response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, (weight.ToString() ?? ""));
					logger.Debug("MaximumRegisteredWeight = " + weight.ToString() + debugText);
					// The key text concatenates the same arguments passed to getFeeRate in the
					// same order, so the recorded key shows exactly what was looked up. getMonths
					// supplies 6 for a second-half South Carolina registration.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + getMonths(vehicle, query).ToString() + true.ToString()));
					double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, getMonths(vehicle, query), true);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
					logger.Debug("weightFeeRate = " + feeRate.ToString() + debugText);
					response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, ("roundFee(" + feeRate.ToString() + "*" + percentTravelNew.ToString() + "/" + 100.ToString() + ")"));
					// Example: a rate of 400 at 60 percent travel gives roundFee(240). For
					// intrastate the percentage is always 100, so the fee is just roundFee(rate).
					weightFee = roundFee(feeRate * (percentTravelNew / 100.0));
					response.set(HandCalcKeys.NEW_WGT_FEE, (weightFee.ToString() ?? ""));
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() ?? ""));
					// The second-half marker is recorded only for a South Carolina base whose
					// vehicle flag is "Y"; it repeats the weight fee already rated for 6 months by
					// getMonths.
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
					{
						response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, (weightFee.ToString() ?? ""));
					}
					logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugText);
				}
				else
				{
					int unladenWeight = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, (unladenWeight.ToString() ?? ""));
					logger.Debug("unladenWeight = " + unladenWeight.ToString());
					int seats = vehicle.getSeats();
					logger.Debug("noOfSeat = " + seats.ToString());
					// Gross weight is the unladen weight plus 150 per seat; for example, 20000
					// unladen with 40 seats gives 26000. weight is overwritten so the road fee
					// threshold below sees this gross weight.
					int grossWeight = unladenWeight + seats * 150;
					weight = grossWeight;
					response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, (unladenWeight.ToString() + "+ (" + seats.ToString() + "*" + 150.ToString() + ")"));
					logger.Debug("grossWeight = " + grossWeight.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + grossWeight.ToString() + getMonths(vehicle, query).ToString() + true.ToString()));
					double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, getMonths(vehicle, query), true);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate2.ToString() ?? ""));
					logger.Debug("weightFeeRate = " + feeRate2.ToString() + debugText);
					response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, ("roundFee(" + feeRate2.ToString() + "*" + percentTravelNew.ToString() + "/" + 100.ToString() + ")"));
					weightFee = roundFee(feeRate2 * (percentTravelNew / 100.0));
					response.set(HandCalcKeys.NEW_WGT_FEE, (weightFee.ToString() ?? ""));
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() ?? ""));
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
					{
						response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, (weightFee.ToString() ?? ""));
					}
					logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugText);
				}
			}
			// Interstate vehicles use fee type CF at the chosen weight. Only type BS takes the
			// gross weight path here, rated under fee type GF with vehicle type BS, so a BU
			// vehicle is rated like any other.
			if (!isIntraState)
			{
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, (weight.ToString() ?? ""));
					logger.Debug("MaximumRegisteredWeight = " + weight.ToString() + debugText);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + getMonths(vehicle, query).ToString() + true.ToString()));
					double feeRate3 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, getMonths(vehicle, query), true);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate3.ToString() ?? ""));
					logger.Debug("weightFeeRate = " + feeRate3.ToString() + debugText);
					response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, ("roundFee(" + feeRate3.ToString() + "*" + percentTravelNew.ToString() + "/" + 100.ToString() + ")"));
					weightFee = roundFee(feeRate3 * (percentTravelNew / 100.0));
					response.set(HandCalcKeys.NEW_WGT_FEE, (weightFee.ToString() ?? ""));
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() ?? ""));
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
					{
						response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, (weightFee.ToString() ?? ""));
					}
					logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugText);
				}
				else
				{
					int unladenWeight2 = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, (unladenWeight2.ToString() ?? ""));
					logger.Debug("unladenWeight = " + unladenWeight2.ToString());
					int seats2 = vehicle.getSeats();
					logger.Debug("noOfSeat = " + seats2.ToString());
					// Unlike the intrastate bus branch, weight is not reassigned here, so the
					// 26000 road fee threshold still tests the weight-group weight rather than
					// this gross weight.
					int grossWeight = unladenWeight2 + seats2 * 150;
					response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, (unladenWeight2.ToString() + "+ (" + seats2.ToString() + "*" + 150.ToString() + ")"));
					logger.Debug("grossWeight = " + grossWeight.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.BS + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + grossWeight.ToString() + getMonths(vehicle, query).ToString() + true.ToString()));
					double feeRate4 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, getMonths(vehicle, query), true);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate4.ToString() ?? ""));
					logger.Debug("weightFeeRate = " + feeRate4.ToString() + debugText);
					response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, ("roundFee(" + feeRate4.ToString() + "*" + percentTravelNew.ToString() + "/" + 100.ToString() + ")"));
					weightFee = roundFee(feeRate4 * (percentTravelNew / 100.0));
					response.set(HandCalcKeys.NEW_WGT_FEE, (weightFee.ToString() ?? ""));
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() ?? ""));
					logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugText);
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
					{
						response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, (weightFee.ToString() ?? ""));
					}
				}
			}
			// Depreciation is computed and recorded for every vehicle, even when no road fee
			// follows.
			depreciation = getDepreciationAllowance(vehicle);
			response.set(HandCalcKeys.NEW_VEHICLE_DEPRECIATION_PERCENT, depreciation);
			double depreciatedValue = 0.0;
			string depreciatedValueText = "";
			double millageRate = 0.0;
			// A road fee needs a weight over 26000, an applicable supplement from the earlier
			// test, and either a vehicle that is not special mobile or a jurisdiction other than
			// the base. A special mobile vehicle is therefore exempt only in its base
			// jurisdiction, and a vehicle of exactly 26000 pays none.
			if (weight > 26000 && isRoadFeeApplicable && (!isSpecialMobile || !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.MR + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + 12.ToString() + true.ToString()));
				// The mileage rate is looked up at weight 0 for 12 months and divided by 100. The
				// time factor is looked up for the vehicle's months capped at 12 and divided by
				// 1000, so a longer registration is rated as 12 months.
				millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
				millageRate /= 100.0;
				response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE, (millageRate.ToString() ?? ""));
				logger.Debug("millageRate = " + millageRate.ToString() + debugText);
				response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR_KEY, (jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + ((vehicle.getMonths() > 12) ? 12 : vehicle.getMonths()).ToString() + true.ToString()));
				roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, (vehicle.getMonths() > 12) ? 12 : vehicle.getMonths(), true);
				roadUseTimeFactor /= 1000.0;
				response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR, (roadUseTimeFactor.ToString() ?? ""));
				logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor.ToString() + debugText);
				// The value base is the appraised fair value when it is positive and has a date,
				// and the purchase price when neither a value nor a date exists. In every other
				// case, including any non-South Carolina base or a value without a date,
				// vehiclePrice is used. Only the first two cases record the PHX fair market value
				// and date.
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > 0m && vehicle.getAppraisedDate() != DateTime.MinValue)
				{
					depreciatedValue = (double)vehicle.getAppraisedFairValue() * depreciation;
					depreciatedValueText = vehicle.getAppraisedFairValue().ToString() + " * " + depreciation.ToString();
					response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
					response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
				}
				else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= 0m && vehicle.getAppraisedDate() == DateTime.MinValue)
				{
					depreciatedValue = vehicle.getPurchasePrice() * depreciation;
					depreciatedValueText = vehicle.getPurchasePrice().ToString() + " * " + depreciation.ToString();
					response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
					response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
				}
				else
				{
					depreciatedValue = vehiclePrice * depreciation;
					depreciatedValueText = vehiclePrice.ToString() + " * " + depreciation.ToString();
				}
				// Example: 100000 at 0.9 depreciation gives 90000. A looked-up mileage rate of 0.2
				// (0.002 after dividing by 100) and a time factor of 500 (0.5 after dividing by
				// 1000) then give 90, and at 60 percent travel the stored fee is roundFee(54).
				roadFee = depreciatedValue * millageRate * roadUseTimeFactor;
				// NEW_VEHICLE_ROAD_FEE_RATE holds the unrounded amount before percent travel.
				// NEW_VEHICLE_ROAD_FEE holds the rounded result, which getCreditFees later reads
				// as its cap.
				response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE, roadFee);
				response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_COMPUTE, ("roundFee(" + depreciatedValueText + " * " + percentTravelNew.ToString() + "/" + 100.0.ToString() + " * " + millageRate.ToString() + " * " + roadUseTimeFactor.ToString() + ")"));
				roadFee = roundFee(roadFee * (percentTravelNew / 100.0));
				response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee);
			}
			// roadFee stays 0 when the road fee test failed, so the total is then just the weight
			// fee.
			newFees = weightFee + roadFee;
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, (weightFee.ToString() + " + " + roadFee.ToString()));
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
		}

		/// <summary>
		/// Computes the credit for the old vehicle in the same shape as getNewFees, with three
		/// differences. The months for the weight fee can be recomputed for deletions and
		/// intrastate fleet transfers, months of zero or less leave the weight fee at 0, and the
		/// credit road fee can be capped by the new one. The sum goes to CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// This runs when the response already holds SC_BUS_GVW_CALC_EFFECTED as "Yes" for a BS
			// vehicle on an AMEND_VEHICLE, whether direct or COMBINED with an AMEND_VEHICLE
			// service type. The new and old weight-group weights are then compared, and
			// SC_BUS_OLD_UNLADEN_CALC_CREDIT is set to "Yes" when they differ. This method does
			// not read that flag itself.
			if (response.get(HandCalcKeys.SC_BUS_GVW_CALC_EFFECTED) == "Yes" && vehicle.getVehicleType() == "BS" && (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))))
			{
				int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (newWeight != oldWeight)
				{
					response.set(HandCalcKeys.SC_BUS_OLD_UNLADEN_CALC_CREDIT, "Yes");
				}
			}
			string supplementType = query.getSupplementType();
			string feeCalcBusinessService = query.getFeeCalcBusinessService();
			bool isSpecialMobile = vehicle.IsSpecialMobile;
			bool isRoadFeeApplicable = false;
			// The test mirrors getNewFees, but the RENEWAL and ERROR_CORRECTION cases use
			// SupplementServiceTypes constants, with ADD_WITH_TRANSFER in place of PLATE_TRANSFER
			// for error corrections.
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL) || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(feeCalcBusinessService, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(feeCalcBusinessService, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER)) || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(feeCalcBusinessService, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER)))
			{
				isRoadFeeApplicable = true;
			}
			string debugText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugText);
			logger.Debug("Query = " + query?.ToString() + debugText);
			logger.Debug("FleetBase = " + fleet?.ToString() + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugText);
			logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugText);
			logger.Debug("VehicleBase = " + vehicle?.ToString() + debugText);
			double percentTravelOld = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravelOld.ToString() ?? ""));
			// These prices are only recorded. The price used for the credit road fee is chosen
			// later, and its fallback is always the factory price.
			if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
			{
				response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, (vehicle.getFactoryPrice().ToString() ?? ""));
			}
			else
			{
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, (vehicle.getPurchasePrice().ToString() ?? ""));
			}
			percentTravelOld = roundPercentageTravel(percentTravelOld);
			logger.Debug("After rounding Mileage Percentage = " + percentTravelOld.ToString());
			double millageRate = 0.0;
			double weightFee = 0.0;
			double roadUseTimeFactor = 0.0;
			int months = 0;
			// months defaults to the vehicle's own months; only the deletion and fleet transfer
			// rules below replace it.
			months = vehicle.getMonths();
			int weight = 0;
			weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			// Here intrastate depends only on the fleet type, not on the base jurisdiction.
			bool isIntraState = StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);
			if (isIntraState)
			{
				percentTravelOld = 100.0;
				weight = vehicle.getGrossWeight();
			}
			int year = vehicle.getFeeComputationDateAsDate().Year;
			int modelYear = vehicle.getModelYear();
			int yearsInService = year - modelYear;
			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService);
			DateTime date;
			double appraisedFairValue;
			string depreciatedValueText;
			double roadFee = 0.0;
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
			{
				// For a deletion ("DEV", or "CMB" with a DELETE_VEHICLE business service) the
				// credit months run from the deletion month to an end month, counted as (endYear −
				// deletionYear) × 12 + endMonth − deletionMonth. The deletion month itself is
				// therefore not credited.
				if (query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE)))
				{
					// The fleet expiry date is the last day of the expiry month: the first of that
					// month, plus one month, minus one day. The half-year date is the last day
					// of the sixth month before it.
					date = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
					date = date.AddMonths(1);
					DateTime fleetExpiryDate = date.AddDays(-1.0);
					DateTime halfYearDate = date.AddMonths(-6).AddDays(-1.0);
					// Payment type "H" with a deletion on or before the half-year date credits
					// only up to that date; a null or other payment type, or a later deletion,
					// credits to the fleet expiry date. Example: an expiry month of December 2024
					// gives 31 December 2024 and 30 June 2024, so a deletion on 15 March 2024
					// credits 3 months under "H" and 9 otherwise.
					if ((query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))) && vehicle.getPaymentType() != null)
					{
						if (vehicle.getPaymentType().Equals("H") && DateTime.Compare(vehicle.getDeletionDate(), halfYearDate) <= 0)
						{
							int endYear = halfYearDate.Year;
							date = vehicle.getDeletionDate();
							int yearMonths = (endYear - date.Year) * 12;
							int endMonth = halfYearDate.Month;
							date = vehicle.getDeletionDate();
							months = yearMonths + (endMonth - date.Month);
						}
						else
						{
							int endYear = fleetExpiryDate.Year;
							date = vehicle.getDeletionDate();
							int yearMonths = (endYear - date.Year) * 12;
							int endMonth = fleetExpiryDate.Month;
							date = vehicle.getDeletionDate();
							months = yearMonths + (endMonth - date.Month);
						}
					}
					else
					{
						// This is the same expiry-date count as the inner else branch.
						int endYear = fleetExpiryDate.Year;
						date = vehicle.getDeletionDate();
						int yearMonths = (endYear - date.Year) * 12;
						int endMonth = fleetExpiryDate.Month;
						date = vehicle.getDeletionDate();
						months = yearMonths + (endMonth - date.Month);
					}
				}
				// For an intrastate fleet transfer the months run from the computation month
				// through the old fleet's expiry month inclusive, hence the +1. Example: a
				// computation in March 2024 with an old expiry of December 2024 gives 12 + 0 + 1 −
				// 3 = 10.
				if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.FLEET_TRANSFER) & isIntraState)
				{
					date = vehicle.getFeeComputationDateAsDate();
					int computationMonth = date.Month;
					date = vehicle.getFeeComputationDateAsDate();
					int computationYear = date.Year;
					int fleetNumber = query.getOldFleetBase().getFleetNumber();
					int fleetExpiryYear = query.getOldFleetBase().getFleetExpiryYear();
					int fleetExpiryMonth = query.getOldFleetBase().getFleetExpiryMonth();
					months = fleetExpiryMonth + (fleetExpiryYear - computationYear) * 12 + 1 - computationMonth;
				}
			}
			// An intrastate credit gets no weight fee when the business service is DELETE_VEHICLE.
			// The interstate block below does not run either, so weightFee stays 0.
			if (isIntraState && !StringUtils.equalsIgnoreCaseOr(feeCalcBusinessService, ServiceTypes.DELETE_VEHICLE))
			{
				// Months of zero or less, for example a deletion in the expiry month itself, skip
				// the rate lookup and leave weightFee at 0.
				if (months > 0)
				{
					if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && !VehicleTypes.BU.Equals(vehicle.getVehicleType()))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, (weight.ToString() ?? ""));
						logger.Debug("MaximumRegisteredWeight = " + weight.ToString() + debugText);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + months.ToString() + true.ToString()));
						double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, months, true);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
						logger.Debug("weightFee = " + feeRate.ToString() + debugText);
						response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, ("roundFee(" + feeRate.ToString() + "*" + percentTravelOld.ToString() + "/" + 100.ToString() + ")"));
						weightFee = roundFee(feeRate * (percentTravelOld / 100.0));
					}
					else
					{
						int unladenWeight = vehicle.getUnladenWeight();
						response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, (unladenWeight.ToString() ?? ""));
						logger.Debug("unladenWeight = " + unladenWeight.ToString());
						int seats = vehicle.getSeats();
						logger.Debug("noOfSeat = " + seats.ToString());
						int grossWeight = unladenWeight + seats * 150;
						// As in getNewFees, weight takes the computed gross weight here, so the
						// road fee threshold uses it.
						weight = grossWeight;
						response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, (unladenWeight.ToString() + "+ (" + seats.ToString() + "*" + 150.ToString() + ")"));
						logger.Debug("grossWeight = " + grossWeight.ToString());
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + grossWeight.ToString() + months.ToString() + true.ToString()));
						double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, months, true);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRate2.ToString() ?? ""));
						logger.Debug("weightFee = " + feeRate2.ToString() + debugText);
						response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, ("roundFee(" + feeRate2.ToString() + "*" + percentTravelOld.ToString() + "/" + 100.ToString() + ")"));
						weightFee = roundFee(feeRate2 * (percentTravelOld / 100.0));
					}
					response.set(HandCalcKeys.OLD_WGT_FEE, (weightFee.ToString() ?? ""));
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() ?? ""));
					logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugText);
				}
				// CREDIT_FEE_RATE is written only for intrastate credits, and it holds 0 when
				// months were not positive.
				response.set(HandCalcKeys.CREDIT_FEE_RATE, (weightFee.ToString() ?? ""));
				logger.Debug("Credit Fee Rate = " + weightFee.ToString() + debugText);
			}
			// Interstate credits have no DELETE_VEHICLE exclusion, so a deleted interstate vehicle
			// is credited for its remaining months.
			if (!isIntraState)
			{
				if (months > 0)
				{
					if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, (weight.ToString() ?? ""));
						logger.Debug("MaximumRegisteredWeight = " + weight.ToString() + debugText);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + months.ToString() + true.ToString()));
						double feeRate3 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, months, true);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRate3.ToString() ?? ""));
						logger.Debug("weightFee = " + feeRate3.ToString() + debugText);
						response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, ("roundFee(" + feeRate3.ToString() + "*" + percentTravelOld.ToString() + "/" + 100.ToString() + ")"));
						weightFee = roundFee(feeRate3 * (percentTravelOld / 100.0));
					}
					else
					{
						int unladenWeight2 = vehicle.getUnladenWeight();
						response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, (unladenWeight2.ToString() ?? ""));
						logger.Debug("unladenWeight = " + unladenWeight2.ToString());
						int seats2 = vehicle.getSeats();
						logger.Debug("noOfSeat = " + seats2.ToString());
						// weight keeps the weight-group value here, as in the interstate bus
						// branch of getNewFees.
						int grossWeight = unladenWeight2 + seats2 * 150;
						response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, (unladenWeight2.ToString() + "+ (" + seats2.ToString() + "*" + 150.ToString() + ")"));
						logger.Debug("grossWeight = " + grossWeight.ToString());
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.BS + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + grossWeight.ToString() + months.ToString() + true.ToString()));
						double feeRate4 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, months, true);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRate4.ToString() ?? ""));
						logger.Debug("weightFee = " + feeRate4.ToString() + debugText);
						response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, ("roundFee(" + feeRate4.ToString() + "*" + percentTravelOld.ToString() + "/" + 100.ToString() + ")"));
						weightFee = roundFee(feeRate4 * (percentTravelOld / 100.0));
					}
					response.set(HandCalcKeys.OLD_WGT_FEE, (weightFee.ToString() ?? ""));
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() ?? ""));
					logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugText);
				}
			}
			// Uses the same age table as the new fee, driven by the dates on the vehicle passed
			// in.
			double depreciation = getDepreciationAllowance(vehicle);
			response.set(HandCalcKeys.OLD_VEHICLE_DEPRECIATION_PERCENT, depreciation);
			// As for the new fee, a special mobile vehicle gets no road fee credit only in its own
			// base jurisdiction.
			if (weight > 26000 && isRoadFeeApplicable && (!isSpecialMobile || !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())))
			{
				// The lookups and scaling match the new fee: mileage rate at weight 0 for 12
				// months divided by 100, and time factor divided by 1000. The 12-month cap applies
				// to vehicle.getMonths(), not to the recomputed months.
				response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.MR + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + 12.ToString() + true.ToString()));
				millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
				millageRate /= 100.0;
				response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE, (millageRate.ToString() ?? ""));
				logger.Debug("millageRate = " + millageRate.ToString() + debugText);
				response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR_KEY, (jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + ((vehicle.getMonths() > 12) ? 12 : vehicle.getMonths()).ToString() + true.ToString()));
				roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, (vehicle.getMonths() > 12) ? 12 : vehicle.getMonths(), true);
				roadUseTimeFactor /= 1000.0;
				response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR, (roadUseTimeFactor.ToString() ?? ""));
				logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor.ToString() + debugText);
				appraisedFairValue = 0.0;
				depreciatedValueText = "";
				// The value base is chosen as in getNewFees except for the final fallback.
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > 0m && vehicle.getAppraisedDate() != DateTime.MinValue)
				{
					appraisedFairValue = (double)vehicle.getAppraisedFairValue() * depreciation;
					depreciatedValueText = vehicle.getAppraisedFairValue().ToString() + " * " + depreciation.ToString();
					response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
					response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
				}
				else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= 0m && vehicle.getAppraisedDate() == DateTime.MinValue)
				{
					appraisedFairValue = vehicle.getPurchasePrice() * depreciation;
					depreciatedValueText = vehicle.getPurchasePrice().ToString() + " * " + depreciation.ToString();
					response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
					response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
				}
				else
				{
					// The fallback is the factory price whatever the base jurisdiction, whereas
					// getNewFees falls back to the purchase price for a South Carolina base.
					appraisedFairValue = vehicle.getFactoryPrice() * depreciation;
					depreciatedValueText = vehicle.getFactoryPrice().ToString() + " * " + depreciation.ToString();
				}
				roadFee = appraisedFairValue * millageRate * roadUseTimeFactor;
				response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE, roadFee);
				// The fee is rounded before the formula text is built, so
				// OLD_VEHICLE_ROAD_FEE_COMPUTE ends with "= " and the rounded value.
				roadFee = roundFee(roadFee * (percentTravelOld / 100.0));
				response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_COMPUTE, ("roundFee(" + depreciatedValueText + " * " + percentTravelOld.ToString() + "/" + 100.0.ToString() + " * " + millageRate.ToString() + " * " + roadUseTimeFactor.ToString() + ") = " + roadFee.ToString()));
				// For WEIGHT_CHANGE, AMEND_VEHICLE, ADD_WITH_TRANSFER, FLEET_TRANSFER, or COMBINED
				// with an AMEND_VEHICLE business service, the credit road fee may not exceed the
				// new road fee stored by getNewFees. Example: a credit of 54 against a new road
				// fee of 40 becomes 40. When the stored text is empty the new fee counts as 0, so
				// the credit road fee becomes 0.
				if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER) || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(feeCalcBusinessService, SupplementServiceTypes.AMEND_VEHICLE)))
				{
					double newRoadFee = 0.0;
					string newRoadFeeText = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
					if (!StringUtils.isEmpty(newRoadFeeText))
					{
						newRoadFee = Convert.ToDouble(newRoadFeeText);
					}
					if (newRoadFee < roadFee)
					{
						roadFee = newRoadFee;
					}
				}
				// This is written only inside the road fee branch; otherwise roadFee stays 0 and
				// OLD_VEHICLE_ROAD_FEE is not set.
				response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, roadFee);
			}
			// The credit total is the weight credit plus the road credit, unrounded.
			double oldFees = weightFee + roadFee;
			response.set(HandCalcKeys.OLD_FEE_COMPUTE, (weightFee.ToString() + " + " + roadFee.ToString()));
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? ""));
			logger.Debug("oldFees = " + oldFees.ToString() + debugText);
			logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugText);
			logger.Debug("EXIT" + debugText);
		}

		/// <summary>
		/// Picks a depreciation fraction from the vehicle's age in calendar years. The valuation
		/// year is the appraisal year when the vehicle has both an appraisal date and a positive
		/// appraised value, else the purchase year. The age counts the computation year itself, so
		/// a vehicle valued in the computation year has age 1.
		/// </summary>
		private double getDepreciationAllowance(VehicleBase vehicle)
		{
			double depreciation = 0.0;
			int valuationYear = ((vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > 0m) ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year);
			// Example: purchased in 2020 and computed in 2023 gives 2023 + 1 − 2020 = 4 and a
			// fraction of 0.5. A valuation year after the computation year gives age 0 or less and
			// still falls in the first band, while a purchase date of DateTime.MinValue gives the
			// last band.
			int age = vehicle.getFeeComputationDateAsDate().Year + 1 - valuationYear;
			// The bands run 0.9, 0.8, 0.65, 0.5, 0.35, 0.25, 0.2 and 0.15 for ages 1 through 8,
			// and 0.1 for every age above 8.
			if (age <= 1)
			{
				depreciation = 0.9;
			}
			else if (age <= 2)
			{
				depreciation = 0.8;
			}
			else if (age <= 3)
			{
				depreciation = 0.65;
			}
			else if (age <= 4)
			{
				depreciation = 0.5;
			}
			else if (age <= 5)
			{
				depreciation = 0.35;
			}
			else if (age <= 6)
			{
				depreciation = 0.25;
			}
			else if (age <= 7)
			{
				depreciation = 0.2;
			}
			else if (age <= 8)
			{
				depreciation = 0.15;
			}
			else
			{
				depreciation = 0.1;
			}
			return depreciation;
		}

		/// <summary>
		/// Returns the months for the weight fee term: 6 for a South Carolina base with second-half
		/// flag "Y", otherwise the vehicle's own months. The flag is read only for a South Carolina
		/// base, and there it must not be null because Equals is called on it.
		/// </summary>
		protected int getMonths(VehicleBase vehicleBase, Query query)
		{
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicleBase.getSecondHalfFlag().Equals("Y"))
			{
				return 6;
			}
			return vehicleBase.getMonths();
		}

		/// <summary>
		/// Adds at most one late registration band for the whole days from the start date to the
		/// supplement effective date: over 135, 76 to 135, 61 to 75, or 45 to 60. Fewer than 45
		/// days, including an effective date before the start date, adds nothing.
		/// </summary>
		public override void setLateVehRegFee(List<string> adminFeeTypes, DateTime purchaseDate, DateTime suppEffDate)
		{
			// The cast truncates toward zero, so 44.9 days counts as 44 and gets no fee. Example:
			// a 100-day gap lands in LateVehReg76_135, and a start date of DateTime.MinValue gives
			// a very large count and the over-135 band.
			int days = (int)(suppEffDate - purchaseDate).TotalDays;
			if (days > 135)
			{
				adminFeeTypes.Add(AdminFeeTypesInFees.LateVehRegOver135);
			}
			else if (days >= 76)
			{
				adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg76_135);
			}
			else if (days >= 61)
			{
				adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg61_75);
			}
			else if (days >= 45)
			{
				adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg45_60);
			}
		}
	}
}
