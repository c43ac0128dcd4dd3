/*
 * Computes a vehicle's Ralbevik fee as a weight-based or flat registration fee plus a tax on
 * purchase price, both prorated by months and scaled by the jurisdiction's travel percentage.
 * getNewFees and getCreditFees run the same steps: getNewFees uses the new travel percentage and
 * the fleet effective date, and getCreditFees uses the old percentage and the fee computation
 * date. Neither returns a value; each writes every intermediate figure, its rate-table key and a
 * readable formula into the response under hand-calc keys. getFeeType, getVehicleType and
 * getCareerType supply the key fields for the weight-fee lookup, and roundFee rounds a result to
 * cents.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.me
{
    /**
     * Ralbevik fee calculator.
     */
    public abstract class RalbevikFeeCalculator : VehicleFeeCalculator {

	
	/// <summary>
	/// Every debug line in the fee methods ends with debugKey, so the entries for one vehicle and
	/// jurisdiction can be picked out of shared log output.
	/// </summary>
	private static readonly ILog logger = LogFactory.GetLogger(typeof(RalbevikFeeCalculator));
	
	/// <summary>
	/// The base jurisdiction fee is left empty; all Ralbevik amounts are produced by getNewFees and
	/// getCreditFees.
	/// </summary>
	public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
	{

	}

    /// <summary>
    /// Any vehicle type other than BS or LIGHT_TRUCK falls through to CF, including unknown types;
    /// a null type also gives CF because Equals is called on the constant, but a null vehicle
    /// throws.
    /// </summary>
    public virtual string getFeeType( VehicleBase vehicle)
	{

        if(VehicleTypes.BS.Equals(vehicle.getVehicleType()))
	     return FeeTypes.BF;
        else if(VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
	     return FeeTypes.GF;
        else
       	     return FeeTypes.CF;
    }

    /// <summary>
    /// Pairs with getFeeType: BS gives BF and BS, LIGHT_TRUCK gives GF and LIGHT_TRUCK, and every
    /// other type is looked up under TT rows.
    /// </summary>
    public  string getVehicleType (VehicleBase vehicle)
	{
        if(VehicleTypes.BS.Equals(vehicle.getVehicleType()))
          return  VehicleTypes.BS;
        else if(VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
          return VehicleTypes.LIGHT_TRUCK;
        else 
          return VehicleTypes.TT;
    }

   /// <summary>
   /// Ralbevik rates do not vary by carrier type, so every lookup uses the all-carriers row.
   /// </summary>
   public string getCareerType(VehicleBase vehicle)
	{
        return CarrierTypes.ALL;
    }

	/// <summary>
	/// Settings are read on each call, so the result follows any change to them at run time; the
	/// jurisdiction match ignores case.
	/// </summary>
	public override bool isCreditAllowedOnDelete() {
		
		// Credit on delete is granted only when the base jurisdiction is Ralbevik or stored credits
		// from foreign jurisdictions are enabled in settings.
		if(StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.RALBEVIK) || Settings.AllowForeignJurStoredCredit){
			return true;
		}else {
			return false;
		}
	}

	
	/// <summary>
	/// Both transfer checks return true unconditionally, with no settings lookup.
	/// </summary>
	public override bool isFleetToFleetTransferAllowed() {
		return true;
	}

	
	public override bool isBaseJurisAllowsCreditOnFleetTransfer() {
		return true;
	}


	/// <summary>
	/// Worked example: weight rate 600 for 6 months gives 300; tax rate 20 for 6 months gives 10,
	/// and 10/1000 of a 30000 price gives 300; at 50 percent travel, (300+300)*50/100 = 300 is
	/// stored as the unrounded new fee.
	/// </summary>
	public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
		                                     WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
		string debugKey = this.debugKey(vehicle, jurisdiction);
		logger.Debug("ENTRY" + debugKey);
		logger.Debug("Query = " + query + debugKey);
		logger.Debug("FleetBase = " + fleet + debugKey);
		logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
		logger.Debug("WeightGroup = " + weightGroup + debugKey);
		logger.Debug("VehicleBase = " + vehicle + debugKey);

		double feeRate = 0.0;
		double percentageTravel = jurisdiction.getPercentTravelNew();
		// The raw percentage is stored before rounding, so the hand-calc record shows both the
		// entered figure and, in the formula string, the rounded one actually used.
		response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentageTravel).ToString());
		
		percentageTravel = roundPercentageTravel(percentageTravel);
		logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
		
		// BS vehicles skip the weight lookup and get a flat annual 50, stored under the
		// registration-fee key rather than the weight-fee key.
		if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // Add the Variables needed for HandCalc
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,(maximumRegisteredWeight).ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
 
            // The key concatenates the same arguments passed to getFeeRate below, with no
            // separators, so the two must be changed together; C# prints the boolean as "False".
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
			
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),maximumRegisteredWeight, 12, false);
			
			// Prorates the annual rate by months, for example 600 over 6 months gives 300.
			feeRate = feeRate * vehicle.getMonths() / 12.0;
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (feeRate).ToString());
			logger.Debug("feeRate = " + feeRate + debugKey);
		} else {
			feeRate = 50;
			feeRate = feeRate * vehicle.getMonths() / 12.0;
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, (feeRate).ToString());
			logger.Debug("feeRate = " + feeRate + debugKey);
		}
		decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
		logger.Debug("purchasePrice = " + purchasePrice);
		// One is added to the years from getYearsInService, so a result of zero looks up the row
		// for one.
		int yrsSincePurchased = getyrs(vehicle, fleet) + 1;
		logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
        response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, (purchasePrice).ToString());
        response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, (yrsSincePurchased).ToString());

        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
        // The tax lookup uses fixed TR, AA and ALL values whatever the vehicle type, and passes
        // true where the weight lookup passes false.
        double taxFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
		
		taxFee = taxFee * vehicle.getMonths() / 12.0;
        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, (taxFee).ToString());

		// The formula must be recorded before the next line overwrites taxFee, since it shows the
		// prorated rate before scaling by purchase price.
		response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,  taxFee+ ("/" + 1000 +" *"+ purchasePrice));
		// The rate applies per 1000 of purchase price; the decimal price is converted back to
		// double for the arithmetic.
		taxFee = taxFee / 1000 *  (double)purchasePrice;
		response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE,(taxFee).ToString());

        response.set(HandCalcKeys.NEW_FEE_COMPUTE,"(" + feeRate + "+" + taxFee + ")*(" + percentageTravel + "/" + 100 + ")");
        // The travel percentage applies to the sum of both fees, not to each fee separately.
        double newFees = (feeRate + taxFee) * percentageTravel / 100.0;
		response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees).ToString());
		logger.Debug("newFees = " + newFees + debugKey);
        logger.Debug("VehicleFeeResponse = " + response + debugKey);
		logger.Debug("EXIT" + debugKey);

	}//End of getNewFees
	
	
	/// <summary>
	/// Mirrors getNewFees step by step but writes OLD_VEHICLE and CREDIT keys, so any change to one
	/// method's formula or key layout has to be made in both for new and credit amounts to stay
	/// comparable.
	/// </summary>
	public override void getCreditFees(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response) {
		string debugKey = this.debugKey(vehicle, jurisdiction);
		logger.Debug("ENTRY" + debugKey);
		logger.Debug("Query = " + query + debugKey);
		logger.Debug("FleetBase = " + fleet + debugKey);
		logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
		logger.Debug("WeightGroup = " + weightGroup + debugKey);
		logger.Debug("VehicleBase = " + vehicle + debugKey);

		double feeRate = 0.0;
		string supplementType = query.getSupplementType();

		double percentageTravel = jurisdiction.getPercentTravelOld();
        response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentageTravel).ToString());

		percentageTravel = roundPercentageTravel(percentageTravel);
		logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

		if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, (maximumRegisteredWeight).ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);            

			//Uses the Max Gross Registered wt.
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);

			feeRate = feeRate * vehicle.getMonths() / 12.0;
			
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (feeRate).ToString());
			logger.Debug("feeRate = " + feeRate + debugKey);
		} else {
			feeRate = 50;
			feeRate = feeRate * vehicle.getMonths() / 12.0;
           response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, (feeRate).ToString());
			logger.Debug("feeRate = " + feeRate + debugKey);
		}
		decimal purchasePrice = (decimal) vehicle.getPurchasePrice();
		logger.Debug("purchasePrice = " + purchasePrice);
		// getOldYrs measures years up to the fee computation date, where getNewFees measures up to
		// the fleet effective date.
		int yrsSincePurchased = getOldYrs(vehicle, fleet) + 1;
		logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
        response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE,(purchasePrice).ToString());
        response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, (yrsSincePurchased).ToString());

        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
        double taxFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);

        taxFee = taxFee * vehicle.getMonths() / 12.0;
        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, (taxFee).ToString());

		// Recorded before taxFee is overwritten below, for the same reason as in getNewFees.
		response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,  (taxFee + ("/" + 1000) + " *" +  purchasePrice));
       
        taxFee = taxFee / 1000 * (double) purchasePrice;
		
		response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE,(taxFee).ToString());

        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,("(" + feeRate + "+" + taxFee + ")*(" + percentageTravel + "/" + 100 + ")"));
        double oldFees = (feeRate + taxFee) * percentageTravel / 100.0;
		response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees).ToString());
		logger.Debug("oldFees = " + oldFees + debugKey);
        logger.Debug("VehicleFeeResponse = " + response + debugKey);
		logger.Debug("EXIT" + debugKey);

	}//End of getCreditFees
	
	
	
	/// <summary>
	/// The double is converted to decimal before rounding, so a value such as 2.345 rounds to 2.35
	/// rather than being affected by binary representation; halves go away from zero, so -1.005
	/// gives -1.01, and a double outside decimal's range throws OverflowException.
	/// </summary>
	public override double roundFee(double r) {
		int decimals = 2;
		decimal bd = decimal.Round((decimal)r, decimals,MidpointRounding.AwayFromZero);
        return (double) bd;
    }
	
	
	
	/// <summary>
	/// The fleet argument is not used; the model year is measured against the vehicle's fee
	/// computation date.
	/// </summary>
	public int getOldYrs(VehicleBase vehicle, FleetBase fleet) {
		return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()); 
	}
	
	/// <summary>
	/// The model year is measured against the fleet's effective date, so the same vehicle can get a
	/// different tax row here than in getOldYrs.
	/// </summary>
	public int getyrs(VehicleBase vehicle, FleetBase fleet) {
		return getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
	}	

    }//end of class
}
