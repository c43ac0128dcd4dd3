/*
 * Applies New York fee rules on top of VehicleFeeCalculator. calculateBaseJurisFee builds the
 * admin fee map: cab card, plate, tear and the county vehicle use taxes. getNewFees and
 * getCreditFees look up a rate with getFeeRate and prorate it by percentage of travel. When the
 * jurisdiction is the query's base jurisdiction, they also split off a DHBTF share and derive
 * clean-air, EMM and MTA amounts, all written into the VehicleFeeResponse under HandCalcKeys
 * entries, some of which later steps read back. County decisions rest on a FeeDriver string of the
 * form first~second, and consumeCreditFee and its error-correction twin choose county (EXT) or
 * internal (INT) credit and record how much is consumed.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;


namespace com.welvidex.feecalc.juris.ny
{
    /// <summary>
    /// Parent calculator that handles New York state specific fee calculation.
    /// </summary>
    public abstract class NewYorkFeeCalculator : VehicleFeeCalculator{
	    
	    private static readonly ILog logger = LogFactory.GetLogger(typeof(NewYorkFeeCalculator));

	    /// <summary>
    /// "MTAM
    /// CTD" for NY-86244
    /// </summary>
    private string[] countiesForMTAMCTD = {"WEST", "SUFF", "ROCK", "PUTN", "ORAN", "NASS", "DUTC", "BRON", "KING", "NEWY", "QUEE", "RICH"};
	   
	    
	    /// <summary>
	    /// "MTAM
	    /// CTD" for NY-124975
	    /// </summary>
	    private string[] countiesForNYCCUT = {"KING", "QUEE", "NEWY", "RICH", "BRON"};
	    
	   /// <summary>
	    /// These counties need Highway Use Tax
	    /// For NY
	    /// </summary>
	    protected string[] u = {"ALBA", "ALLE", "BROO", "CATT", "CHAU", "CHEM", "CLIN", "CORT", "DUTC", "ERIE", "FRAN", "GENE", "LIVI", "MADI", "MONR", "NASS", "NIAG", "ONEI", "ONON", "ORLE", "OSWE", "PUTN", "RENS", "ROCK", "SCHE", "SCHU", "STEU", "SUFF", "SULL", "TIOG", "TOMP", "WARR", "WASH", "WEST", "WYOM", "YATE", "ULST"};

	    /// <summary>
	    /// These are the counties which the sub admin fee type "CAF" should be calculated with respect to
	    /// NY-106238
	    /// </summary>

	    private string[] countiesForCAF = {"KING", "QUEE", "BRON", "NASS", "SUFF", "RICH", "WEST", "ROCK", "NEWY"};
	    /// <summary>
	    /// Returns list of counties of New York to which Highway Use Tax applies.
	    /// These node-81845
	    /// counties need Highway Use Tax
	    /// </summary>
	    /// <returns>list of counties</returns>
	    public virtual string[] CountiesForHUT
	    {
		    get { return u; }
	    }
	    
	    /// <summary>
	    /// Calculates the base jurisdiction fee.
	    /// Also calculates Admin Fees. Delete Vehicle service types don't get Cab Card or Tear fees.
	    /// </summary>
	    /// <param name="request">VehicleFeeRequest</param>
	    /// <param name="response">VehicleFeeResponse</param>
	    public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
	    {
		    logger.Debug("ENTRY");
		    //Apply Cab card fee to NY AddVeh,NFL & NewReg of regular Fleet/Owner-67250
		   //  Added supType craeted some issue,hence for this fix added supType and serviceType
            string supplementType = request.getSupplementType();
		    // The supplement type comes from the request and the service type from the vehicle
		    // fee; both are needed because a COMBINED or RENEWAL supplement carries the actual
		    // vehicle action in its service type.
		    string serviceType = request.getVehicleFee().getServiceType();
		    logger.Debug("supplementType = " + supplementType);
		    logger.Debug("serviceType = " + serviceType);
		    VehicleBase vehicleBase = request.getVehicleFee().getNewVehicleBase();
		    // Fee names are collected first so that all of them are looked up in a single
		    // getAdminFees call.
		    List<string> AdminFeeNames = new List<string>();
		    bool hasTear = request.getQuery().TearFlag;//NY-94486 Tear Fee applied
			FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
		    // The driver returns both counties in one string separated by '~'; the string must
		    // contain a '~', or the [1] index below throws IndexOutOfRangeException.
		    String temp = driver.getFleetPhysicalAddrCounty(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth());
		    // The first part is only ever appended to the VehicleUseTax fee name, so it selects
		    // which county's tax rate is looked up.
		    String mailCnty = temp.Split('~')[0];
		    // The second part is what the county arrays are matched against to decide whether the
		    // NYC bus tax or the highway use tax applies.
		    String county = temp.Split('~')[1];

		    // A vehicle counts as deleted when the supplement itself is DELETE_VEHICLE, or when a
		    // COMBINED or RENEWAL supplement carries DELETE_VEHICLE as its service type; deleted
		    // vehicles get neither cab card fee.
		    if (!(SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)
			|| (SupplementServiceTypes.COMBINED.Equals(supplementType)
				&& SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType)) ||
				(SupplementServiceTypes.RENEWAL.Equals(supplementType)
                && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType)))){
			    AdminFeeNames.Add(AdminFeeTypesInFees.CabCard);
			    AdminFeeNames.Add(AdminFeeTypesInFees.DHBTFCabCard);
		    }
		    // The plate fee is requested only when the new vehicle base flags a new plate with
		    // exactly "Y"; a lowercase "y" does not match.
		    if (vehicleBase.NewPlateF == "Y"){
			    AdminFeeNames.Add(AdminFeeTypesInFees.PlateFee);
		    }
		    
		    
		    // Same delete test as above, so a deleted vehicle gets no tear fee even when a tear
		    // was requested.
		    if(!(SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)
			    || (SupplementServiceTypes.COMBINED.Equals(supplementType) && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType))
			    || (SupplementServiceTypes.RENEWAL.Equals(supplementType) && SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType)))){
			    // Either the query's TearFlag or the vehicle's own TearInd of "Y" is enough to
			    // request the tear fee.
			    if (hasTear || vehicleBase.TearInd == "Y" )
			    {
				    AdminFeeNames.Add(AdminFeeTypesInFees.TearFee);
			    }
		    }
		    
		    if (AdminFeeNames != null && !AdminFeeNames.Equals(""))
		    {
                // Starts empty so the tax blocks below always have a map to add to, and the
                // response receives an empty map when no fee names were collected.
                Dictionary<string, decimal> adminFees = new Dictionary<string, decimal>();
                if (AdminFeeNames.Count > 0)
                {
                    // Rates are looked up for NY at the bill receipt date reduced to year and
                    // month.
                    adminFees = getAdminFees(AdminFeeNames, "NY", DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                }

            
			    //NY-117639 Starts
			    //NY-124975 MTAM CTD
			    if (StringUtils.equalsIgnoreCaseOr(county, countiesForNYCCUT) && vehicleBase.getVehicleType().Equals(VehicleTypes.BS)) {
				    // Only add, new registrant, NFL and renewal supplements, or a COMBINED
				    // supplement adding a vehicle, qualify for this tax.
				    if (SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) 
						    || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType)
						    || SupplementServiceTypes.NFL.Equals(supplementType)
						    || SupplementServiceTypes.RENEWAL.Equals(supplementType)
						    || (SupplementServiceTypes.COMBINED.Equals(supplementType) 
								    && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType)))
				    {
					    // Only buses with 15 to 99 seats inclusive pay this tax; a 14-seat or a
					    // 100-seat bus skips it.
					    if (vehicleBase.getSeats() >= 15 && vehicleBase.getSeats() <= 99){
                            List<string> busNYCCUT = new List<string>();
                            busNYCCUT.Add(AdminFeeTypesInFees.VehicleUseTax + mailCnty);
                            // The returned map must contain exactly the VehicleUseTax-plus-county
                            // key, or the indexer below throws KeyNotFoundException.
                            Dictionary<string, decimal> busNYCCUTSet = getAdminFees(busNYCCUT, "NY", DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
						    decimal dhbtfCutAmt = 0;
						    //NY-126077
						    decimal cutlAmount = busNYCCUTSet[AdminFeeTypesInFees.VehicleUseTax + mailCnty];
						    // The yearly amount is prorated by the vehicle's months in decimal
						    // arithmetic; for example 120 over 6 months gives 120 / 12 * 6 = 60.
						    dhbtfCutAmt = (cutlAmount / 12m) * vehicleBase.getMonths();
						    // The NYC list and the default HUT list share no county, so with the
						    // shown arrays at most one of the two tax blocks adds this key;
						    // Dictionary.Add throws ArgumentException if the key is already
						    // present.
						    adminFees.Add(AdminFeeTypesInFees.VehicleUseTax + mailCnty, dhbtfCutAmt);
					    }
				    }
			    }
			    //NY-124975 MTAM CTD
			    
		     
		        
			    //NY-117639 Ends. NY-104629
               //NY-123099 Restore HUT the Admin Fee for Delete Vehicle and Bs over 15 when the jur is removed. 
				  //NY-123099 Starts Restore HUT the Admin Fee for Delete Vehicle and Bs over 15 when the jur is removed. 
				  
				  //NY-125643 Starts
				    
				    if((SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) 
						    || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType)
						    || SupplementServiceTypes.NFL.Equals(supplementType)
						    || SupplementServiceTypes.RENEWAL.Equals(supplementType)
						    || (SupplementServiceTypes.COMBINED.Equals(supplementType) 
								    && SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType)))  
				    || (SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) || (SupplementServiceTypes.COMBINED.Equals(supplementType) &&SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType)) ))
					    if(StringUtils.equalsIgnoreCaseOr(county, CountiesForHUT))
					    {//NY-125643 Corrected the code bug
                            // Reached when the supplement adds, renews or newly registers a
                            // vehicle, or deletes one, and the county is in CountiesForHUT; the
                            // outer if has no braces and governs only the inner if that owns this
                            // block.
                            List<string> mHifNY = new List<string>();
                            mHifNY.Add(AdminFeeTypesInFees.VehicleUseTax + mailCnty);
                            Dictionary<string, decimal> mHifNYSet = getAdminFees(mHifNY, "NY", DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
						    //NY-126077
           					decimal mAMNY = 0;


						    // For New York based delete supplements, getMonths counts months from
						    // when the vehicle was added up to the registration month; otherwise
						    // it returns the vehicle's months.
						    int monthsDifference = getMonths(vehicleBase, request.getQuery(), response);

						    decimal flatHDNY = mHifNYSet[AdminFeeTypesInFees.VehicleUseTax + mailCnty];
						    // Example: a yearly rate of 120 with 9 months gives 120 / 12 * 9 = 90.
						    mAMNY = (flatHDNY / 12m) * monthsDifference;

						    // Deletes store the prorated amount negated, so the example above is
						    // stored as -90.
						    if(SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) || (SupplementServiceTypes.COMBINED.Equals(supplementType) &&	SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType ))) {
                              mAMNY = -mAMNY;
                          } 
						    adminFees.Add(AdminFeeTypesInFees.VehicleUseTax + mailCnty, mAMNY);
					    }
				  //NY-125643 Ends
                  //NY-123099 Ends
			    
			    
			    logger.Debug("AdminFeeMap = " + adminFees);
			    // The map is handed to the response whether or not any fee was added to it.
			    response.setAdminFeeMap(adminFees);
		    }
		    else{
			    logger.Debug("No Admin Fee calculated for  SuplementType= " + supplementType + " ServiceType:" + serviceType);
		    }

    		logger.Debug("EXIT");
	    }
	    
	    /// <summary>
	    /// Customized rounding of Fee. Round half-up.
	    /// </summary>
	    /// <param name="r">fee</param>
	    /// <returns>fee after XXXX.XX rounding</returns>
	    public override double roundFee(double r)
	    {
		    int ROUND_SCALE = 2;
		    // The double is converted to decimal before rounding, so midpoint ties are judged on
		    // the decimal value; AwayFromZero turns 2.345 into 2.35 and -2.345 into -2.35.
		    decimal rounded = Decimal.Round((decimal)r, ROUND_SCALE, MidpointRounding.AwayFromZero);

            // Converting back to double gives the nearest double to the two-place decimal, which
            // may not be exactly representable.
            return (double)rounded;
	    }
	    
	    /// <summary>
	    /// Maps the vehicle type to a fee type for the rate lookup. BS gives BF and LIGHT_TRUCK
	    /// gives GF. TT, RT, WR and TR give CF, and CR gives CF only under a Connecticut base
	    /// jurisdiction, because &amp;&amp; binds tighter than ||. Every other type, ST included,
	    /// falls to TF.
	    /// </summary>
	    public  string getFeeType(VehicleBase vehicle)
	    {
		    
		    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		    {
			    return FeeTypes.BF;
            }
		    else if (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
		    {
			    return FeeTypes.GF;
            }
		    else if (VehicleTypes.TT.Equals(vehicle.getVehicleType()) || VehicleTypes.RT.Equals(vehicle.getVehicleType()) || VehicleTypes.WR.Equals(vehicle.getVehicleType())
                     || VehicleTypes.TR.Equals(vehicle.getVehicleType()) 
				   || StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.CONNECTICUT) && VehicleTypes.CR.Equals(vehicle.getVehicleType()))
		    {
			    return FeeTypes.CF;
            }
		    else if (VehicleTypes.ST.Equals(vehicle.getVehicleType()))
		    {
			    return FeeTypes.TF;
            }
		    else {
			    return FeeTypes.TF;
            }
            
	    }
	    
	    /// <summary>
	    /// Gives the vehicle type used as a rate-table key. RT and TR fold into TT, and CR folds
	    /// into TT only under a Connecticut base jurisdiction. WR stays WR here, unlike in
	    /// getFeeType, and any unlisted type becomes "FT".
	    /// </summary>
	    public string getVehicleType(VehicleBase vehicle)
	    {
		    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		    {
			    return VehicleTypes.BS;
		    }
		    else if (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
		    {
			    return VehicleTypes.LIGHT_TRUCK;
		    }
		    else if (VehicleTypes.TT.Equals(vehicle.getVehicleType()) || VehicleTypes.RT.Equals(vehicle.getVehicleType()) || VehicleTypes.TR.Equals(vehicle.getVehicleType())
			    || StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.CONNECTICUT) && VehicleTypes.CR.Equals(vehicle.getVehicleType()))
		    {
			    return VehicleTypes.TT;
		    }
		    else if (VehicleTypes.WR.Equals(vehicle.getVehicleType()))
		    {
			    return VehicleTypes.WR; 
		    }
		    else if(VehicleTypes.ST.Equals(vehicle.getVehicleType()))
		    {
                return VehicleTypes.ST; 
            }
		    else
		    {
			    return "FT";
		    }
	    }
	    
	    /// <summary>
	    /// Returns "H" only when the fleet's commodity class is H and the vehicle is a light truck,
	    /// TR, RT or TT, or a CR under a Connecticut base jurisdiction. Every other case gets "A",
	    /// including a vehicle temporarily set to WR for the wrecker rate.
	    /// </summary>
	    public string getCommodityClass(FleetBase fleet, VehicleBase vehicle)
	    {
		    if (CommadityClasses.H.Equals(fleet.getCommadityClass()) && (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType())
			    || VehicleTypes.TR.Equals(vehicle.getVehicleType()) || VehicleTypes.RT.Equals(vehicle.getVehicleType()) || VehicleTypes.TT.Equals(vehicle.getVehicleType())
			    || StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.CONNECTICUT) && VehicleTypes.CR.Equals(vehicle.getVehicleType())))
		    {
			    return "H";
		    }
		    else {
			    return "A";
		    }
	    }
	    
	    /// <summary>
	    /// Credit on delete is allowed whenever the configured base jurisdiction is New York, and
	    /// otherwise only when the foreign-jurisdiction stored credit setting is on.
	    /// </summary>
	    public override Boolean isCreditAllowedOnDelete() {
		    if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NEW_YORK) || Settings.AllowForeignJurStoredCredit) {
			    return true;
		    }
		    else {
			    return false; 
		    }
	    }
	    
	     /// <summary>
	     /// Both fleet transfer checks below return true without any condition.
	     /// </summary>
	     public override Boolean isFleetToFleetTransferAllowed() {
		    return true;
	    }

         public override Boolean isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }
	    
	    /// <summary>
	    /// Calculates the New Fees for New York, including Bus and Wrecker vehicle types.
	    /// </summary>
	    public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
		    string dbgKey = debugKey(vehicle, jurisdiction);
		    logger.Debug("ENTRY" + dbgKey);
		    logger.Debug("Query = " + query + dbgKey);
		    logger.Debug("FleetBase = " + fleet + dbgKey);
		    logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
		    logger.Debug("WeightGroup = " + weightGroup + dbgKey);
		    logger.Debug("VehicleBase = " + vehicle + dbgKey);
		    

		    double purchasePrice = vehicle.getPurchasePrice();
		    logger.Debug("purchasePrice = " + purchasePrice);
		    // Years in service are measured up to the fleet's effective date, whereas
		    // getCreditFees measures to the vehicle's fee computation date.
		    int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
		    logger.Debug("yrsSincePurchased = " + yrsSincePurchased);

		    response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
		    response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);


		    // Maximum gross weight comes from the weight group for this jurisdiction and is the
		    // lookup quantity for every non-bus rate.
		    int maxGross = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGross);
		    logger.Debug("MaximumGrossWeight = " + maxGross + dbgKey);

		    double percentageTravel = jurisdiction.getPercentTravelNew();
		    // The unrounded percentage is recorded for the hand calculation; all later arithmetic
		    // uses the rounded value.
		    response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
		    percentageTravel = roundPercentageTravel(percentageTravel);
		    logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

		    bool isWreckerTow = false;
		    // A vehicle is treated as a wrecker when its special use field is non-empty and
		    // matches "W" through equalsIgnoreCaseOr; the bus branch below ignores this flag.
		    if (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W")) {
			    isWreckerTow = true;
		    }

		    if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
			    int seats = (vehicle.getSeats());
                double seatFee = 0;
                // The recorded key string mirrors the arguments of the getFeeRate call that
                // follows, with seats in place of weight and commodity class fixed to A, so the
                // hand calculation shows which rate row was used.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + "" + true));
                seatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,	0, vehicle.getFeeComputationDate(), seats,vehicle.getMonths(), true);

			    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + seatFee);
			    logger.Debug("feeRate = " + seatFee + dbgKey);
			    
			 
			    //NY-118418
			    response.set(HandCalcKeys.NEW_FEE_COMPUTE, (seatFee + "*(" + percentageTravel + "/" + 100 + ")"));
			    // Example: a seat rate of 400 with 50 percent travel gives 400 * 50 / 100 = 200.
			    double newFees = (seatFee * percentageTravel) / 100;
			    
			    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			    logger.Debug("newFees = " + newFees + dbgKey);
			    logger.Debug("VehicleFeeResponse = " + response + dbgKey);
			    logger.Debug("EXIT" + dbgKey);
		    }
		    else {
			    double feeRate = 0;
			    double newFees = 0;
			    // The original type is saved because the wrecker branch rewrites the vehicle's
			    // type, and getFeeType, getVehicleType and getCommodityClass all read it.
			    string vehicleTypeOriginal = vehicle.getVehicleType(); //RT bug 11754
			    if (isWreckerTow) {
				    // With WR set, the helpers return CF, WR and A, so the wrecker rate row is
				    // looked up by maxGross.
				    vehicle.setVehicleType(VehicleTypes.WR);
				    response.set(HandCalcKeys.NEW_WRECKER_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityClass(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maxGross + vehicle.getMonths() + "" + true));
				    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, 
					    getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maxGross,vehicle.getMonths(), true);
                    
                    //NY-118418
				    response.set(HandCalcKeys.NEW_WRECKER_FEE_RATE, "" + feeRate);
				    logger.Debug("WreckerFeeRate = " + feeRate + dbgKey);
				 
                    //NY-118418
				    response.set(HandCalcKeys.NEW_WRECKER_FEE_COMPUTE, (feeRate + "*(" + percentageTravel + "/" + 100 + ")"));
				    
				    // The wrecker fee is stored under its own key and also as
				    // NEW_FEE_BEFORE_ROUND, so readers of either key find it.
				    newFees = (feeRate * percentageTravel) / 100;
				    response.set(HandCalcKeys.NEW_WRECKER_FEE, "" + newFees);
				    logger.Debug("Wrecker Fees = " + newFees + dbgKey);
				    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
				    
				    // Restores the caller's vehicle type before any later lookup; the restore
				    // after this if then leaves wreckers unchanged.
				    vehicle.setVehicleType(vehicleTypeOriginal);
			    }//NY-wrecker exception for foreign jurisdictions 127556
			    else
                {//else starts
				    // Non-wrecker, non-bus vehicles use the weight fee row looked up by maxGross
				    // with the fleet's commodity class.
				    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityClass(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maxGross + vehicle.getMonths() + "" + true));
				    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, 
					    getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maxGross,vehicle.getMonths(), true);
				    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				    logger.Debug("regisFeeRate = " + feeRate + dbgKey);
				 
                    //NY-118418
				    response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate + "*(" + percentageTravel + "/" + 100 + ")"));
				    
				    newFees = (feeRate * percentageTravel) / 100;
				    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
				    logger.Debug("newFees = " + newFees + dbgKey);
			    }
                //else ends
			    vehicle.setVehicleType(vehicleTypeOriginal);
			    logger.Debug("VehicleFeeResponse = " + response + dbgKey);
			    logger.Debug("EXIT" + dbgKey);
		    }
		    // Foreign jurisdictions stop after the registration fee; only the base jurisdiction
		    // gets the DHBTF split and the surcharges below.
		    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction()) {

			    //NY-124487 Getting county from FST to calculate admin fees in that base
			    string supplementType = query.getSupplementType();
				FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
                // The county pair is fetched again because this method shares no state with
                // calculateBaseJurisFee; the same '~' rule applies to the split below.
                String temp = driver.getFleetPhysicalAddrCounty(query.getCarrierAccountNumber(), query.getFleetNumber(),
					query.getRegYear(), query.getRegMonth());
				string mailCnty = temp.Split('~')[0];
				string county = temp.Split('~')[1];
			    
			    double calculatedFee  = 0;
			    // A bus flagged as a wrecker still took the seat fee path, so only a non-bus
			    // wrecker reads NEW_WRECKER_FEE; both keys hold the prorated fee written above.
			    if (isWreckerTow && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
				    // TryParse sets calculatedFee to 0 when the stored text is null or not a
				    // number.
				    Double.TryParse(response.get(HandCalcKeys.NEW_WRECKER_FEE), out calculatedFee);
			    }//NY-wrecker exception for foreign jurisdictions 127556
                else {
				    Double.TryParse(response.get(HandCalcKeys.NEW_FEE_BEFORE_ROUND), out calculatedFee);
			    }
			    double feeToAdd  = calculatedFee;  

			    // The DHBTF share is split out for every non-wrecker except buses outside 15 to 99
			    // seats; a 10-seat bus keeps its whole fee in feeToAdd.
			    if (!isWreckerTow && (!vehicle.getVehicleType().Equals(VehicleTypes.BS)
									     || (vehicle.getSeats() >= 15 && vehicle.getSeats() <= 99))) {//NY-dhbtf nonwrecker exception for foreign jurisdictions 127556
				    double dhbtfFeeRate= 0;
				    // The DHBTF rate uses fee type HB with the same vehicle type and commodity
				    // class as the main rate, looked up by seats for buses and by maxGross
				    // otherwise.
				    dhbtfFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HB, getVehicleType(vehicle), 0, CarrierTypes.ALL, 
					    getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? vehicle.getSeats() : maxGross ,vehicle.getMonths(), true);

				    response.set(HandCalcKeys.DHBTF_FEE_RATE, "" + dhbtfFeeRate);
				    logger.Debug("DHBTF Fee Rate = " + dhbtfFeeRate + dbgKey);
				 
                    //NY-118418
				    response.set(HandCalcKeys.DHBTF_FEE_COMPUTE, (dhbtfFeeRate + "*(" + percentageTravel + "/" + 100 + ")"));
				    
				    double dhbtfCalcFee = (dhbtfFeeRate * percentageTravel) / 100;
				    response.set(HandCalcKeys.DHBTF_REG_FEE, "" + dhbtfCalcFee);
				    // Example: a 200 registration fee and an HB rate of 100 at 50 percent give
				    // dhbtfCalcFee 50 and feeToAdd 150.
				    feeToAdd = calculatedFee - dhbtfCalcFee;
			    }
			    
			    // Audit computations skip the clean-air, EMM and MTA amounts entirely.
			    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT)) {

				    double cafCalcFee = 0;
                    double emmFee = 0;

				    // The clean-air fee applies only to diesel vehicles over 8500 gross weight and
				    // is taken from the fee net of DHBTF, e.g. 150 * 0.026 = 3.9.
				    if (vehicle.getFuelType().Equals(FuelTypes.DIESEL) && vehicle.getGrossWeight() > 8500) {
					    cafCalcFee = feeToAdd * 0.026;
					    response.set(HandCalcKeys.CLEAN_AIR_FEE, "" + cafCalcFee);
				    }

				    if (isWreckerTow) {
					    // Wreckers take EMM from the full fee at the smaller factor, e.g. 200 *
					    // 0.0065 = 1.3.
					    emmFee = calculatedFee * 0.0065;
				    }
				    else {
					    // Other vehicles take EMM from the full fee minus the clean-air fee: 200 *
					    // 0.0325 - 3.9 = 2.6, or 6.5 when no clean-air fee applies.
					    emmFee = calculatedFee * 0.0325 - cafCalcFee;
				    }

				    response.set(HandCalcKeys.DHBTF_EMM, "" + emmFee);

				    // MTA qualifies for add, new registrant, NFL or renewal service types, for an
				    // add-with-transfer supplement, or for a renewal supplement whose service type
				    // is add or amend.
				    if ((StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.RENEWAL)
						    || StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER))
						    || ((StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL)
								    && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE))))
				    {
	                    //NY- Admin Fee Exception for COMBINED addition?
	                    if (StringUtils.equalsIgnoreCaseOr(county, countiesForMTAMCTD) && !isWreckerTow){
						    // The MTA amount is a flat 25 whatever the fee size, and a diesel
						    // vehicle gets a second 25 under MTA_DIESEL; wreckers get neither.
						    double mctdFees = 25;
						    response.set(HandCalcKeys.MTA, mctdFees);
						    if(vehicle.getFuelType().Equals(FuelTypes.DIESEL)){
							    double mctdFeesDsl = 25;
							    response.set(HandCalcKeys.MTA_DIESEL, mctdFeesDsl);
						    }
					    }
				    }
			    }
		    }
	    }
	    
	    /// <summary>
	    /// To get the old fees for New York base jurisdiction or forign jurisdiction for special vehicles
	    /// Overriden from VehicleFeeCalculator.cs
	    /// </summary>
	    /// <param name="query">query instance</param>
	    /// <param name="fleet">FleetBase instance</param>
	    /// <param name="jurisdiction">Jurisdiction instance</param>
	    /// <param name="weightGroup">WeightGroupBase instance</param>
	    /// <param name="vehicle">VehicleBase instance</param>
	    /// <param name="response">VehicleFeeResponse instance</param>
	    public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
		    string dbgKey = debugKey(vehicle,jurisdiction);
		    logger.Debug("ENTRY"+dbgKey);
		    logger.Debug("Query = " + query + dbgKey);
		    logger.Debug("FleetBase = " + fleet + dbgKey);
		    logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
		    logger.Debug("WeightGroup = " + weightGroup + dbgKey);
		    logger.Debug("VehicleBase = " + vehicle + dbgKey);
		    
		    bool isWreckerTow = false;
		    if (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W")) {
			    isWreckerTow = true;
		    }
            int months = 0;
                // Months come from getMonths, so a New York based delete counts from when the
                // vehicle was added; zero or fewer months leaves the response untouched.
                months = getMonths(vehicle, query, response);
		    if (months > 0) {
			    
			    double purchasePrice = vehicle.getPurchasePrice();
			    logger.Debug("purchasePrice = " + purchasePrice);
			    // Years in service are measured to the vehicle's fee computation date.
			    int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
			    logger.Debug("yrsSincePurchased = " + yrsSincePurchased);

			    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
			    response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);

			    int maxGross = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGross);
			    logger.Debug("MaximumGrossWeight = " + maxGross + dbgKey);

			    // Credit uses the old percentage of travel, recorded before rounding just as on
			    // the new-fee side.
			    double percentageTravel = jurisdiction.getPercentTravelOld();
			    response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
			    percentageTravel = roundPercentageTravel(percentageTravel);
			    logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			    //Fixes for vehicle type Bus in NY

			    if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {

				    int seats = vehicle.getSeats();
                    double seatFee = 0;
                    // The bus credit row uses seats and the months computed above rather than
                    // vehicle.getMonths().
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + months + "" + true));
                    seatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,	0, vehicle.getFeeComputationDate(), seats,months, true);
				    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + seatFee);
				    logger.Debug("feeRate = " + seatFee + dbgKey);
				    
				    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (seatFee + "*(" + percentageTravel + "/" + 100 + ")"));
				   
                    // Despite its name this holds the credit amount; a seat rate of 400 at 25
                    // percent gives 100, stored as CREDIT_FEE_BEFORE_ROUND.
                    double newFees = (seatFee * percentageTravel) / 100;
				    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + newFees);
				    logger.Debug("oldFees = " + newFees + dbgKey);
				    logger.Debug("VehicleFeeResponse = " + response + dbgKey);
				    logger.Debug("EXIT" + dbgKey);
			    }
			    else {
				    double feeRate = 0;
				    double newFees = 0;
				    string vehicleTypeOriginal = vehicle.getVehicleType(); //RT bug 11754
				    if (isWreckerTow) {
					    // As in getNewFees, the type is switched to WR only for the wrecker lookup
					    // and restored right after it.
					    vehicle.setVehicleType(VehicleTypes.WR);
					    
                        response.set(HandCalcKeys.OLD_VEHICLE_WRECKER_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityClass(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maxGross + months + "" + true));
					    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, 
						    getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maxGross, months, true);
					    response.set(HandCalcKeys.OLD_WRECKER_FEE_RATE, "" + feeRate);
					    logger.Debug("WreckerFeeRate = " + feeRate + dbgKey);
					    
					    response.set(HandCalcKeys.OLD_WRECKER_FEE_COMPUTE, (feeRate + "*(" + percentageTravel + "/" + 100 + ")"));
					    
					    newFees = (feeRate * percentageTravel) / 100;
					    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + newFees);
					    logger.Debug("Wrecker Fees = " + newFees + dbgKey);
					    
					    vehicle.setVehicleType(vehicleTypeOriginal);
				    }//NY-wrecker exception for foreign jurisdictions 127556
                    else {
					    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityClass(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maxGross + months + "" + true));
					    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, 
						    getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maxGross, months, true);
					    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
					    logger.Debug("regisFeeRate = " + feeRate + dbgKey);
					    
					    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate + "*(" + percentageTravel + "/" + 100 + ")"));
					    
					    newFees = (feeRate * percentageTravel) / 100;
					    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + newFees);
					    logger.Debug("newFees = " + newFees + dbgKey);
				    }
				    //else ends
				    logger.Debug("VehicleFeeResponse = " + response + dbgKey);
				    logger.Debug("EXIT" + dbgKey);
			    }
			    // Base-jurisdiction credit splits and surcharges follow; foreign jurisdictions
			    // keep only CREDIT_FEE_BEFORE_ROUND.
			    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction()) {
				    double totalFees = 0;
				    double calculatedFee  = 0;
				    // Unlike getNewFees, these keys hold unprorated rates, so the fee is prorated
				    // again below; a bus flagged as a wrecker reads the seat rate.
				    if (isWreckerTow && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
					    Double.TryParse(response.get(HandCalcKeys.OLD_WRECKER_FEE_RATE), out calculatedFee);
				    }    //NY-wrecker exception for foreign jurisdictions 127556
				    else {
					    Double.TryParse(response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE), out calculatedFee); 
				    }
				    
				    // Recomputes the prorated credit from the stored rate, e.g. 400 * 25 / 100 =
				    // 100, matching CREDIT_FEE_BEFORE_ROUND.
				    totalFees = (calculatedFee * percentageTravel) / 100; 
				    
				    double feeToAdd  = totalFees;

					// Stays 0 when no DHBTF share is split out, so calcFeeForMinus then equals
					// totalFees.
					double dhbtfTotalFees= 0;
                    //NY-dhbtf nonwrecker exception for foreign jurisdictions 127556

				    if (!isWreckerTow && (!vehicle.getVehicleType().Equals(VehicleTypes.BS)
										     || (vehicle.getSeats() >= 15 && vehicle.getSeats() <= 99))) {
					    // Same eligibility as in getNewFees: non-wreckers except buses outside 15
					    // to 99 seats, with seats or maxGross as the lookup quantity and the
					    // computed credit months.
					    double dhbtfFeeRate= 0;
					    dhbtfFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HB, getVehicleType(vehicle), 0, CarrierTypes.ALL, 
						    getCommodityClass(fleet, vehicle), 0, vehicle.getFeeComputationDate(), vehicle.getVehicleType().Equals(VehicleTypes.BS) ? vehicle.getSeats() : maxGross ,months, true);

					    response.set(HandCalcKeys.DHBTF_FEE_RATE, "" + dhbtfFeeRate);
					    logger.Debug("DHBTF Fee Rate = " + dhbtfFeeRate + dbgKey);
					    
					    response.set(HandCalcKeys.DHBTF_CRD_COMPUTE, (dhbtfFeeRate + "*(" + percentageTravel + "/" + 100 + ")"));
					    
					    dhbtfTotalFees = (dhbtfFeeRate * percentageTravel) / 100;
					    response.set(HandCalcKeys.DHBTF_REG_CRD, "" + dhbtfTotalFees);
					    // Example: a 100 credit with an HB rate of 80 at 25 percent gives a DHBTF
					    // credit of 20 and a base credit of 80.
					    feeToAdd = totalFees - dhbtfTotalFees;
				    }


				    double baseCalcFee = 0;
				    // The base credit net of DHBTF is recorded for the hand calculation.
				    response.set(HandCalcKeys.BASE_CR_COMPUTE, "" + feeToAdd);

				    
				    FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
                    // The county pair is fetched only for the base jurisdiction, and the split
                    // below needs the '~' separator.
                    String temp = driver.getFleetPhysicalAddrCounty(query.getCarrierAccountNumber(), query.getFleetNumber(),
					    query.getRegYear(), query.getRegMonth());
				    string mailCnty = temp.Split('~')[0];
				    string county = temp.Split('~')[1];
				    
				    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT)) {
					    // Equals feeToAdd; the clean-air credit is taken from this net amount,
					    // e.g. 80 * 0.026 = 2.08.
					    double calcFeeForMinus = totalFees - dhbtfTotalFees;
					    double cleanAirCrdCalcFee = 0;
					    if(vehicle.getFuelType().Equals(FuelTypes.DIESEL) && vehicle.getGrossWeight() > 8500) {

						    cleanAirCrdCalcFee = calcFeeForMinus * 0.026;
                        }

						double emmCalcFee = 0;
					    if (isWreckerTow) {
						    // Wrecker EMM credit is taken from the full credit, e.g. 100 * 0.0065
						    // = 0.65.
						    emmCalcFee = totalFees * 0.0065;
					    }
					    else {
						    // Other vehicles: 100 * 0.0325 - 2.08 = 1.17.
						    emmCalcFee = totalFees * 0.0325 - cleanAirCrdCalcFee;
					    }

					    response.set(HandCalcKeys.DHBTF_EMM_CRD, "" + emmCalcFee);
					    response.set(HandCalcKeys.CLEAN_AIR_CR_COMPUTE, "" + cleanAirCrdCalcFee);
					    //NY-124487 MTA to be deducted from county credits as opposed to base jur
					    if (StringUtils.equalsIgnoreCaseOr(county, countiesForMTAMCTD) && !isWreckerTow){ //NY124964 NYCC was calcuating MTA credit twice. Stop doing that as they are in countiesformtamctd list
                            //NY- Admin Fee Misapplications
                            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER)
															     || (query.getSupplementType().Equals(SupplementServiceTypes.DELETE_VEHICLE) || (query.getSupplementType().Equals(SupplementServiceTypes.COMBINED) && response.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE)))) {
							    // The MTA credit of 25 applies when the county is in the MTA list,
							    // the vehicle is not a wrecker, and the supplement is
							    // add-with-transfer, delete, or combined with a delete service
							    // type. Diesel vehicles also get 25 under MTA_DIESEL_CRD.
							    double mctdCreditFees = 25;
							    response.set(HandCalcKeys.MTA_CRD, mctdCreditFees);
							    if(vehicle.getFuelType().Equals(FuelTypes.DIESEL)){
								    double mctdCreditFeesDsl = 25;
								    response.set(HandCalcKeys.MTA_DIESEL_CRD, mctdCreditFeesDsl);
							    }
						    }
					    }
				    }
			    }
		    }
	    }//getCreditFees ENDS
	    
    /// <summary>
	    /// Calculates Admin Fees for Base State.
	    /// 
	    /// </summary>
	    /// <param name="newVehicle">VehicleBase</param>
	    /// <param name="baseJur">string</param>
	    /// <param name="billTearInd">boolean</param>
	    /// <returns>Map</returns>
	    public override Dictionary<string, decimal> calculateBaseJurisFeeForAddJurisdiction(VehicleBase newVehicle, String baseJur, bool billTearInd){
		    logger.Debug("ENTRY to calculateBaseJurisFeeForAddJurisdiction");
            // Cab card and DHBTF cab card are always requested here, with no supplement type
            // check, unlike calculateBaseJurisFee.
            List<String> listAdminFeeNames = new List<string>();
		    listAdminFeeNames.Add(AdminFeeTypesInFees.CabCard);
		    listAdminFeeNames.Add(AdminFeeTypesInFees.DHBTFCabCard);
		    // Either billTearInd or a TearInd of "Y" requests the tear fee.
		    if (billTearInd || newVehicle.TearInd == "Y"){
			    listAdminFeeNames.Add(AdminFeeTypesInFees.TearFee);
		    }
		    if (newVehicle.TearInd == "Y"){
			    listAdminFeeNames.Add(AdminFeeTypesInFees.TearFee);
		    }
		    Dictionary<string, decimal> yearlyAdminFeeSet = null;

		    // Rates are looked up for the jurisdiction passed in at the vehicle's fee computation
		    // date, and the map is returned to the caller rather than stored on a response.
		    yearlyAdminFeeSet = getAdminFees(listAdminFeeNames,baseJur,newVehicle.getFeeComputationDate());
		    logger.Debug("EXIT from calculateBaseJurisFeeForAddJurisdiction");
		    return yearlyAdminFeeSet;
	    }
	    
	    /// <summary>
	    /// Consumes credit fee.
	    /// </summary>
	    /// <param name="request">VehicleFeeRequest</param>
	    public override void consumeCreditFee(VehicleFeeRequest request) {
		    logger.Debug("ENTRY");

            string supplementType = request.getSupplementType();
		    string serviceType = request.getVehicleFee().getServiceType();

		    logger.Debug("supplementType = " + supplementType);
		    logger.Debug("serviceType = " + serviceType);
		    
		    decimal creditAmountConsumed = default(Decimal) ;
            decimal groups = default(Decimal) ;
		    VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
	        FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
	        // County credit on this vehicle's supplement decides the credit type: any positive
	        // amount selects EXT, and zero or less selects INT, with the choice stored on the
	        // request.
	        decimal countyCredit = driver.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
		    request.CredType = countyCredit > 0 ? "EXT" : "INT";
		    // Total vehicle fees cap how much credit either branch can consume.
		    decimal totalVehFees = driver.getTotalVehFees(request.getQuery().getCarrierAccountNumber(),request.getQuery().getFleetNumber(), 
			    request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
		    switch(request.CredType) {
			    case "INT":
					    VehicleCredit internalCreditAmount = driver.getInternalCreditAmount(request.getQuery().getCarrierAccountNumber(),request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
						    request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
					    // Internal credit is used only when some original credit exists; otherwise
					    // nothing is updated or logged.
					    if (internalCreditAmount.OriginalCredit > 0) {
						    DateTime strDate = internalCreditAmount.CrdtStartDt;
						    DateTime endDate = internalCreditAmount.CrdtEndDt;
						    DateTime vehDate = vehicle.getFeeComputationDateAsDate();
						    int daysBetween = 0;
						    int daysBetweenStartDateAndVehDate = 0;
						    // Despite the name, this counts calendar months between the credit's
						    // start and end, ignoring days; a start in month 1 and an end in month
						    // 1 of the next year give 12.
						    daysBetween = 12 * (endDate.Year - strDate.Year) + (endDate.Month - strDate.Month);
						    // Months from the credit start to the vehicle's fee computation date,
						    // counted the same way.
						    daysBetweenStartDateAndVehDate = 12*(vehDate.Year - strDate.Year)+(vehDate.Month - strDate.Month);
						    // The guard avoids a decimal division by zero when start and end fall
						    // in the same month.
						    if(daysBetween > 0) {
							    // The remaining credit shrinks in proportion to months from start
							    // to vehicle date: 120 original with 3 of 12 months gives 120 -
							    // 120 * 3 / 12 = 90.
							    groups = internalCreditAmount.OriginalCredit - (internalCreditAmount.OriginalCredit * daysBetweenStartDateAndVehDate)/daysBetween ;

							    // Consumption is the smaller of the remaining credit and total
							    // fees, so 90 against fees of 50 consumes 50.
							    creditAmountConsumed = totalVehFees >= groups ?  groups : totalVehFees;
                                driver.updateInternalCreditAmount(request.getQuery().getCarrierAccountNumber(),
                                    request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
                                    request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(),
                                    Convert.ToInt32(vehicle.getVehicleId()),
                                    creditAmountConsumed);

                                Dictionary<string, decimal> creditUsedMap = new Dictionary<string, decimal>();
							    // The consumed amount is logged as a negative INT entry for this
							    // vehicle's supplement fee record.
							    creditUsedMap.Add("INT", -creditAmountConsumed);
							    driver.logVehicleSuppFee(new VehicleSuppFeeRecord(request.getQuery(), new List<string> {vehicle.getVehicleId().ToString()} ,creditUsedMap));

						    }
					    }
					    break;
			    case "EXT":
					    if (countyCredit > 0 ) {
						    // County credit is consumed in full unless total fees are smaller,
						    // e.g. 40 credit against 30 of fees consumes 30.
						    creditAmountConsumed = totalVehFees >= countyCredit ?  countyCredit : totalVehFees;
						    driver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(),request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
							    request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(),
							    Convert.ToInt32(vehicle.getVehicleId()), creditAmountConsumed,0M);
					    }
					    break;
		    }
			
		    logger.Debug("EXIT");
	    }

	    /// <summary>
	    /// Consumes credit fee for Adjustment.
	    /// </summary>
	    /// <param name="request">VehicleFeeRequest</param>
	    public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request) {
		    logger.Debug("ENTRY");

            string supplementType = request.getSupplementType();
		    string serviceType = request.getVehicleFee().getServiceType();

		    logger.Debug("supplementType = " + supplementType);
		    logger.Debug("serviceType = " + serviceType);
		    
		    decimal creditAmountConsumed = default(Decimal) ;
            decimal groups = default(Decimal) ;
		    VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
	        FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
		    // Same flow as consumeCreditFee, but county credit, total fees and internal credit are
		    // read through the error-correction driver calls, each also given the getCorUid value.
		    decimal countyCredit = driver.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());
		    request.CredType = countyCredit > 0 ? "EXT" : "INT";
			decimal totalVehFees = driver.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber(),request.getQuery().getFleetNumber(), 
			    request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());

		    switch(request.CredType) {
                case "INT":
                    VehicleCredit internalCreditAmount = driver.getInternalCreditAmountForErrorCorrection(request.getQuery().getCarrierAccountNumber(),request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
					    request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());
                    if (internalCreditAmount.OriginalCredit > 0) {
                        DateTime strDate = internalCreditAmount.CrdtStartDt;
                        DateTime endDate = internalCreditAmount.CrdtEndDt;
                        DateTime vehDate = vehicle.getFeeComputationDateAsDate();
					    int daysBetween = 0;
					    int daysBetweenStartDateAndVehDate = 0;
					    daysBetween = 12 * (endDate.Year - strDate.Year) + (endDate.Month - strDate.Month);
					    daysBetweenStartDateAndVehDate = 12*(vehDate.Year - strDate.Year)+(vehDate.Month - strDate.Month);
					    if(daysBetween > 0) {
						    // Same proportional reduction as in consumeCreditFee; see the worked
						    // example there.
						    groups = internalCreditAmount.OriginalCredit - (internalCreditAmount.OriginalCredit * daysBetweenStartDateAndVehDate)/daysBetween ;
						    creditAmountConsumed = totalVehFees >= groups ?  groups : totalVehFees;
	                        // The internal credit update goes through the same driver call as
	                        // consumeCreditFee, without the getCorUid value, while the log goes
	                        // through the error-correction variant.
	                        driver.updateInternalCreditAmount(request.getQuery().getCarrierAccountNumber(),request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
							    request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()),
								creditAmountConsumed);
	                        Dictionary<string, decimal> creditUsedMap = new Dictionary<string, decimal>();
						    creditUsedMap.Add("INT", -creditAmountConsumed);
						    driver.logVehicleSuppFeeForErrorCorrection(new VehicleSuppFeeRecord(request.getQuery(), new List<string> {vehicle.getVehicleId().ToString()} ,creditUsedMap));
					    }

                    }
                    break;
                case "EXT":
                    if (countyCredit > 0 ) {
					    creditAmountConsumed = totalVehFees >= countyCredit ?  countyCredit : totalVehFees;
					    // The external update passes the getCorUid value before the consumed
					    // amount.
					    driver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
						    request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(),
						    Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid(), creditAmountConsumed, 0M);
                    }
                    break;
		    }
			
		    logger.Debug("EXIT");
	    }
	    
	    
	   /// <summary>
	   /// Calculates number of months difference between expired registration and current query date.
	   /// </summary>
	   /// <param name="vehicleBase">VehicleBase</param>
	   /// <param name="query">Query</param>
	   /// <param name="response">VehicleFeeResponse</param>
	   /// <returns>number of months</returns>
	   protected int getMonths(VehicleBase vehicleBase, Query query,VehicleFeeResponse response) {
		    //NY-Fixed to add correct months and not 11/12 for whoever full year registered. Restored application id= 91252 and Added correct condition
		    //null pointer fix for base Jur 130728
		    if( ((query.getSupplementType().Equals(SupplementServiceTypes.DELETE_VEHICLE) 
				    ||query.getSupplementType().Equals(SupplementServiceTypes.COMBINED) 
																  && response.getServiceType().Equals(SupplementServiceTypes.DELETE_VEHICLE)) &&
					    StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.NEW_YORK))){
				    // Because && binds tighter than ||, the test reads as (a DELETE_VEHICLE
				    // supplement, or COMBINED with a DELETE_VEHICLE service type) and a New York
				    // base jurisdiction; only then are months counted from when the vehicle was
				    // added.
				    return noOfMonthsforNY(vehicleBase, query);
		    }
		    else {
			    // All other cases use the vehicle's own month count.
			    return vehicleBase.getMonths();
		    }
	    }

	    /// <summary>
	    /// This method is to calculate the number of months for an Delete Vehicle supplement
	    /// </summary>
	    /// <param name="vehicleBase"></param>
	    /// <param name="query"></param>
	    /// <returns></returns>
        public int noOfMonthsforNY(VehicleBase vehicleBase, Query query) {
		    DateTime suppEffDt = vehicleBase.getVehSuppEffDtWhenAdded();
		    // Counts both end months inclusively: registration month 3 with the vehicle added in
		    // month 7 of the previous year gives (12 + 3) - 7 + 1 = 9, and adding in the
		    // registration month itself gives 1.
		    int monthsDifference = query.getRegYear()*12 + query.getRegMonth() - (suppEffDt.Year * 12 + suppEffDt.Month) + 1;
		    return monthsDifference;
	    }
    }
}
