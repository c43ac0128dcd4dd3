using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.mt
{
    /// <summary>
    /// Base Synevel calculator: the fee is the sum of registration, age and weight rates, scaled by
    /// the rounded travel percentage, with no currency conversion or kilogram weights.
    /// </summary>
    public abstract class SynevelFeeCalculator : VehicleFeeCalculator
    {
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SynevelFeeCalculator));

		  /// <summary>
		  /// This method not used. This method is not in the unit-tested part of the code.
		  /// </summary>
		  /// <param name="request">  </param>
		  /// <param name="response"> </param>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			
			
		}
		  
		  
		 /// <summary>
		 /// Maps years in service to the year bucket used in rate lookups. The "reg" fee type
		 /// always gets 0; otherwise 0 or 1 gives 1, 2 to 10 pass through, then 11 or 12 gives 12,
		 /// and so on in steps of two up to 20, and above 20 gives 99. Example: 13 years gives 14.
		 /// Only "new" uses the fleet effective date; any other type uses the fee computation date.
		 /// </summary>
		 public virtual int getyrs(VehicleBase vehicle, FleetBase fleet, string feeType, int grossWeight, string type)
		 {
		    int yrs = 0;
		    if (type.Equals("new"))
		    {
		      yrs = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
		    }
		    else
		    {
		      yrs = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
		    }
		    if (feeType.Equals("reg"))
		    {
		      return 0;
		    }
			else if (yrs <= 1)
		    {
		      return 1;
		    }
		    else if (yrs <= 10)
		    {
		      return yrs;
		    }
		    else if (yrs <= 12)
		    {
		      return 12;
		    }
		    else if (yrs <= 14)
		    {
		      return 14;
		    }
		    else if (yrs <= 16)
		    {
		      return 16;
		    }
		    else if (yrs <= 18)
		    {
		      return 18;
		    }
		    else if (yrs <= 20)
		    {
		      return 20;
		    }
		    else
		    {
		      return 99;
		    }
		 }
		  
		/// <summary>
        /// Returns the code representing the fee-type with respect to
        /// the passed boolean-values. 
        ///  @since FeeCalc 1.0
        /// </summary>                
        public string getFeeType(bool isRegistrationFee, bool isAgeFee)
        {
            // Registration wins over age when both flags are true.
            if (isRegistrationFee)
                return FeeTypes.RF;
            else if (isAgeFee)
                return FeeTypes.AF;
            else
                return FeeTypes.GF;
        }

        /// <summary>
        ///  Returns the code representing the carrier-type with respect to
        ///  the passed Fleet-Object. 
        ///  
        ///  @since FeeCalc 1.0
        /// </summary>  
        public string getCareerType(FleetBase fleet)
        {
            return CarrierTypes.ALL;
        }

        /// <summary>
        /// Returns the code representing the vehicle-type with respect to
        /// the passed Vehicle-Object.  
        ///  
        /// @since FeeCalc 1.0
        /// </summary>  
        public string getVehicleType(VehicleBase vehicle)
        {
            return VehicleTypes.AA;
        }

		/// <summary>
		  /// Is meant to allow a Credit on a delete that isn't the same
		  /// as a plate return.  For MT the credit is not allowed.
		  /// 
		  /// @since FeeCalc 2.6.5	 
		  /// </summary>
		  /// <returns> false </returns>
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}

		  /// <summary>
		  /// Is meant to indicate whether a Fleet to Fleet Transfer is allowed
		  /// in general for the given jurisdiction.  For MT the Transfer is allowed.
		  /// 
		  /// @since FeeCalc 2.5
		  /// </summary>
		  /// <returns> true </returns>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}
		  
		  /// <summary>
		  /// Is meant to indicate whether the Base_juris allows a credit
		  /// on a Fleet to Fleet Transfer. For MT the credit could
		  /// conceivably be allowed.
		  /// 
		  /// @since FeeCalc 2.5
		  /// </summary>
		  /// <returns> true </returns>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}
		  
		  
		  

          /// <summary>
          /// Responsible for getting the new fees.
          /// </summary>
          /// <param name="query">  </param>
          /// <param name="fleet">  </param>
          /// <param name="jurisdiction">  </param>
          /// <param name="weightGroup">  </param>
          /// <param name="vehicle"> </param>            
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKeyText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyText);
			logger.Debug("Query = " + query + debugKeyText);
			logger.Debug("FleetBase = " + fleet + debugKeyText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
			logger.Debug("VehicleBase = " + vehicle + debugKeyText);

			// registered weight
              int maximumRegisteredWeight = 0;
			maximumRegisteredWeight = weightGroup.getWeight((int)vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKeyText);

			// percent travel
			double pctTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + pctTravel);
			pctTravel = roundPercentageTravel(pctTravel);
			logger.Debug("After rounding Mileage Percentage = " + pctTravel);

			// years in service
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()));
			logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(),fleet.getEffectiveDate()));


			double newFees = 0;

			// age fee
			double ageFee = 0;
			double weightFee = 0;

			double registrationFee = 0;

			// The registration fee is looked up with weight 0 and the "reg" bucket 0, so it
			// depends on neither weight nor age; the key string records "0" in the weight position
			// to match.
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true,false) + getVehicleType(vehicle) + "0" + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new") + vehicle.getFeeComputationDate() + "0"+vehicle.getMonths()+"True");
			registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true, false), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, ""+registrationFee);
          logger.Debug("registrationFee = " + registrationFee + debugKeyText);

			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, true) + getVehicleType(vehicle) + "0" + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight+vehicle.getMonths()+"True");
            // The age fee uses both the age bucket and the registered weight.
            ageFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, true), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + ageFee);
            logger.Debug("ageFee = " + ageFee + debugKeyText);

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, false) + getVehicleType(vehicle) + "0" + getCareerType(fleet) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths()+"True");
			// The weight fee uses year bucket 0, so age does not affect it.
			weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, false), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
			logger.Debug("weightFee = " + weightFee + debugKeyText);

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "("+ weightFee + "+"+ageFee + "+" + registrationFee + ") " + "*" + pctTravel + "/" + 100); 
            // Unlike the New Brunswick calculator, no roundFee is applied here; the sum is left
            // unrounded. Example: (300 + 40 + 25) * 62.5 / 100 = 228.125.
            newFees = ((weightFee + ageFee + registrationFee) * pctTravel) / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

            logger.Debug("newFees = " + newFees + debugKeyText);
            logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
			logger.Debug("EXIT" + debugKeyText);
		}

          /// <summary>
          /// Responsible for getting the credit fees.
          /// </summary>
          /// <param name="query">  </param>
          /// <param name="fleet">  </param>
          /// <param name="jurisdiction">  </param>
          /// <param name="weightGroup">  </param>
          /// <param name="vehicle"> </param>	            
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKeyText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyText);
			logger.Debug("Query = " + query + debugKeyText);
			logger.Debug("FleetBase = " + fleet + debugKeyText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
			logger.Debug("VehicleBase = " + vehicle + debugKeyText);

			double oldFees = 0;
           
            // With zero or negative months the credit stays 0 and no lookups run.
            if( vehicle.getMonths() > 0 )
            {
                // registered weight
                int maximumRegisteredWeight = 0;

                // query
                string supplementType = query.getSupplementType();
			
                maximumRegisteredWeight = weightGroup.getWeight((int)vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKeyText);

                // percent travel
                double pctTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + pctTravel);
                pctTravel = roundPercentageTravel(pctTravel);
                logger.Debug("After rounding Mileage Percentage = " + pctTravel);

                // years in service
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()));
                logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()));

                double ageFee = 0;
                double weightFee = 0;
                double registrationFee = 0;

                //no age and reg fee for add with transfer. 
                //there is only differential weight fee
                if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
                {
                    // "credit" is not "new", so years in service are counted to the fee
                    // computation date instead of the fleet effective date.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true, false) + getVehicleType(vehicle) + "0" + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit") + vehicle.getFeeComputationDate() + "0" + vehicle.getMonths() + "True");
                    registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true, false), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit"), vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee + "");
                    logger.Debug("registrationFee = " + registrationFee + debugKeyText);

                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, true) + getVehicleType(vehicle) + "0" + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "True");
                    ageFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, true), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);
                    logger.Debug("ageFee = " + ageFee + debugKeyText);
                }

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, false) + getVehicleType(vehicle) + "0" + getCareerType(fleet) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "True");
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, false), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + debugKeyText);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + "+" + registrationFee + ") " + "*" + pctTravel + "/" + 100);
                oldFees = ((weightFee + ageFee + registrationFee) * pctTravel) / 100;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			logger.Debug("oldFees = " + oldFees + debugKeyText);
            logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
			logger.Debug("EXIT" + debugKeyText);
        }
        public override double roundFee(double r)
        {
            int n = 2;
            // Rounds to cents with halves going away from zero, so 2.345 becomes 2.35 and -2.345
            // becomes -2.35. Going through decimal avoids binary-double midpoint drift, but a
            // value outside the decimal range throws OverflowException.
            decimal m = Decimal.Round((decimal)r, n, MidpointRounding.AwayFromZero);
            return (double)m;
        }
    }
}
