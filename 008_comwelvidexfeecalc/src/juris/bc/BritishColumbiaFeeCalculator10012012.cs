/*
 * Computes British Columbia new-registration fees and proportional credits with the same steps as
 * the class it derives from. The difference is that the prorating day count starts at the fleet's
 * effective date instead of the vehicle's fee computation date. getNumberOfDays is private and
 * therefore not virtual. For that reason getNewFees and getCreditFees are declared again here so
 * that they call this class's count; an inherited getNewFees would keep using the other one. Each
 * fee method records its intermediate values and formula texts in the response and leaves the
 * amount unrounded for roundFee.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.bc
{
	public class BritishColumbiaFeeCalculator10012012:BritishColumbiaFeeCalculator07012010
	{
		/// <summary>
		/// Separate static logger, so trace entries written by this class carry its own type name.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator10012012));
		

		/// <summary>
		/// 	This method is used to calculate number of days for pro rated basis
		///		@param vehicle
		///		@param fleet
		///		@return long
		/// </summary>
		private long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
		{
			// Counts days inclusively from the fleet effective date to the last day of the fleet
			// expiry month. The end date is built as month/lastDay/year text and parsed month
			// first under the invariant culture.
			System.DateTime fleetExpiryDate = default(System.DateTime);
			try
			{
				int daysInMonth = System.DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
				
				string dayAsString = daysInMonth.ToString();
				
				string fleetExpiryDateAsString = fleet.getFleetExpiryMonth().ToString() + ApplicationConstants.FORWARD_SLASH + dayAsString + ApplicationConstants.FORWARD_SLASH + fleet.getFleetExpiryYear().ToString();
				fleetExpiryDate = System.Convert.ToDateTime(fleetExpiryDateAsString, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (System.FormatException ex)
			{
				logger.Error("Error in BC");
			}
			
			System.DateTime compDate = fleet.getEffectiveDate();
			System.DateTime expDate = fleetExpiryDate;
			// Both ends are fleet dates, so the count depends only on the fleet and is the same
			// for every vehicle priced with it. Example: effective 1 Jul 2012 with expiry June
			// 2013 gives 364 + 1 = 365.
			System.TimeSpan diff = expDate - compDate;
			long days = diff.Days + 1;
			// A term containing 29 February, such as 1 Mar 2011 to 29 Feb 2012, gives 366 and is
			// capped at 365.
			if (days == 366)
			{
				return 365;
			}
			else
			{
				return days;
			}
		}
		
		/// <summary>
		/// 	This methos is used to calculate yearly fees for fleet and financial services
		///     registration of the BritishColumbia.
		///     
		///     @param query
		///     @param fleet
		///     @param jurisdiction
		///     @param weightGroup
		///     @param vehicle
		///     @param response
		/// </summary>
		public override void  getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Prices the new registration. Each step writes its input or result to the response
			// under the NEW_ keys so the figure can be checked by hand.
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			   
			// The weight found for the vehicle's weight group in this jurisdiction selects the
			// rate in the getFeeRate call below.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
			/*******************  Fees Calculation starts here. ******************** */
			double percentTravelNew = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew.ToString() ?? "");
			
			// The fee uses the rounded percentage. The response's NEW_VEHICLE_PERCENT_TRAVEL keeps
			// the unrounded value.
			percentTravelNew = roundPercentageTravel(percentTravelNew);
			
			logger.Debug("After rounding Mileage Percentage = " + percentTravelNew.ToString());
			
			decimal purchasePrice = (decimal) vehicle.getPurchasePrice();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
			logger.Debug("purchasePrice = " + purchasePrice);

			//In the TreasuryServiceBean, yearSincePurchase is calculated with fleet effectiveDate but in HandCalc with computationDate 
			int yearsInservice = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());

			// Recorded only; neither years in service nor purchase price enters the fee.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInservice.ToString());
			logger.Debug("YearsInService :: " + yearsInservice);
			
			bool dollarConvert = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			// Stays at 1.00 unless the configuration flag is on, so the later multiplication is
			// neutral by default.
			double exchangeRate = 1.00;
			if (dollarConvert == true)
			{
				/*
				*Exchange rate calculated
				*/
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}

			double newFees = 0.00;

			// Mirrors, argument by argument, the getFeeRate call on the next line so the response
			// shows the lookup inputs. The two lines must change together.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + ApplicationConstants.DAYS_IN_YEAR);
			
			// Scales the annual rate by the fleet term. If DAYS_IN_YEAR is 365, a rate of 1000
			// over 365 days stays 1000, while a 73-day term gives 200.
			feeRate = feeRate * getNumberOfDays(vehicle, fleet) / (ApplicationConstants.DAYS_IN_YEAR);
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");
			
			if (dollarConvert == true)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " *" + exchangeRate + " * (" + percentTravelNew + ApplicationConstants.FORWARD_SLASH + ApplicationConstants.ONE_HUNDRED + ")");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " * (" + percentTravelNew + ApplicationConstants.FORWARD_SLASH + ApplicationConstants.ONE_HUNDRED + ")");
			}
			
			
			// Example: 200 * 0.80 * 75 / ONE_HUNDRED gives 120 when ONE_HUNDRED is 100. With the
			// flag off, the exchange factor stays 1.00.
			feeRate = feeRate * exchangeRate * percentTravelNew / (ApplicationConstants.ONE_HUNDRED);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (feeRate.ToString() ?? ""));
			//End 
			
			
			/***************  fees calculated *********************/
			
			
			logger.Debug("feeRate = " + feeRate + debugKey);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate.ToString() ?? ""));
			// Stored unrounded; a caller needing cents applies roundFee.
			newFees = feeRate;
			
			/* 	Ticket ID : #310329
			*	No need to apply round off here.
			*/
			
			
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			
			logger.Debug("newFees = " + newFees + debugKey);
			
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
		
		/// <summary>
		/// 	This method is used to caclulate yearly fees for fleet and financial services
		///     registration. It is used to calculate Proportional Credit amount. 
		///     
		///     @param query
		///     @param fleet
		///     @param jurisdiction
		///     @param weightGroup
		///     @param vehicle
		///     @param response
		/// </summary>
		public override void  getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Prices the old-registration credit with the same order of steps, writing the OLD_
			// and CREDIT_ keys.
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			   
			string supplementType = query.getSupplementType();
			double oldFees = 0.00;
			// With zero or fewer months the block is skipped and the credit stays 0.
			if (vehicle.getMonths() > 0)
			{
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
				/*******************  Fees Calculation starts here. ******************** */
				double percentTravelOld = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld.ToString() ?? "");
				
				percentTravelOld = roundPercentageTravel(percentTravelOld);
				
				logger.Debug("After rounding Mileage Percentage = " + percentTravelOld.ToString());

				decimal purchasePrice = (decimal) vehicle.getPurchasePrice();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
				logger.Debug("purchasePrice = " + purchasePrice);

				// Years in service here runs to the vehicle's fee computation date, not the fleet
				// effective date used by getNewFees. It is recorded only.
				int yearsInservice = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInservice.ToString());
				logger.Debug("YearsInService :: " + yearsInservice);
				
				bool dollarConvert = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1.00;
				if (dollarConvert == true)
				{
					/*
					*Exchange rate calculated
					*/
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				// Remains 0 for a fleet transfer. The transfer gets no rate lookup or formula
				// entries, only a zero credit.
				double oldFeeRate = 0.00;
				
				//Fleet transfers get no credit fee rate.
				if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
					oldFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (oldFeeRate.ToString() ?? ""));
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, oldFeeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + ApplicationConstants.DAYS_IN_YEAR);

					// Prorated over the same fleet-based day count as the new fee, so the charge
					// and the credit cover equal days.
					oldFeeRate = oldFeeRate * getNumberOfDays(vehicle, fleet) / (ApplicationConstants.DAYS_IN_YEAR);
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, oldFeeRate.ToString() ?? "");
					
					if (dollarConvert == true)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, oldFeeRate + " *" + exchangeRate + " * (" + percentTravelOld + ApplicationConstants.FORWARD_SLASH + ApplicationConstants.ONE_HUNDRED + ")");
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, oldFeeRate + " * (" + percentTravelOld + ApplicationConstants.FORWARD_SLASH + ApplicationConstants.ONE_HUNDRED + ")");
					}
					oldFeeRate = oldFeeRate * exchangeRate * percentTravelOld / (ApplicationConstants.ONE_HUNDRED);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (oldFeeRate.ToString() ?? ""));
					
					logger.Debug("feeRate = " + oldFeeRate + debugKey);
				}
				
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (oldFeeRate.ToString() ?? ""));
				oldFees = oldFeeRate;
				
				/* Ticket ID : #310329
				* No need to apply round off here.
				*/
			}
			
			// Set on every call, so the key exists even when the months check skipped the
			// calculation.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? ""));
			
			logger.Debug("oldFees = " + oldFees + debugKey);
			
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
		
		/// <summary>
		/// Rounds to two decimal places with halves away from zero after converting to decimal, so
		/// 0.125 becomes 0.13. The conversion throws OverflowException for NaN, infinity or
		/// out-of-range values.
		/// </summary>
		public override double roundFee(double r)
		{
			int decimalPlaces = 2;

			decimal roundedFee = decimal.Round((decimal) r, decimalPlaces, System.MidpointRounding.AwayFromZero);
			
			return (double) (double) roundedFee;
		}
	}
}
