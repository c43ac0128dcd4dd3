/*
 * Computes Nebraska registration charges for a vehicle fee request, extending
 * NebraskaFeeCalculator01012000. calculateBaseJurisFee works out which admin fees apply from the
 * supplement and service types, fetches their amounts for the bill receipt month, adds tire and
 * sales tax amounts, and stores the map on the response. getNewFees, getCreditFees and
 * getNewTrailerFee write weight-based or flat trailer fees into the response's hand-calc keys, and
 * roundLogic and roundFinalFees round them afterwards. For amend and weight-change transactions,
 * the new and credit fees stay unprorated, and roundFinalFees applies the travel percentage once,
 * after the credit is subtracted. salesTaxCharge is the shared test for whether a given vehicle
 * owes sales tax.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.processor;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ne
{
	public class NebraskaFeeCalculator06012020 : NebraskaFeeCalculator01012000
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NebraskaFeeCalculator06012020));


		/// <summary>
		/// Collects admin fee keys in adminfeeKeyArray and resolves them through getAdminFees,
		/// keyed by Nebraska and the bill receipt date as YYYYMM. Each later getAdminFees call
		/// fetches the whole key list again and replaces the map, so computed amounts (tire total,
		/// taxes) must be written after the last fetch. The map is left empty when no key applies.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{

			MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();

			string supplementType = request.getSupplementType();
			// Contains the Key's for the Admin Fees.
			List<String> adminfeeKeyArray = new List<String>();
			string serviceType = request.getVehicleFee().getServiceType();
			
			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

			VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();

			Query query = request.getQuery();
			// AME marks a cab card change, and AMEND_VEHICLE marks an amendment; both flags gate
			// the sales tax and transfer rules below.
			bool isChangeCabCard = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AME);
			bool isAmendment = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AMEND_VEHICLE);
			//For a new vehicle permanent plate we need to show postage if PostageFeeInd is C and SelfIssuanceInv is N
			//Postage will not show up if PostageFeeInd is V or SelfIssuanceInv is Y
			bool postageRequired = newVehicle.PostageFeeInd == "C" && newVehicle.SelfIssuanceInv == "N";
			// salesTaxCharge treats the cab card change rule differently for the new and the old
			// vehicle, so this flag is flipped to false before the old vehicle is checked.
			bool isNewVehicle = true;
			bool saleTaxFlag = false;
			// Amendments never compute a new-vehicle tax flag, so saleTaxFlag stays false and only
			// the old-vehicle branch further down can set taxes.
			if (!isAmendment)
			{
				saleTaxFlag = salesTaxCharge(query, newVehicle, supplementType, serviceType, isNewVehicle, isChangeCabCard);
			}
			bool oldSaleTaxFlag = false;
			// The old vehicle's tax status is ignored for add-with-transfer and amendments;
			// oldSaleTaxFlag then stays false and no tax difference against the old vehicle is
			// taken.
			if (oldVehicle != null && !StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER)
				&& !isAmendment)
			{
				isNewVehicle = false;
				oldSaleTaxFlag = salesTaxCharge(query, oldVehicle, supplementType, serviceType, isNewVehicle, isChangeCabCard);
			}
			bool isTrailerOrNot = false;

			bool isNewTire = StringUtils.equalsIgnoreCase(newVehicle.getNewTire(), "Y");
			bool isOldTire = oldVehicle != null && StringUtils.equalsIgnoreCase(oldVehicle.getNewTire(), "Y");
			bool tireFee = false;
			//Handle trailer where it is added and owner is same
			//This change is to send permanent cred trailer fee once when add with transfer is done
			bool isFleetOrVehicleTransferOrExceptionTransfer = (StringUtils.equalsIgnoreCase(newVehicle.getChangeOwnerFlag(), "Y")
				&& (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
					|| StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.AMEND_VEHICLE)));

			// For AME, a title change reported by the DAO also counts as a transfer. The DAO is
			// queried only when the change owner flag is not already Y, because || short-circuits.
			if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AME) && 
				(StringUtils.equalsIgnoreCase(newVehicle.getChangeOwnerFlag(), "Y") ||
				dao.isTitleChanged(query, newVehicle.getVehicleId())))
			{
				isFleetOrVehicleTransferOrExceptionTransfer = true;
			}

			if (VehicleFeeProcessor.trailerOrNot(newVehicle, query)) {
				isTrailerOrNot = true;
			}

			//Handle New Permanent Credential Fee
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT
				, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE,
					SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DUPLICATE_PLATE,
					SupplementServiceTypes.VEHICLE_REINSTATEMENT) ||
				(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL)
					&& StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
			{
				// The new credential fee is split by vehicle kind: trailers get the trailer key
				// and everything else gets the power key.
				if (isTrailerOrNot)
				{
					adminfeeKeyArray.Add(AdminFeeTypesInFees.NewPermanentCredentialTrailer);
				}
				else
				{
					adminfeeKeyArray.Add(AdminFeeTypesInFees.NewPermanentCredentialPower);
				}
				// Handle New Plate
				if (StringUtils.equalsIgnoreCase(newVehicle.NewPlateF, "Y"))
				{
					adminfeeKeyArray.Add(AdminFeeTypesInFees.PlateFee);
					//For a new vehicle permanent plate we need to show postage if PostageFeeInd is C and SelfIssuanceInv is N
					//Postage will not show up if PostageFeeInd is V or SelfIssuanceInv is Y
					if (postageRequired) 
					{
						adminfeeKeyArray.Add(AdminFeeTypesInFees.Postage);
					}
				}
			}

			// Handle Cab Card
			bool isRenewDeleteVehicle = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) &&
				StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE);
			// The cab card fee is charged only when no cab card issue date is set (still
			// DateTime.MinValue). It is also skipped for carrier type changes, deletions and
			// renewals that delete a vehicle.
			if (!(StringUtils.equalsIgnoreCaseOr(supplementType, 
				SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DELETE_VEHICLE))
				&& newVehicle.getCabCardIssueDt() == DateTime.MinValue && !isRenewDeleteVehicle)
			{
				adminfeeKeyArray.Add(AdminFeeTypesInFees.CabCard);
			}

		    // Handle Transfer Fee
		    if ((!isTrailerOrNot && (StringUtils.equalsIgnoreCaseOr(supplementType,
				SupplementServiceTypes.ADD_WITH_TRANSFER) || isFleetOrVehicleTransferOrExceptionTransfer))
				|| (!isTrailerOrNot && isChangeCabCard && StringUtils.equalsIgnoreCase
					(newVehicle.IsOwnerShipChange, "Y")))
		    {
				// The transfer fee is never charged for trailers. It applies to add-with-transfer,
				// the transfer flag above, or a cab card change with an ownership change.
				adminfeeKeyArray.Add(AdminFeeTypesInFees.TransferFee);
			}

            //Handle Permanent Credential Fee Power and Trailer
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) &&
	            !StringUtils.equalsIgnoreCaseOr(serviceType,
		            SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE))
            {
	            adminfeeKeyArray.Add(AdminFeeTypesInFees.PermanentCredentialPowerAndTrailer);
            }

			//Handle Plate Fee
			if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.DUPLICATE_PLATE) && !isTrailerOrNot)
			{
				adminfeeKeyArray.Add(AdminFeeTypesInFees.LostPlatePower);
			}

			// A renewal with an added or amended vehicle is treated like the listed supplement
			// types for tire fee eligibility.
			bool isRenewAddOrAmendVehicle = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) &&
				StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE);
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
				SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.COMBINED,
				SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AME) || isRenewAddOrAmendVehicle)
			{
				tireFee = true;
			}

			//NE-370:Calculate the difference of tires if tires are changed before owner assigns tires in Amend
			int tires = isNewTire ? newVehicle.getNumberOfTire() : 0;
			// A vehicle counts its tires only when its new tire flag is Y; otherwise it
			// contributes 0.
			int oldTires = isOldTire ? oldVehicle.getNumberOfTire() : 0;

			//Amend - tire is count difference
			if (tireFee)
			{
				// Only the net change in tires is charged. For example, new 18 and old 10 with
				// both flags Y gives 8, while fewer new tires gives a negative count and so a
				// negative fee.
				tires -= oldTires;
			}
			decimal comTireFee = 0;
			Dictionary<string, decimal> adminFeeStringMap = new Dictionary<string, decimal>();
			if (adminfeeKeyArray.Count > 0)
			{
				adminFeeStringMap = getAdminFees(adminfeeKeyArray, Jurisdictions.NEBRASKA, DateTimeUtil
				                                                                           .getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
			}

			// Adds the tire key and fetches again so the per-tire rate is in the map. The total is
			// the rate times the tire count, for example 2.00 * 8 = 16.00.
			if (tires != 0 && tireFee)
			{
				adminfeeKeyArray.Add(AdminFeeTypesInFees.TireFee);
				adminFeeStringMap = getAdminFees(adminfeeKeyArray, Jurisdictions.NEBRASKA, DateTimeUtil
				                                                                           .getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
				comTireFee = adminFeeStringMap[AdminFeeTypesInFees.TireFee] * tires;
			}

			// Every type matched here ends up with CitySalesTax and StateSalesTax entries in the
			// map, set to 0 when no tax applies.
			if (StringUtils.equalsIgnoreCaseOr(supplementType
				, SupplementServiceTypes.NEW_REGISTRANT,
					SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE,
					SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE,
					SupplementServiceTypes.COMBINED, SupplementServiceTypes.AME) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL)
						&& StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
			{
				decimal cityTax = 0;
				decimal stateTax = 0;
				if (saleTaxFlag)
				{
					//New vehicle calculations
					bool chargeCityTax = newVehicle.IsChargeCityTax == "Y";
					bool chargeGLD = newVehicle.IsChargeGLD == "Y";
					adminfeeKeyArray.Add(AdminFeeTypesInFees.StateSalesTax);
					adminfeeKeyArray.Add(AdminFeeTypesInFees.GLDStateSalesTax);
					adminFeeStringMap = getAdminFees(adminfeeKeyArray, Jurisdictions.NEBRASKA, DateTimeUtil
					                                                                           .getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));

					// The GLD state rate replaces the standard one when the vehicle's IsChargeGLD
					// is Y. Both keys are fetched so either choice can be read from the map.
					decimal adminvalue = chargeGLD ? adminFeeStringMap[AdminFeeTypesInFees.GLDStateSalesTax] : adminFeeStringMap[AdminFeeTypesInFees.StateSalesTax];

					if (oldVehicle != null & oldSaleTaxFlag)
					{
						//Both new and old vehicle are present
						decimal newStateFeeCalc = (adminvalue / 100) * Convert.ToDecimal(newVehicle.NewPurchaseAmount -
							newVehicle.getTradeInAllowance());

						decimal oldStateFeeCalc = (adminvalue / 100) * Convert.ToDecimal(oldVehicle.NewPurchaseAmount -
							oldVehicle.getTradeInAllowance());

						stateTax = newStateFeeCalc - oldStateFeeCalc;
					}
					else
					{
						//Only New vehicle is present
						stateTax = (adminvalue / 100) * Convert.ToDecimal(newVehicle.NewPurchaseAmount - newVehicle.getTradeInAllowance());
					}

					if (chargeCityTax)
					{
						//new vehicle
						adminfeeKeyArray.Add(AdminFeeTypesInFees.CitySalesTax);
						adminFeeStringMap = getAdminFees(adminfeeKeyArray, Jurisdictions.NEBRASKA, DateTimeUtil
						                                                                           .getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
						// The city rate is multiplied directly, with no division by 100 as done
						// for the state rate.
						decimal cityTaxRate = dao.getCityTaxRate(query, newVehicle.getVehicleId());

						if ((oldVehicle != null && !StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER)) && oldSaleTaxFlag)
						{
							// When an old vehicle applies, the rate looked up for the old vehicle
							// replaces the new vehicle's rate, and that one rate is used for both
							// amounts.
							cityTaxRate = dao.getCityTaxRate(query, oldVehicle.getVehicleId());
							decimal oldCityFeeCalc = cityTaxRate * Convert.ToDecimal(oldVehicle.NewPurchaseAmount -
								oldVehicle.getTradeInAllowance());
							decimal newCityFeeCalc = cityTaxRate * Convert.ToDecimal(newVehicle.NewPurchaseAmount -
								newVehicle.getTradeInAllowance());
							cityTax = newCityFeeCalc - oldCityFeeCalc;
						}
						else
						{
							cityTax = cityTaxRate * Convert.ToDecimal(newVehicle.NewPurchaseAmount - newVehicle.getTradeInAllowance());
						}
					}
					// The GLD entry was needed only to choose the rate. Removing it from the map
					// and the key list keeps it out of the response and out of any later fetch.
					adminFeeStringMap.Remove(AdminFeeTypesInFees.GLDStateSalesTax); //Backend cleanup
					adminfeeKeyArray.Remove(AdminFeeTypesInFees.GLDStateSalesTax);
				}

				//Old vehicle calculations
				else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AMEND_VEHICLE) ||
					(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
						StringUtils.equalsIgnoreCase(serviceType, ServiceTypes.AMEND_VEHICLE)))
				{
					bool chargeCityTax = newVehicle.IsChargeCityTax == "Y";

					// Nothing is computed unless the old vehicle owes tax, so stateTax and cityTax
					// stay 0 otherwise. The GLD and city tax flags are still read from the new
					// vehicle.
					if (oldSaleTaxFlag)
					{
						bool chargeOldGLD = newVehicle.IsChargeGLD == "Y";
						adminfeeKeyArray.Add(AdminFeeTypesInFees.StateSalesTax);
						adminfeeKeyArray.Add(AdminFeeTypesInFees.GLDStateSalesTax);
						adminFeeStringMap = getAdminFees(adminfeeKeyArray, Jurisdictions.NEBRASKA, DateTimeUtil
						                                                                           .getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
						decimal adminvalue = chargeOldGLD ? adminFeeStringMap[AdminFeeTypesInFees.GLDStateSalesTax] : adminFeeStringMap[AdminFeeTypesInFees.StateSalesTax];
						// The old vehicle's tax is negated so it reduces the total, for example
						// 0.055 * 20000 * -1 = -1100.
						stateTax = ((adminvalue / 100) * Convert.ToDecimal(oldVehicle.NewPurchaseAmount - oldVehicle.getTradeInAllowance())) * -1;

						if (chargeCityTax)
						{
							//old vehicle
							adminfeeKeyArray.Add(AdminFeeTypesInFees.CitySalesTax);
							adminFeeStringMap = getAdminFees(adminfeeKeyArray, Jurisdictions.NEBRASKA, DateTimeUtil
							                                                                           .getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
							decimal cityTaxRate = dao.getCityTaxRate(query, oldVehicle.getVehicleId());
							cityTax = (cityTaxRate) * Convert.ToDecimal(oldVehicle.NewPurchaseAmount - oldVehicle.getTradeInAllowance()) * -1;
						}
					}
					// Remove on a key that was never added returns false without throwing, so this
					// cleanup is harmless when oldSaleTaxFlag is false.
					adminFeeStringMap.Remove(AdminFeeTypesInFees.GLDStateSalesTax); //Backend cleanup
					adminfeeKeyArray.Remove(AdminFeeTypesInFees.GLDStateSalesTax);
				}
				// These assignments overwrite any fetched rates for these keys, so the map holds
				// the computed tax amounts rather than rates.
				adminFeeStringMap[AdminFeeTypesInFees.CitySalesTax] = cityTax;
				adminFeeStringMap[AdminFeeTypesInFees.StateSalesTax] = stateTax;
			}

			if (tires != 0 && tireFee)
			{
				// This replaces the per-tire rate that each refetch put back in the map with the
				// total tire charge computed earlier.
				adminFeeStringMap[AdminFeeTypesInFees.TireFee] = comTireFee;
			}
			response.setAdminFeeMap(adminFeeStringMap);
		}

		/// <summary>
		/// These two constants go into both the getFeeRate lookup and the fee key string recorded
		/// on the response.
		/// </summary>
		public string getFeeType()
		{
			return FeeTypes.CF;
		}

		public string getVehicleType()
		{
			return VehicleTypes.AA;
		}

		/// <summary>
		/// Credit on delete is allowed when the configured base jurisdiction is Nebraska or when
		/// stored credit from a foreign jurisdiction is enabled.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NEBRASKA)
				|| Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

		/// <summary>
		/// Looks up the weight fee rate for the new vehicle, records the lookup key, rate and
		/// travel percentage under the NEW_ hand-calc keys, and stores the unrounded fee under
		/// NEW_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
			WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double feeRate = 0.0;
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
				jurisdiction.getJurisdiction());
			// BS vehicles use a computed weight and pass false as the final getFeeRate argument.
			// All other types use the weight group's maximum registered weight and pass true.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

				// The recorded key is a concatenation of the same arguments passed to getFeeRate,
				// so the hand calculation shows how the rate was found.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType()
					+ getVehicleType() + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
					+ vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0,
					CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
					maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() + "");
				logger.Debug("feeRate = " + feeRate);
			}
			else
			{
				int unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + unladenWeight + debugKey);
				int seats = vehicle.getSeats();
				// Each seat counts as 200 added to the unladen weight, and the group's maximum
				// registered weight is used when it is larger. For example, 40 seats on 20000
				// gives 28000, or 30000 if the group maximum is 30000.
				int cottAndPupCalc = (seats * 200) + unladenWeight;
				if (maximumRegisteredWeight > cottAndPupCalc)
				{
					cottAndPupCalc = maximumRegisteredWeight;
				}

				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, cottAndPupCalc + "");
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType()
					+ getVehicleType() + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
					+ vehicle.getFeeComputationDate() + cottAndPupCalc + vehicle.getMonths() + false);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0,
					CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), cottAndPupCalc,
					vehicle.getMonths(), false);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() + "");
				logger.Debug("feeRate = " + feeRate);
			}

			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() + "");
			// The raw percentage is recorded before rounding, while the rounded value is the one
			// used in the computation.
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

			double newFees = 0.0;
			// For amend and weight change, the full rate is kept without proration, and
			// roundFinalFees applies the travel percentage after subtracting credit. Otherwise the
			// fee is prorated here, for example 1000 * 60 / 100 = 600.
			if ((ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
				|| ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService())
				|| SupplementServiceTypes.AMEND_VEHICLE.Equals(response.getServiceType())) || SupplementServiceTypes.WEIGHT_CHANGE.Equals(response.getServiceType()))
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate);
				newFees = feeRate;
			}
			else
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100 + ")");
				newFees = feeRate * mileagePercentage / 100.00;
			}
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() + "");
			logger.Debug("newFees = " + newFees + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);

		}

		/// <summary>
		/// Mirrors getNewFees for the old vehicle, using the OLD_ and CREDIT_ keys and the old
		/// travel percentage. When the vehicle has no months, the weight fee is skipped and a
		/// credit of 0 is recorded.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
			WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			double feeRate = 0.0;
			double oldFees = 0.0;
			if (vehicle.getMonths() > 0)
			{

				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
					jurisdiction.getJurisdiction());
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
					logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType()
						+ getVehicleType() + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
						+ vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() + "");
					logger.Debug("feeRate = " + feeRate);
				}
				else
				{
					int unladenWeight = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
					logger.Debug("maximumRegisteredWeight = " + unladenWeight + debugKey);

					int seats = vehicle.getSeats();
					int cottAndPupCalc = (seats * 200) + unladenWeight;
					if (maximumRegisteredWeight > cottAndPupCalc)
					{
						cottAndPupCalc = maximumRegisteredWeight;
					}

					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, cottAndPupCalc + "");

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType()
						+ getVehicleType() + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
						+ vehicle.getFeeComputationDate() + cottAndPupCalc + vehicle.getMonths() + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), cottAndPupCalc,
						vehicle.getMonths(), false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() + "");
					logger.Debug("feeRate = " + feeRate);
				}

				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() + "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

				if ((ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
					|| ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService())
					|| SupplementServiceTypes.AMEND_VEHICLE.Equals(response.getServiceType()))
					|| SupplementServiceTypes.WEIGHT_CHANGE.Equals(response.getServiceType()))
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate);
					oldFees = feeRate;
				}
				else
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100 + ")");
					oldFees = feeRate * mileagePercentage / 100.00;
				}
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() + "");
			logger.Debug("oldFees = " + oldFees + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);

		}

		/// <summary>
		/// Rounds to cents with midpoints away from zero, going through decimal. For example,
		/// 12.345 becomes 12.35 and -12.345 becomes -12.35.
		/// </summary>
		public override double roundFee(double r)
		{
			int scale = 2;
			decimal rounded = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
			double result = (double)rounded;
			return result;
		}


		/// <summary>
		/// The parameters are passed by value, so results reach the caller only through the
		/// response's existing values.
		/// </summary>
		public override void roundFinalFees(double newFees, double creditFees, double finalFees,
			double excessCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response,
			bool creditSupplement, VehicleFeeRequest request)
		{
			// The double negation reduces to amend, weight change, or either as the response
			// service type. All other transactions leave the response unchanged here.
			if (!(!ServiceTypes.AMEND_VEHICLE.Equals(request.getQuery().getFeeCalcBusinessService())
				&& !ServiceTypes.WEIGHT_CHANGE.Equals(request.getQuery().getFeeCalcBusinessService())
				&& !SupplementServiceTypes.AMEND_VEHICLE.Equals(response.getServiceType()))
				|| SupplementServiceTypes.WEIGHT_CHANGE.Equals(response.getServiceType()))
			{
				string creditWithoutPerc = response.get(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC);
				double creditWithoutPercentage = 0;
				if (!StringUtils.isEmpty(creditWithoutPerc))
				{
					// A stored unprorated credit, when present, replaces creditFees and is capped
					// at newFees with the surplus kept as excess. For example, a credit of 120
					// against 100 gives creditFees 100 and excess 20.
					creditWithoutPercentage = Convert.ToDouble(creditWithoutPerc);
					creditFees = creditWithoutPercentage;
					if (creditFees > newFees)
					{
						excessCreditFees = creditFees - newFees;
						creditFees = newFees;
					}
				}
				double oldCreditFees = creditFees;
				// Proration is applied once, to the net amount. For example, (100 - 40) * (50 /
				// 100) = 30.
				finalFees = (newFees - creditFees) * (jurisdiction.getPercentTravelNew() / 100);
				response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees + "-" + creditFees + ") * ("
					+ jurisdiction.getPercentTravelNew() + "/" + 100 + ")");
				response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFees.ToString() + "");
				finalFees = roundFee(finalFees);
				response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalFees.ToString() + "");
				response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, finalFees.ToString() + "");
				if (creditSupplement)
				{
					// The new fee is prorated on its own, and the credit is the difference from
					// the final fee. With the figures above, newFees becomes 50 and creditFees
					// becomes 20.
					newFees = roundToCents(newFees * jurisdiction.getPercentTravelNew() / 100);
					response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString() + "");
					creditFees = newFees - finalFees;
					// A negative credit is moved into the new fee and the credit becomes 0, so the
					// recorded new fee minus credit still equals the final fee.
					if (creditFees < 0)
					{
						newFees = newFees - creditFees;
						creditFees = creditFees - creditFees;
						response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString() + "");
					}
					response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFees.ToString() + "");
					if (excessCreditFees > 0)
					{
						// The excess is prorated with the capped credit and reduced by the credit
						// already given. For example, (100 + 20) * 50 / 100 = 60, and 60 - 50 =
						// 10.
						oldCreditFees = (oldCreditFees + excessCreditFees) * jurisdiction.getPercentTravelNew() / 100;
						excessCreditFees = roundToCents(oldCreditFees - creditFees);
						response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, excessCreditFees.ToString() + "");
					}
				}
			}
		}

		/// <summary>
		/// Amend and weight-change fees are returned unrounded because roundFinalFees rounds them
		/// after proration; all others are rounded by the new vehicle's calculator.
		/// </summary>
		public override double roundLogic(VehicleBase newVehicle, VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
		{
			if (ServiceTypes.AMEND_VEHICLE.Equals(response.getQuery().getFeeCalcBusinessService())
				|| ServiceTypes.WEIGHT_CHANGE.Equals(response.getQuery().getFeeCalcBusinessService()))
			{
				return response.getNewFees();
			}
			else
			{
				return newCalculator.roundFee(response.getNewFees());
			}

		}

		/// <summary>
		/// Trailers get a flat admin fee for the bill receipt month instead of a weight-based rate.
		/// The same value is recorded as both the rate and the new fee before rounding.
		/// </summary>
		public override void getNewTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction,
			WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY getNewTrailerFee");
			response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
			string lookupRate = "0.00";
			lookupRate = getTrailerFee(vehicle, query);
			response.set(HandCalcKeys.NEW_TRAILER_FEE_RATE, lookupRate + "");
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, lookupRate + "");
			logger.Debug("EXIT getNewTrailerFee");
		}
		/// <summary>
		/// Throws KeyNotFoundException if the admin fee lookup returns no permanent trailer fee
		/// entry.
		/// </summary>
		private string getTrailerFee(VehicleBase vehicle, Query query)
		{
			List<String> adminKeyArray = new List<String>();
			adminKeyArray.Add(AdminFeeTypesInFees.PermanentTrailerFee);
			Dictionary<string, decimal> feeMapFromAdmin = getAdminFees(adminKeyArray, Jurisdictions.NEBRASKA, DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
			string rate = feeMapFromAdmin[AdminFeeTypesInFees.PermanentTrailerFee].ToString();
			return rate;
		}

		/// <summary>
		/// Returns true unless one of the checks below clears the charge.
		/// </summary>
		private bool salesTaxCharge(Query query, VehicleBase vehicle, string suppType,
										string serviceType, bool isNewVehicle, bool isChangeCabCard)
		{
			MCSFeeDriverDAO dao = FeeDaoFactory.getMCSFeeDriverDAO();

			bool saleTaxFalg = true;
			bool isTaxExempt = false;
            bool isTaxAppliedBeyond6 = false;
			bool isInvalidDocAttached = false;
			// An exemption needs the claim flag YES together with either a sales tax number and
			// exemption value, or one of the listed exemption codes.
			isTaxExempt = StringUtils.equalsIgnoreCase(vehicle.getClaimExemptFlag(), StringUtils.YES) && ((StringUtils.isNotBlank(vehicle.getSalesTaxNumber())
								&& StringUtils.isNotBlank(vehicle.getSalesTaxExemption().ToString()))
								|| (vehicle.getSalesTaxExemption() == 5
									|| vehicle.getSalesTaxExemption() == 6
									|| vehicle.getSalesTaxExemption() == 10)
								|| vehicle.getSalesTaxExemption() == 11);

			isInvalidDocAttached = StringUtils.equalsIgnoreCase(vehicle.getClaimExemptFlag(), StringUtils.APPLIED) && StringUtils.equalsIgnoreCase(vehicle.getForm20DocF(), StringUtils.YES);
			// Tax is also dropped when the purchase date is more than six months before the
			// current time and the calculate sales tax flag is NO.
			isTaxAppliedBeyond6 = DateTime.Compare(DateTime.Now, vehicle.NewPurchaseDate.AddMonths(6)) > 0 && StringUtils.equalsIgnoreCase(vehicle.getCalculateSalesTaxF(), StringUtils.NO);

			// On a cab card change, only the new vehicle with an ownership change of Y can owe
			// tax; the old vehicle never does.
			if (isTaxExempt || isInvalidDocAttached || isTaxAppliedBeyond6 || (isChangeCabCard && (!isNewVehicle || !StringUtils.equalsIgnoreCase(vehicle.IsOwnerShipChange, "Y"))))
			{
				saleTaxFalg = false;
			}
			return saleTaxFalg;
		}
	}
}
