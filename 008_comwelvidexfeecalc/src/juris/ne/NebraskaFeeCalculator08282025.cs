/*
 * Extends the earlier Nebraska calculator with fee rules keyed to the supplement and service types
 * of a request. calculateBaseJurisFee builds a list of admin fee type names from the transaction
 * kind and vehicle flags, and looks up their amounts by bill-receipt month. Per-tire and sales-tax
 * amounts computed here then overwrite the looked-up rates, and the resulting map goes on the
 * response. getNewFees and getCreditFees work out weight-based fees scaled by percent of travel
 * and record each step under HandCalcKeys on the response. For amend and weight-change work,
 * roundFinalFees applies the travel percentage to the net of new minus credit instead.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.processor;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dao;

using Query = com.welvidex.feecalc.busobj.Query;

namespace com.welvidex.feecalc.juris.ne
{
using Settings = com.welvidex.feecalc.util.Settings;
using LogFactory = com.welvidex.feecalc.util.LogFactory;


/// <summary>
/// Nebraska calculator that overrides the admin fee, weight fee, credit, trailer and rounding steps
/// of NebraskaFeeCalculator06012020; members it does not override come from that base.
/// </summary>
public class NebraskaFeeCalculator08282025 : NebraskaFeeCalculator06012020
	{
/// <summary>
/// Shared by all instances; every debug line in the fee methods goes through it.
/// </summary>
private static readonly ILog logger = LogFactory.GetLogger(typeof(NebraskaFeeCalculator08282025));


    /// <summary>
    /// Fills response with a map of admin fee type to amount. Each getAdminFees call is made with
    /// the whole list built so far and replaces the map. So the tire fee and tax amounts computed
    /// here are written back into the map at the end, after the last lookup.
    /// </summary>
    public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
    {
        MCSFeeDriverDAO vFeeDriverDAO = FeeDaoFactory.getMCSFeeDriverDAO();
			string SupplementServiceType = request.getSupplementType();
			List<string> types = new List<string>();
			string serviceType = request.getVehicleFee().getServiceType();
			VehicleBase newVehicleBase = request.getVehicleFee().getNewVehicleBase();
			VehicleBase oldVehicleBase = request.getVehicleFee().getOldVehicleBase();
			Query query = request.getQuery();
            // Both transaction flags come from the supplement type alone; the later checks also
            // look at the vehicle-level serviceType.
            bool isChangeCabCard = StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.AME);
            bool isAmndVehicle = StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.AMEND_VEHICLE);
            bool itemizedPlateCharge = newVehicleBase.PostageFeeInd == "C" && newVehicleBase.SelfIssuanceInv == "N";
			bool taxCharge = true;
			bool newVehTaxCharge = false;
            // For AMEND_VEHICLE supplements neither vehicle is tested for sales tax, so
            // newVehTaxCharge and oldVehTaxCharge both stay false.
            if (!isAmndVehicle)
            {
            	newVehTaxCharge = this.salesTaxCharge(query,newVehicleBase, SupplementServiceType, serviceType, taxCharge, isChangeCabCard);
            }
            bool oldVehTaxCharge = false;
			// The old vehicle is tested only when it exists and the supplement is neither
			// ADD_WITH_TRANSFER nor AMEND_VEHICLE. So oldVehTaxCharge true always implies
			// oldVehicleBase is non-null, which the tax code below relies on.
			if (oldVehicleBase != null && !StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.ADD_WITH_TRANSFER) && !isAmndVehicle)
			{
				// Passing false as the isNewVehicle argument means that for an AME supplement
				// salesTaxCharge always returns false for the old vehicle.
				taxCharge = false;
				oldVehTaxCharge = this.salesTaxCharge(query,oldVehicleBase, SupplementServiceType, serviceType, taxCharge, isChangeCabCard);
			}
            bool tireFee = false;
			bool newTireIndicator = StringUtils.equalsIgnoreCase(newVehicleBase.getNewTire(), "Y");
			bool oldTireIndicator = oldVehicleBase != null && StringUtils.equalsIgnoreCase(oldVehicleBase.getNewTire(), "Y");
			bool insuranceIndicator = false;
			// Ownership change counts only when the change-owner flag is Y and either the
			// supplement or the service type is AMEND_VEHICLE; AME supplements can also set it
			// below.
			var changeVehicle = StringUtils.equalsIgnoreCase(newVehicleBase.getChangeOwnerFlag(), "Y") && (StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.AMEND_VEHICLE));
            // An AME supplement counts as a change when the flag is Y or the driver DAO reports a
            // title change for the new vehicle's id.
            if (StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.AME) && (StringUtils.equalsIgnoreCase(newVehicleBase.getChangeOwnerFlag(), "Y") || vFeeDriverDAO.isTitleChanged(query, newVehicleBase.getVehicleId())))
            {
				changeVehicle = true;
			}
			// Trailers take the trailer credential instead of the power credential and never get
			// transfer or lost-plate fees.
			if (VehicleFeeProcessor.trailerOrNot(newVehicleBase, query))
			{
				tireFee = true;
			}
			// Because && binds tighter than ||, this reads: the supplement is one of the six
			// listed types, or it is COMBINED or RENEWAL with service type ADD_VEHICLE.
			if ((StringUtils.equalsIgnoreCaseOr(SupplementServiceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.VEHICLE_REINSTATEMENT)) || (StringUtils.equalsIgnoreCaseOr(SupplementServiceType, SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL)) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
			{
				if (tireFee)
				{
					types.Add(AdminFeeTypesInFees.NewPermanentCredentialTrailer);
				}
				else
				{
					types.Add(AdminFeeTypesInFees.NewPermanentCredentialPower);
				}
				// Postage is added only together with a plate fee, and only when the itemized
				// plate charge flags are set.
				if (StringUtils.equalsIgnoreCase(newVehicleBase.NewPlateF, "Y"))
				{
					types.Add(AdminFeeTypesInFees.PlateFee);
					if (itemizedPlateCharge)
					{
						types.Add(AdminFeeTypesInFees.Postage);
					}
				}
			}
			// A RENEWAL with service type DELETE_VEHICLE is excluded from the cab card fee below.
			bool isAmended = StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE);
			// The cab card fee applies when the new vehicle's cab card issue date still equals
			// DateTime.MinValue, the default value of DateTime.
			if (!StringUtils.equalsIgnoreCaseOr(SupplementServiceType, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DELETE_VEHICLE) && newVehicleBase.getCabCardIssueDt() == DateTime.MinValue && !isAmended)
			{
				types.Add(AdminFeeTypesInFees.CabCard);
			}
			// Reads as (not a trailer and (ADD_WITH_TRANSFER or changeVehicle)) or (not a trailer
			// and AME with ownership change Y).
			if (!tireFee && (StringUtils.equalsIgnoreCaseOr(SupplementServiceType, SupplementServiceTypes.ADD_WITH_TRANSFER) || (changeVehicle)) || (!tireFee) && (isChangeCabCard) && (StringUtils.equalsIgnoreCase(newVehicleBase.IsOwnerShipChange, "Y")))
			{
				types.Add(AdminFeeTypesInFees.TransferFee);
			}
			if ((StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.RENEWAL)) && (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE)))
			{
				types.Add(AdminFeeTypesInFees.PermanentCredentialPowerAndTrailer);
			}
			// With restricted plate type Y on an add, any new permanent credential is swapped for
			// the combined power-and-trailer credential. The Contains check keeps that type from
			// being listed twice when a RENEWAL already added it.
			if ((StringUtils.equalsIgnoreCaseOr(SupplementServiceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER) || (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))) && (StringUtils.equalsIgnoreCase(newVehicleBase.RestrictedPlateType, "Y")))
			{
				if (types.Contains(AdminFeeTypesInFees.NewPermanentCredentialPower))
				{
					types.Remove(AdminFeeTypesInFees.NewPermanentCredentialPower);
				}
				if (types.Contains(AdminFeeTypesInFees.NewPermanentCredentialTrailer))
				{
					types.Remove(AdminFeeTypesInFees.NewPermanentCredentialTrailer);
				}
				if (!types.Contains(AdminFeeTypesInFees.PermanentCredentialPowerAndTrailer))
				{
					types.Add(AdminFeeTypesInFees.PermanentCredentialPowerAndTrailer);
				}
			}
			if (StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.DUPLICATE_PLATE) && (!tireFee))
			{
				types.Add(AdminFeeTypesInFees.LostPlatePower);
			}
			// A RENEWAL whose vehicle service type is ADD_VEHICLE or AMEND_VEHICLE is handled like
			// the new-vehicle supplements for tire and insurance purposes.
			bool isSupplementTransaction = StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE);
			if ((StringUtils.equalsIgnoreCaseOr(SupplementServiceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.COMBINED, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AME)) || isSupplementTransaction)
			{
				insuranceIndicator = true;
			}
			// Tires are counted only when a vehicle's new-tire flag is Y. Under the insurance
			// indicator the old vehicle's tires are subtracted, for example 6 new and 4 old gives
			// 2 charged tires. With 0 new and 4 old it gives -4, which still passes the nonzero
			// check below.
			int numberOfTires = newTireIndicator == true ? newVehicleBase.getNumberOfTire() : 0;
			int numberOfOldTires = oldTireIndicator == true ? oldVehicleBase.getNumberOfTire() : 0;
			if (insuranceIndicator)
			{
				numberOfTires -= numberOfOldTires;
			}
			Decimal tempTireFee = 0;
			// Stays an empty map when no fee types were chosen and none of the later lookups run.
			Dictionary<string, decimal> adminFees = new Dictionary <string, decimal>();
			if (types.Count > 0)
			{
				adminFees = this.getAdminFees(types, Jurisdictions.NEBRASKA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
			}
			// TireFee is looked up as a per-tire rate and multiplied by the net count, for example
			// a rate of 1.50 times 2 tires gives 3.00.
			if (numberOfTires != 0 && (insuranceIndicator))
			{
				types.Add(AdminFeeTypesInFees.TireFee);
				adminFees = this.getAdminFees(types, Jurisdictions.NEBRASKA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
				tempTireFee = adminFees[AdminFeeTypesInFees.TireFee] * numberOfTires;
			}
			// Sales tax keys are written for the new-vehicle supplements and RENEWAL with
			// ADD_VEHICLE, even when both amounts stay zero.
			if (StringUtils.equalsIgnoreCaseOr(SupplementServiceType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.COMBINED,  SupplementServiceTypes.AME) || StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
			{
				decimal tempStateSalesTax = 0;
				decimal tempCitySalesTax = 0;
				// Taxes the new vehicle's purchase net of trade-in, less the old vehicle's net
				// when the old vehicle is also taxable.
				if (newVehTaxCharge)
				{
					bool cityTaxIndicator = newVehicleBase.IsChargeCityTax == "Y";
					bool gldTaxIndicator = newVehicleBase.IsChargeGLD == "Y";
					types.Add(AdminFeeTypesInFees.StateSalesTax);
					types.Add(AdminFeeTypesInFees.GLDStateSalesTax);
					adminFees = this.getAdminFees(types, Jurisdictions.NEBRASKA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
					// The GLD rate replaces the standard state rate when the vehicle's GLD flag is
					// Y. Both are looked up because the flag is read only after the lookup.
					var StateSalesTaxRate = gldTaxIndicator ? adminFees[AdminFeeTypesInFees.GLDStateSalesTax] : adminFees[AdminFeeTypesInFees.StateSalesTax];
					if (oldVehicleBase != null && oldVehTaxCharge)
					{
						// The state rate is a percentage. With 5.5, new net 20000 - 5000 and old
						// net 10000, the tax is 825 - 550 = 275.
						decimal newPurchaseStateTax = StateSalesTaxRate / 100 * Convert.ToDecimal((newVehicleBase.NewPurchaseAmount - (newVehicleBase.getTradeInAllowance())));
						decimal oldPurchaseStateTax = StateSalesTaxRate / 100 * Convert.ToDecimal((oldVehicleBase.NewPurchaseAmount - (oldVehicleBase.getTradeInAllowance())));
						tempStateSalesTax = newPurchaseStateTax - oldPurchaseStateTax;
					}
					else
					{
						tempStateSalesTax = StateSalesTaxRate / 100 * Convert.ToDecimal((newVehicleBase.NewPurchaseAmount - (newVehicleBase.getTradeInAllowance())));
					}
					if(cityTaxIndicator)
					{
						types.Add(AdminFeeTypesInFees.CitySalesTax);
					
						adminFees = this.getAdminFees(types, Jurisdictions.NEBRASKA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
						// The city rate from the driver DAO is applied as a direct multiplier,
						// without the division by 100 used for the state rate.
						Decimal cityTaxPercent = vFeeDriverDAO.getCityTaxRate(query, newVehicleBase.getVehicleId());
						// In this branch the new vehicle's city rate is replaced by the old
						// vehicle's. The result is the new net amount minus the old net amount,
						// both times the old vehicle's rate.
						if (oldVehicleBase != null && (!StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.ADD_WITH_TRANSFER)) && oldVehTaxCharge)
						{
							cityTaxPercent = vFeeDriverDAO.getCityTaxRate(query, oldVehicleBase.getVehicleId());
							decimal newPurchaseCityTax = cityTaxPercent * Convert.ToDecimal(oldVehicleBase.NewPurchaseAmount - (oldVehicleBase.getTradeInAllowance()));
							decimal oldPurchaseCityTax = cityTaxPercent * Convert.ToDecimal(newVehicleBase.NewPurchaseAmount - (newVehicleBase.getTradeInAllowance()));
							tempCitySalesTax = oldPurchaseCityTax - newPurchaseCityTax;
						}
						else
						{
							tempCitySalesTax = cityTaxPercent * Convert.ToDecimal(newVehicleBase.NewPurchaseAmount - (newVehicleBase.getTradeInAllowance()));
						}
					}
					// Drops the GLD rate so it does not appear in the response map as a fee, and
					// removes it from the type list.
					adminFees.Remove(AdminFeeTypesInFees.GLDStateSalesTax);
					types.Remove(AdminFeeTypesInFees.GLDStateSalesTax);
				}
				else if (StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(SupplementServiceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(serviceType, ServiceTypes.AMEND_VEHICLE))
				{
					bool cityTaxIndicator = newVehicleBase.IsChargeCityTax == "Y";

					if (oldVehTaxCharge)
					{
						bool gldTaxIndicator = newVehicleBase.IsChargeGLD == "Y";
						types.Add(AdminFeeTypesInFees.StateSalesTax);
						types.Add(AdminFeeTypesInFees.GLDStateSalesTax);
						adminFees = this.getAdminFees(types, Jurisdictions.NEBRASKA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
						var stateTaxRate = gldTaxIndicator ? adminFees[AdminFeeTypesInFees.GLDStateSalesTax] : adminFees[AdminFeeTypesInFees.StateSalesTax];
						// Multiplying by -1 turns the old vehicle's tax into a credit, for example
						// 5.5 percent of 10000 gives -550.
						tempStateSalesTax = stateTaxRate / 100 * Convert.ToDecimal(oldVehicleBase.NewPurchaseAmount - (oldVehicleBase.getTradeInAllowance())) * -1;
						if (cityTaxIndicator)
						{
							types.Add(AdminFeeTypesInFees.CitySalesTax);
							adminFees = this.getAdminFees(types, Jurisdictions.NEBRASKA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
							Decimal cityTaxPercent = vFeeDriverDAO.getCityTaxRate(query, oldVehicleBase.getVehicleId());
							tempCitySalesTax = (cityTaxPercent * Convert.ToDecimal(oldVehicleBase.NewPurchaseAmount - (oldVehicleBase.getTradeInAllowance()))) * -1;
						}
					}
					adminFees.Remove(AdminFeeTypesInFees.GLDStateSalesTax);
					types.Remove(AdminFeeTypesInFees.GLDStateSalesTax);
				}
			// Still inside the sales-tax block. These overwrite any looked-up rate entries with
			// the computed amounts, or with zero when no tax was computed.
			adminFees[AdminFeeTypesInFees.CitySalesTax] = tempCitySalesTax;
			adminFees[AdminFeeTypesInFees.StateSalesTax] = tempStateSalesTax;
			}
			// Restores the tire amount, since any later getAdminFees call replaced the map and put
			// back the per-tire rate.
			if (numberOfTires != 0 && (insuranceIndicator))
			{
				adminFees[AdminFeeTypesInFees.TireFee] = tempTireFee;
			}
			response.setAdminFeeMap(adminFees);
    }

    /// <summary>
    /// Fee type code placed in the weight fee key and passed to getFeeRate.
    /// </summary>
    public string getFeeType()
    {
    return FeeTypes.CF;
    }

    /// <summary>
    /// Vehicle type code placed in the weight fee key and passed to getFeeRate.
    /// </summary>
    public string getVehicleType()
    {
    return VehicleTypes.AA;
    }


    /// <summary>
    /// Credit on delete is allowed when the configured base jurisdiction is Nebraska or the setting
    /// for foreign-jurisdiction stored credit is on.
    /// </summary>
    public override bool isCreditAllowedOnDelete()
    {
		if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NEBRASKA) || Settings.AllowForeignJurStoredCredit)
		{
			return true;
        }
        return false;
    }

    /// <summary>
    /// Always allows fleet-to-fleet transfers.
    /// </summary>
    public override bool isFleetToFleetTransferAllowed()
    {
      return true;
    }

    /// <summary>
    /// Never gives base jurisdiction credit on a fleet transfer.
    /// </summary>
    public override bool isBaseJurisAllowsCreditOnFleetTransfer()
    {
      return false;
    }

    /// <summary>
    /// Computes the new vehicle's weight fee and its share by percent of travel. It records each
    /// input and the result on the response under the NEW_ keys, which the final rounding step
    /// later reads.
    /// </summary>
    public override void getNewFees(com.welvidex.feecalc.busobj.Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
    {
		string debugSuffix = debugKey(vehicle,jurisdiction);
		logger.Debug("ENTRY" + debugSuffix);
		logger.Debug("Query = " + query + debugSuffix);
		logger.Debug("FleetBase = " + fleet + debugSuffix);
		logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
		logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
		logger.Debug("VehicleBase = " + vehicle + debugSuffix);

		double feeRate = 0;
		int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

		// Vehicles of type BS are rated on a weight derived from seats and unladen weight; all
		// others use the weight group's maximum registered weight.
		if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
			logger.Debug("maximumRegisteredWeight = " + Convert.ToString(maximumRegisteredWeight) + debugSuffix);
			// The key string joins the same values passed to getFeeRate below, ending with the
			// true flag used for non-BS vehicles.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType() + getVehicleType() + Convert.ToString(0) + CarrierTypes.ALL + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(),true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, Convert.ToString(feeRate));
			logger.Debug("feeRate = " + Convert.ToString(feeRate));
		}
		else
		{
			int unladenWeight = vehicle.getUnladenWeight();
			response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT,Convert.ToString(unladenWeight));
			logger.Debug("maximumRegisteredWeight = " + Convert.ToString(unladenWeight) + debugSuffix);
			int seats = vehicle.getSeats();
			// Allows 200 per seat on top of the unladen weight and never goes below the group
			// maximum. For example, 40 seats and 20000 unladen gives 28000, raised to 30000 if the
			// group maximum is 30000.
			int weightAmount = seats * 200 + unladenWeight;
			if (maximumRegisteredWeight > weightAmount)
			{
			weightAmount = maximumRegisteredWeight;
			}
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT ,Convert.ToString(weightAmount));
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY , jurisdiction.getJurisdiction() + getFeeType() + getVehicleType() + Convert.ToString(0) + CarrierTypes.ALL  + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(weightAmount) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(false));
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0,CarrierTypes.ALL, CommadityClasses.A, 0,vehicle.getFeeComputationDate(), weightAmount, vehicle.getMonths(),false);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE ,Convert.ToString(feeRate));
			logger.Debug("feeRate = " + Convert.ToString(feeRate));
		}
		double PercTravel = jurisdiction.getPercentTravelNew();
		// The unrounded percentage is recorded before roundPercentageTravel replaces it.
		response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL , Convert.ToString(PercTravel));
		PercTravel = roundPercentageTravel(PercTravel);
			logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(PercTravel));
		double newFees = 0;
		// For amend and weight-change work the full rate is kept here, because roundFinalFees
		// applies the travel percentage to the net of new minus credit.
		if (ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService ())|| SupplementServiceTypes.AMEND_VEHICLE.Equals(response.getServiceType ()) || SupplementServiceTypes.WEIGHT_CHANGE.Equals(response.getServiceType()) )
		{
			response.set(HandCalcKeys.NEW_FEE_COMPUTE ,feeRate);
			newFees = feeRate;
		}
		else
		{
			response.set(HandCalcKeys.NEW_FEE_COMPUTE , Convert.ToString(feeRate) + "*(" + PercTravel + "/" + 100 + ")");
			// For example, a rate of 1200 at 45.5 percent travel gives 546.
			newFees = feeRate * PercTravel / 100;
		}

		response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND , Convert.ToString(newFees));
		logger.Debug("newFees = " + Convert.ToString(newFees) + debugSuffix);
		logger.Debug("VehicleFeeResponse = " + response + debugSuffix);
		logger.Debug("EXIT" + debugSuffix);
    }

    /// <summary>
    /// Mirrors getNewFees for the old vehicle under the OLD_ and CREDIT_ keys. It uses the old
    /// travel percentage.
    /// </summary>
    public override void getCreditFees(com.welvidex.feecalc.busobj.Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
    {
		string debugSuffix = debugKey(vehicle,jurisdiction);
		logger.Debug("ENTRY" + debugSuffix);
		logger.Debug("Query = " + query + debugSuffix);
		logger.Debug("FleetBase = " + fleet + debugSuffix);
		logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
		logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
		logger.Debug("VehicleBase = " + vehicle + debugSuffix);

		double feeRate = 0;
		double oldFees = 0;
		// With zero or negative remaining months no rate is looked up, and the credit before
		// rounding is recorded as 0.
		if (vehicle.getMonths() > 0)
		{
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT ,Convert.ToString(maximumRegisteredWeight));
				logger.Debug("maximumRegisteredWeight = " + Convert.ToString(maximumRegisteredWeight) + debugSuffix);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY , jurisdiction.getJurisdiction() + getFeeType() + getVehicleType() + Convert.ToString(0) + CarrierTypes.ALL  + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maximumRegisteredWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true)); 
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(),true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE , Convert.ToString(feeRate));
				logger.Debug("feeRate = " + Convert.ToString(feeRate));
			}
			else
			{
				int unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT,Convert.ToString(unladenWeight));
				logger.Debug("maximumRegisteredWeight = " + Convert.ToString(unladenWeight) + debugSuffix);
				int seats = vehicle.getSeats();
				int weightAmount = seats * 200 + unladenWeight;
				if (maximumRegisteredWeight > weightAmount)
				{
				weightAmount = maximumRegisteredWeight;
				}
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT ,Convert.ToString(weightAmount));
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY , jurisdiction.getJurisdiction() + getFeeType() + getVehicleType() + Convert.ToString(0) + CarrierTypes.ALL  + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(weightAmount) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(false));
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0, CarrierTypes.ALL, CommadityClasses.A,0, vehicle.getFeeComputationDate(), weightAmount, vehicle.getMonths(),false);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE , Convert.ToString(feeRate));
				logger.Debug("feeRate = " + Convert.ToString(feeRate));
			}
			double PercTravel = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL ,Convert.ToString(PercTravel));
			PercTravel = roundPercentageTravel(PercTravel);
			logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(PercTravel));

			if (ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService ()) || SupplementServiceTypes.AMEND_VEHICLE.Equals(response.getServiceType ()) || SupplementServiceTypes.WEIGHT_CHANGE.Equals(response.getServiceType()) )
			{
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE ,feeRate);
				oldFees = feeRate;
			}
			else
			{
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE , Convert.ToString(feeRate) + "*(" + PercTravel + "/" + 100 + ")");
				oldFees = feeRate * PercTravel / 100;
			}
		}
		response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, Convert.ToString(oldFees));
		logger.Debug("oldFees = " + Convert.ToString(oldFees) + debugSuffix);
		logger.Debug("VehicleFeeResponse = " + response + debugSuffix);
		logger.Debug("EXIT" + debugSuffix);
    }

    /// <summary>
    /// Rounds to cents with midpoints away from zero. It converts to decimal first, so a value such
    /// as 2.345 becomes 2.35.
    /// </summary>
    public override double roundFee(double r)
    {
        const int decimalPoints = 2;
        var rValue = Math.Round((decimal) r, decimalPoints, MidpointRounding.AwayFromZero);
        return (double) rValue;
    }

    /// <summary>
    /// Acts only for amend and weight-change work; other transactions leave the response unchanged.
    /// The double parameters are copies, so results reach the caller only through the response
    /// values set here.
    /// </summary>
    public override void roundFinalFees(double newFees, double creditFees, double finalFees, double excessCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement,VehicleFeeRequest request)
    {
		if (ServiceTypes.AMEND_VEHICLE.Equals(request.getQuery().getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(request.getQuery().getFeeCalcBusinessService()) || SupplementServiceTypes.AMEND_VEHICLE.Equals(response.getServiceType ()) ||  SupplementServiceTypes.WEIGHT_CHANGE.Equals(response.getServiceType()))
		{
			string creditFeeBTR = response.get(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC);
			double controlFee = 0;
			// A credit stored under CREDIT_FEE_WITHOUT_PERC replaces the passed credit and is
			// capped at the new fee. For example, new 800 with credit 1000 gives credit 800 and
			// excess 200.
			if (!StringUtils.isEmpty(creditFeeBTR))
			{
				controlFee = Convert.ToDouble(creditFeeBTR);
				creditFees = controlFee;
				if (creditFees > newFees)
				{
					excessCreditFees = creditFees - newFees;
					creditFees = newFees;
				}
			}

			// Keeps the capped credit before the travel percentage, for the excess calculation
			// below.
			double creditFeeExcess = creditFees;
			// For example, new 1000, credit 600 and 50 percent travel gives a final fee of 200.
			finalFees = (newFees - creditFees)*(jurisdiction.getPercentTravelNew()/100);
			response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees + "-" + creditFees + ") * (" + jurisdiction.getPercentTravelNew() + "/" + 100 + ")");
			response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, Convert.ToString(finalFees));
			finalFees = roundFee(finalFees);
			response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, Convert.ToString(finalFees));

			// The new fee after rounding is first set to the final fee, and is replaced below only
			// for a credit supplement.
			response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, Convert.ToString(finalFees));

			if (creditSupplement)
			{
				// The credit shown is the rounded new fee less the final fee. With 1000 at 50
				// percent and a final fee of 200 it is 500 - 200 = 300.
				newFees = roundToCents(newFees*jurisdiction.getPercentTravelNew()/100);
				response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, Convert.ToString(newFees));
				creditFees = newFees-finalFees;
				// A negative credit is folded into the new fee and the credit becomes zero.
				if (creditFees < 0)
				{
					newFees = newFees - creditFees;
					creditFees = creditFees - creditFees;
					response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, Convert.ToString(newFees));
				}
				response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, Convert.ToString(creditFees));

				// Continuing new 800, credit 1000 at 50 percent: final fee 0, new fee 400, credit
				// 400. The excess is (800 + 200) * 0.5 - 400 = 100.
				if (excessCreditFees > 0)
				{
					creditFeeExcess = (creditFeeExcess + excessCreditFees) * jurisdiction.getPercentTravelNew()/100;
					excessCreditFees = roundToCents(creditFeeExcess - creditFees);
					response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, Convert.ToString(excessCreditFees));
				}
			}
		}
    }

    /// <summary>
    /// Amend and weight-change new fees are returned unrounded, since roundFinalFees rounds them.
    /// This check looks only at the query's business service, not at the response's service type.
    /// </summary>
    public override double roundLogic(VehicleBase newVehicle, VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
    {
		if (ServiceTypes.AMEND_VEHICLE.Equals(response.getQuery().getFeeCalcBusinessService()) || ServiceTypes.WEIGHT_CHANGE.Equals(response.getQuery().getFeeCalcBusinessService()))
		{
			return response.getNewFees();
		}
		else
		{
			return newCalculator.roundFee(response.getNewFees());
		}
    }

    /// <summary>
    /// Trailers get a flat permanent trailer fee instead of a weight rate; the effective date is
    /// recorded alongside it.
    /// </summary>
    public override void getNewTrailerFee(com.welvidex.feecalc.busobj.Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
    {
	  logger.Debug("ENTRY getNewTrailerFee");
	  response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE,vehicle.getFeeComputationDateAsDate().ToShortDateString());
	  string feeRate = "0.00";
	  
	feeRate = getTrailerFee(vehicle,query);
	  response.set(HandCalcKeys.NEW_TRAILER_FEE_RATE, feeRate);
	  response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND , feeRate);
	  logger.Debug("EXIT getNewTrailerFee");
    }


    /// <summary>
    /// Looks up the single PermanentTrailerFee amount for the bill receipt month. If the returned
    /// map lacks that key, the indexer throws KeyNotFoundException.
    /// </summary>
    private string getTrailerFee(VehicleBase vehicle,com.welvidex.feecalc.busobj.Query query)
    {
		List<string> types = new List<string>();
		types.Add(AdminFeeTypesInFees.PermanentTrailerFee);

		Dictionary<string, decimal> adminFees = this.getAdminFees(types, Jurisdictions.NEBRASKA, DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
		
    	string feeRate = adminFees[AdminFeeTypesInFees.PermanentTrailerFee].ToString();

		return feeRate;
    }

  /// <summary>
  /// Returns whether sales tax applies to the vehicle. It starts from true and turns false for a
  /// claimed exemption, an option to purchase, or an old purchase flagged not to calculate. It also
  /// turns false for a cab card change that is not a new vehicle with ownership change Y.
  /// </summary>
  private bool salesTaxCharge(com.welvidex.feecalc.busobj.Query query, VehicleBase vehicle, string suppType, string serviceType, bool isNewVehicle, bool isChangeCabCard) 
  {
	MCSFeeDriverDAO vFeeDriverDAO = FeeDaoFactory.getMCSFeeDriverDAO();
    bool isExecutable = true;
    bool isClaimExempt = false;
   	bool optionToPurchase = false;
	bool applyTax = false;
    // A claimed exemption needs either a sales tax number with an exemption value, or one of the
    // four listed exemption codes.
    if (StringUtils.equalsIgnoreCase(vehicle.getClaimExemptFlag(), StringUtils.YES))
      isClaimExempt = (StringUtils.isNotBlank(vehicle.getSalesTaxNumber()) && StringUtils.isNotBlank(vehicle.getSalesTaxExemption().ToString())) || ((vehicle.getSalesTaxExemption() == 5 || vehicle.getSalesTaxExemption() == 6 || vehicle.getSalesTaxExemption() == 10 || vehicle.getSalesTaxExemption() == 11));
    else
      isClaimExempt = false;
    optionToPurchase = StringUtils.equalsIgnoreCase(vehicle.getClaimExemptFlag(), StringUtils.APPLIED) && StringUtils.equalsIgnoreCase(vehicle.getForm20DocF(), StringUtils.YES);

    // Compares against the current clock, not the bill receipt date, so the result depends on when
    // the calculation runs. It skips tax once more than six months have passed since purchase and
    // the calculate flag is NO.
    applyTax = DateTime.Compare(DateTime.Now, vehicle.NewPurchaseDate.AddMonths(6)) > 0 && StringUtils.equalsIgnoreCase(vehicle.getCalculateSalesTaxF(), StringUtils.NO);

    if (isClaimExempt || optionToPurchase || applyTax)
    {
      isExecutable = false;
    }
	if (isChangeCabCard && (!isNewVehicle || !StringUtils.equalsIgnoreCase(vehicle.IsOwnerShipChange, "Y")))
    {
      isExecutable = false;
    }
    return isExecutable;
  }
}

}
