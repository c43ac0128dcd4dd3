/*
 * Computes Saskatchewan new fees and credit fees for one vehicle, and writes each intermediate
 * value and formula into the response as a hand-calculation trace. getNewFees and getCreditFees
 * follow the same path. They count the days from the vehicle's fee computation date to the last
 * day of the fleet's expiry month, look up a base rate by maximum gross weight, and prorate it
 * over 365 days. They then apply the travel percentage, round to the dollar, and multiply by an
 * exchange rate when configured. A second lookup, keyed by years since purchase, gives a tax rate
 * applied to the purchase price, months and travel percentage. The two amounts are summed into the
 * before-round entry; BS vehicles also get a weight surcharge above 32000 kg.
 */
using System;
using System.Globalization;


using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.sk
{
    /// <summary>
    /// Abstract, so an instance always comes from a subclass such as
    /// SaskatchewanFeeCalculator01012000.
    /// </summary>
    public abstract class SaskatchewanFeeCalculator : VehicleFeeCalculator
    {

	/// <summary>
	/// One static logger for every instance; getNumberOfDays uses it for its parse error and the
	/// fee methods for their debug traces.
	/// </summary>
	private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator));

	public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
	{
	    // this method is empty since base fees calculation is different for each period
	}

	/// <summary>
	/// Converts to decimal before rounding so that values such as 2.345 round to 2.35 (away from
	/// zero) instead of suffering binary double error or banker's rounding; a NaN or infinite input
	/// makes Convert.ToDecimal throw OverflowException.
	/// </summary>
	public override double roundFee(double r)
	{
	    int decimals = 2;      
	    decimal temp = Convert.ToDecimal(r);
	    temp = decimal.Round(temp, decimals, MidpointRounding.AwayFromZero);
	    return (double)temp;
	}

	/// <summary>
	/// Rounds half away from zero to a whole amount, so 12.5 gives 13 and -12.5 gives -13; the fee
	/// methods apply it before the exchange rate, so a converted fee can still carry cents.
	/// </summary>
	public double roundtoNearestDollar(double r)
	{
	    int decimals = 0;     
	    decimal temp = decimal.Round((decimal)r, decimals, MidpointRounding.AwayFromZero);
	    return (double)temp;
	}

	/// <summary>
	/// Calculate the number of days for a vehicle
	/// </summary>
	private long getNumberOfDays(VehicleBase vehicle,FleetBase fleet)
	{
	    //#6553 - This method was using Months(1)  to calculate the number of days for the SK Calculation , 
	    //This is not correct as we are only using a day value and do a lookup for the fee rate , taking the fee day
	    //value and converting that into a year based value (eg: 2*(365/30)) this will result in the wrong value , 
	    //we need to use a 365 or 366.

	    var daysinMonth = new DateTime();
	    try
	    {
		// The end date is the last calendar day of the fleet expiry month, e.g. February 2024
		// gives 29 and the text "2/29/2024"; a month outside 1 to 12 makes DaysInMonth throw
		// ArgumentOutOfRangeException, which the FormatException handler does not catch.
		int days = DateTime.DaysInMonth((int)fleet.getFleetExpiryYear(),(int)fleet.getFleetExpiryMonth());
		String day = "" + days;
		String effDate =fleet.getFleetExpiryMonth() + "/" + day + "/" + fleet.getFleetExpiryYear();
		// Convert.ToDateTime parses with the invariant culture, which reads the month/day/year text
		// in that order; on FormatException end stays at DateTime's default
		// and the day count turns negative.
		daysinMonth = Convert.ToDateTime(effDate, CultureInfo.InvariantCulture);
	    }
	    catch (FormatException)
	    {
		logger.Error("Error in SK");
	    }
	    // The count is inclusive of both ends: a start equal to the end gives 1 day.
	    DateTime start = vehicle.getFeeComputationDateAsDate();
	    DateTime end = daysinMonth;
	    var difference = end - start;
	    // Example: start 1 March 2023, end 29 February 2024 is 365 days apart, plus 1 gives 366,
	    // which the check below turns into 365 so that rate * days / 365 never exceeds the full
	    // rate.
	    long days1 = difference.Days + 1;
	    //31.5.4 Back to adjusting 366 - calc is prorated and math shows error when full year is 366
	    if (days1 == 366)
	    {
		return 365;
	    }
	    else
	    {
		return days1;
	    }

	}

	/// <summary>
	/// The tax lookup always uses TR whatever the vehicle type; only the base fee type differs, BF
	/// for BS vehicles and CF for every other type.
	/// </summary>
	public String getFeeType(VehicleBase vehicle, Boolean isTax)
	{
	    //4.7 No more new (NF) as of 4.2.5 
	    //hence don't care about  vehicle.isNewForRenew()) as NF is not used in new calc

	    //#3099: As part of a reported bug , NF fees were used when we added a BS with Transfer. As a result we were going to 
	    //fee cal grid lookup that had no values and resulted in 0 value.
	    //Since NF is not being used with the new calc at all , I am removing any and all NF calls 
	    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
	    {
		if(isTax)
		{
		    return FeeTypes.TR;
		}else {
		    return FeeTypes.BF;
		}
	    }
	    else
	    {
		if(isTax)
		{
		    return FeeTypes.TR;
		}else {
		    return FeeTypes.CF;
		} 
	    }   
	}
	/// <summary>
	/// Every vehicle type other than BS is looked up in the rate grid as AA.
	/// </summary>
	public String getVehicleType(VehicleBase vehicle)
	{
	    //4.7 No more new (NF) as of 4.2.5 
	    //hence don't care about  vehicle.isNewForRenew()) as NF is not used in new calc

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
	/// These three overrides set fixed policy answers for this jurisdiction: no credit on delete,
	/// fleet-to-fleet transfer allowed, and no base-jurisdiction credit on fleet transfer.
	/// </summary>
	public override Boolean isCreditAllowedOnDelete()
	{
	    return false;
	}

	public override Boolean isFleetToFleetTransferAllowed()
	{
	    return true;
	}

	public override Boolean isBaseJurisAllowsCreditOnFleetTransfer()
	{
	    return false;
	}

	public override void getNewFees(Query query, FleetBase fleet,
		Jurisdiction jurisdiction, WeightGroupBase weightGroup,
		VehicleBase vehicle, VehicleFeeResponse response)
        {
	    // The key from debugKey is appended to each trace line of this call so its entries can be
	    // told apart from other vehicles and jurisdictions.
	    String debugKey = this.debugKey(vehicle, jurisdiction);
	    logger.Debug("ENTRY" + debugKey);

	    logger.Debug("Query = " + query + debugKey);
	    logger.Debug("FleetBase = " + fleet + debugKey);
	    logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
	    logger.Debug("WeightGroup = " + weightGroup + debugKey);
	    logger.Debug("VehicleBase = " + vehicle + debugKey);

	    //Calculate the Number of days and set that value in response
	    response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") + "");
	    // getNumberOfDays is called again for each formula and prorated value below; each call
	    // re-parses the expiry date and gives the same count as long as the vehicle and fleet do
	    // not change during the call.
	    response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet) + "");
	    //Get weight from Weightgroup
	    int MaximumGrossWeight = weightGroup.getWeight( vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
	    //Set the maximumGrossWeight for hand calculation
	    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight + "");
	    logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight + debugKey);

	    // When the flag is false the rate stays 1, so the multiplications below leave the fee
	    // unchanged and no exchange-rate entry is written.
	    Boolean needUSCvrt = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
	    double exchangeRate = 1;
	    if (needUSCvrt)
	    {
		exchangeRate = query.getExchangeRate();
		response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + exchangeRate);
	    }
	    logger.Debug("exchangeRate = " + exchangeRate);
	    
	    double purchasePrice = vehicle.getPurchasePrice();
	    response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
	    logger.Debug("purchasePrice = " + purchasePrice);

	    //fix year calc, was off by one when rounding 		
	    int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
	    logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
	    response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yrsSincePurchased);

	    // The raw percentage is written to the response before roundPercentageTravel changes it,
	    // so the trace shows both the entered and the rounded value.
	    double mileagePercentage = jurisdiction.getPercentTravelNew();
	    response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
	    mileagePercentage = roundPercentageTravel(mileagePercentage);
	    logger.Debug("After rounding Mileage Percentage = "
		    + mileagePercentage);

	    //setBaseJurisdictionFees 
	    double cfvalue = 0;
	    double weight = 0;

	    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
	    {
		// The key text joins the same arguments passed to getFeeRate; the trailing 12 and false
		// are appended as text, giving for example "...7717512False".
		response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
			jurisdiction.getJurisdiction()
			+ getFeeType(vehicle, false)
			+ getVehicleType(vehicle)
			+ "0"
			+ CarrierTypes.ALL
			+ CommadityClasses.A
			+ "0"
			+ vehicle.getFeeComputationDate()
			+ MaximumGrossWeight
			+ 12 + false);
		cfvalue = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false),
			getVehicleType(vehicle), 0, CarrierTypes.ALL,
			CommadityClasses.A, 0, vehicle
			.getFeeComputationDate(),
			MaximumGrossWeight, 12, false);
		response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, ""
			+ cfvalue);
		response.set(
			HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA,
			cfvalue + "*" + getNumberOfDays(vehicle, fleet) + "/" + "365");
		// Example: rate 400 and 182 days gives 400 * 182 / 365 = 199.45.
		cfvalue = cfvalue * getNumberOfDays(vehicle, fleet) / 365;
	   	
		response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, "" + cfvalue);
		response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, MaximumGrossWeight + "/" + 2.205);
		// Weight in the grid is divided by 2.205 to get kilograms, e.g. 77175 gives 35000 kg.
		weight = (MaximumGrossWeight / 2.205);

		// Above 32000 kg each extra 1000 kg adds 75 to the fee, so 3000.5 kg gives 225.04,
		// while 950.2 kg gives 71.27.
		if (weight > 32000)
		{
		    weight = weight - 32000;
		    weight = weight / 1000;
		    weight = weight * 75;
		    cfvalue = cfvalue + weight;
		    // The surcharge is added to the prorated fee before the percentage and rounding: 35000
		    // kg adds 3 * 75 = 225, and (199.45 + 225) at 50 percent is 212.23, which rounds to
		    // 212 before the exchange rate is applied.
		    cfvalue = roundtoNearestDollar(cfvalue * mileagePercentage / 100) * exchangeRate;
		    
		}
		else
		{
		    if (needUSCvrt)
		    {
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,
				cfvalue + "*(" + mileagePercentage + "/"
				+ 100 + ")*" + exchangeRate);
		    }
		    else
		    {
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,
				cfvalue + "*(" + mileagePercentage + "/"
				+ 100 + ")");
		    }
		    // Example: 199.45 at 50 percent is 99.73, which rounds to 100, and with an exchange
		    // rate of 0.8 the seat fee becomes 80.
		    cfvalue = roundtoNearestDollar(cfvalue * mileagePercentage / 100) * exchangeRate;
		    
		}
   	
		response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + cfvalue);

	    }
	    else
	    {
		response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
			jurisdiction.getJurisdiction()
			+ getFeeType(vehicle, false)
			+ getVehicleType(vehicle)
			+ "0"
			+ CarrierTypes.ALL
			+ CommadityClasses.A
			+ "0"
			+ vehicle.getFeeComputationDate()
			+ MaximumGrossWeight
			+ 12 + false);
		cfvalue = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false),
			getVehicleType(vehicle), 0, CarrierTypes.ALL,
			CommadityClasses.A, 0, vehicle
			.getFeeComputationDate(),
			MaximumGrossWeight, 12, false);
		response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, ""
			+ cfvalue);
		response.set(
			HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA,
			cfvalue + "*" + getNumberOfDays(vehicle, fleet) + "/" + "365");
		// Non-BS vehicles get no weight surcharge; the fee is only prorated, scaled by percentage,
		// rounded and converted.
		cfvalue = cfvalue * (double)getNumberOfDays(vehicle, fleet) / 365;
		response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, "" + cfvalue);	
		if (needUSCvrt)
		{
		    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
			    cfvalue + "*(" + mileagePercentage + "/"
			    + 100 + ")*" + exchangeRate);
		}
		else
		{
		    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
				 cfvalue + "*(" + mileagePercentage + "/"
			    + 100 + ")");
		}
		cfvalue = roundtoNearestDollar(cfvalue * mileagePercentage / 100) * exchangeRate;
		response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, ""
			+ cfvalue);
	    }
	    double taxvalue = 0;
	    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
		    jurisdiction.getJurisdiction()
		    + getFeeType(vehicle, true)    
		    + getVehicleType(vehicle)
		    + "0"
		    + CarrierTypes.ALL
		    + CommadityClasses.A
		    + "0"
		    + vehicle.getFeeComputationDate()
		    + yrsSincePurchased
		    + 12 + true);
	    // The tax grid is indexed by vehicle age in the slot the base fee uses for weight, and
	    // with true in the last argument instead of false.
	    taxvalue = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
		    getVehicleType(vehicle), 0, CarrierTypes.ALL,
		    CommadityClasses.A, 0, vehicle
		    .getFeeComputationDate(), yrsSincePurchased,
		    12, true);
	    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + taxvalue);

	    response.set(
		    HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,
		    purchasePrice + "*" + taxvalue + "/1000*"
		    + vehicle.getMonths() + "/" + 12 + "*("
		    + mileagePercentage + "/" + 100 + ")");
	    // Tax uses the vehicle's months rather than the day count. Example: price 50000, rate 10,
	    // 6 months, 40 percent gives 500, then 250, then 100; the result is not rounded here.
	    taxvalue = ((purchasePrice * taxvalue) / 1000)
		    * vehicle.getMonths() / 12 * mileagePercentage / 100;

	    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxvalue);

	    response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxvalue + "+" + cfvalue);
	    // The sum is stored only as text entries in the response; this method returns nothing.
	    double newFees = taxvalue + cfvalue;

	    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
	    logger.Debug("newFees = " + newFees + debugKey);
	    logger.Debug("VehicleFeeResponse = " + response + debugKey);
	    logger.Debug("EXIT" + debugKey);
        }

	public override void getCreditFees(Query query, FleetBase fleet,
		Jurisdiction jurisdiction, WeightGroupBase weightGroup,
		VehicleBase vehicle, VehicleFeeResponse response)
        {
	    String debugKey = this.debugKey(vehicle, jurisdiction);
	    logger.Debug("ENTRY" + debugKey);
	    logger.Debug("Query = " + query + debugKey);
	    logger.Debug("FleetBase = " + fleet + debugKey);
	    logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
	    logger.Debug("WeightGroup = " + weightGroup + debugKey);
	    logger.Debug("VehicleBase = " + vehicle + debugKey);

	    //setBaseJurisdictionFees
	    double oldfees = 0;
	    // With zero or negative months nothing is computed, and the credit before rounding is
	    // recorded as 0.
	    if (vehicle.getMonths() > 0)
	    {
		response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") + "");
		response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet) + "");
		int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight + "");
		logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight + debugKey);

		// Read here because it decides further down whether the tax part of the credit is
		// computed.
		string supplementType = query.getSupplementType();

		Boolean needUSCvrt = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
		double exchangeRate = 1;
		if (needUSCvrt)
		{
		    exchangeRate = query.getExchangeRate();
		    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, "" + exchangeRate);
		    logger.Debug("exchangeRate = " + exchangeRate + "");
		}
		double purchasePrice = vehicle.getPurchasePrice();
		response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
		logger.Debug("purchasePrice = " + purchasePrice + "");
		
		//fix year calc , was off by one when rounding 		
		int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
		logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
		
		response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);
		// The credit uses the old travel percentage, which is recorded raw before rounding as on
		// the new-fee side.
		double mileagePercentage = jurisdiction.getPercentTravelOld();
		response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
		mileagePercentage = roundPercentageTravel(mileagePercentage);
		logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

		double cfvalue = 0;
		double weight = 0;
		if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
		    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
			    jurisdiction.getJurisdiction()
			    + getFeeType(vehicle, false)
			    + getVehicleType(vehicle)
			    + "0"
			    + CarrierTypes.ALL
			    + CommadityClasses.A
			    + "0"
			    + vehicle.getFeeComputationDate()
			    + MaximumGrossWeight
			    + 12 + false);
		    cfvalue = getFeeRate(jurisdiction.getJurisdiction(),
			    getFeeType(vehicle, false),
			    getVehicleType(vehicle), 0,
			    CarrierTypes.ALL,
			    CommadityClasses.A, 0,
			    vehicle
			    .getFeeComputationDate(),
			    MaximumGrossWeight, 12, false);
		    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, ""
			    + cfvalue);
		    response.set(
			    HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA,
			    cfvalue + "*" + getNumberOfDays(vehicle, fleet) + "/" + "365");
		    cfvalue = cfvalue * getNumberOfDays(vehicle, fleet) / 365;
			
		    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, "" + cfvalue);
		    response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, MaximumGrossWeight + "/" + 2.205);
		    weight = MaximumGrossWeight/2.205;
		    // Same 32000 kg surcharge rule and order of steps as for new fees.
		    if (weight > 32000)
		    {
			weight = weight - 32000;
			weight = weight / 1000;
			weight = weight * 75;
			cfvalue = cfvalue + weight;
			cfvalue = roundtoNearestDollar(cfvalue * mileagePercentage / 100) * exchangeRate;
		     
		    }
		    else
		    {
			if (needUSCvrt)
			{
			    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA,
				    cfvalue + "*(" + mileagePercentage + "/"
				    + 100 + ")*" + exchangeRate);
			}
			else
			{
			    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA,
				    cfvalue + "*(" + mileagePercentage + "/"
				    + 100 + ")");
			}
			cfvalue = roundtoNearestDollar(cfvalue * mileagePercentage / 100) * exchangeRate;
		    }
		    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, ""
			    + cfvalue);

		}
		else
		{
		    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
			    jurisdiction.getJurisdiction()
			    + getFeeType(vehicle, false)
			    + getVehicleType(vehicle)
			    + "0"
			    + CarrierTypes.ALL
			    + CommadityClasses.A
			    + "0"
			    + vehicle.getFeeComputationDate()
			    + MaximumGrossWeight
			    + 12 + false);
		    cfvalue = getFeeRate(jurisdiction.getJurisdiction(),
			    getFeeType(vehicle, false),
			    getVehicleType(vehicle), 0,
			    CarrierTypes.ALL,
			    CommadityClasses.A, 0,
			    vehicle
			    .getFeeComputationDate(),
			    MaximumGrossWeight, 12, false);
		    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, ""
			    + cfvalue);
		    response.set(
			    HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA,
			    cfvalue + "*" + getNumberOfDays(vehicle, fleet) + "/" + "365");
		    cfvalue = cfvalue * getNumberOfDays(vehicle, fleet) / 365;
		    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, "" + cfvalue);
		    if (needUSCvrt)
		    {
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
				cfvalue + "*(" + mileagePercentage + "/"
				+ 100 + ")*" + exchangeRate);
		    }
		    else
		    {
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
			    cfvalue + "*(" + mileagePercentage + "/"
				+ 100 + ")");
		    }
		    cfvalue = roundtoNearestDollar(cfvalue * mileagePercentage / 100) * exchangeRate;
		    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, ""
			    + cfvalue);
		}

		double taxvalue = 0;

		// For an add-with-transfer supplement the tax lookup is skipped and taxvalue stays 0, so
		// the credit is the base fee alone.
		if (!SupplementServiceTypes.ADD_WITH_TRANSFER
			.Equals(supplementType))
		{
		    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
			    jurisdiction.getJurisdiction()
			    + getFeeType(vehicle, true)   
			    + getVehicleType(vehicle)
			    + "0"
			    + CarrierTypes.ALL
			    + CommadityClasses.A
			    + "0"
			    + vehicle.getFeeComputationDate()
			    + yrsSincePurchased
			    + 12 + true);
		    taxvalue = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
			    getVehicleType(vehicle), 0, CarrierTypes.ALL,
			    CommadityClasses.A, 0, vehicle
			    .getFeeComputationDate(),
			    yrsSincePurchased,
			    12, true);
		    response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxvalue);

		    response.set(
			    HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,
			    purchasePrice + "*" + taxvalue + "/1000*"
			    + vehicle.getMonths() + "/" + 12 + "*("
			    + mileagePercentage + "/" + 100 + ")");
		    taxvalue = ((purchasePrice * taxvalue) / 1000)
			    * vehicle.getMonths() / 12 * mileagePercentage
			    / 100;

		    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxvalue);
		}

		response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxvalue + "+"
			+ cfvalue);
		// Only this branch changes oldfees from its initial 0.
		oldfees = taxvalue + cfvalue;
	    }

	    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldfees);

	    logger.Debug("oldFees = " + oldfees + debugKey);
	    logger.Debug("VehicleFeeResponse = " + response + debugKey);
	    logger.Debug("EXIT" + debugKey);
	}

    }
}
