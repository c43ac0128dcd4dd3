/*
 * Computes the fee for a change in a vehicle's weight group as a new fee minus a credit for the
 * prior weight group, and stores each intermediate value on the response under HandCalcKeys
 * entries. weightChange reads the new and old weight groups and vehicles from the request and
 * compares their maximum gross weights. When the weights differ, it picks one fee calculator for
 * the new vehicle's computation date and another for the old vehicle's date. The new-fee step must
 * run first, because the credit capping and the final rounding read the new fee back. Failures in
 * either step become an error response or a log entry.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.factory;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.processor
{
	public partial class VehicleFeeProcessor : Processor
	{
        /// <summary>
        /// Returns with no fee pricing when there is no old weight group or the weight is
        /// unchanged. Otherwise it prices the new fee, then the credit, then caps, subtracts and
        /// rounds them.
        /// </summary>
        private VehicleFeeResponse weightChange(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");

            logger.Debug("VehicleFeeRequest = " + request);

            // This start time is passed to endProcess on the exit paths after pricing begins. The
            // two early returns, for a missing old weight group or an unchanged weight, leave
            // without calling endProcess.
            long time = this.startProcess();

			Query query = request.getQuery();
			query.setFeeCalcBusinessService(ServiceTypes.WEIGHT_CHANGE);

			// oldFleet and oldVehicle come from the request's new-side getters and describe the
			// vehicle after the change. vehicleBefore holds the vehicle before it.
			FleetBase oldFleet = request.getFleetFee().getNewFleet();
			Jurisdiction jurisdiction = request.getJurisdiction();
			WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();
			WeightGroupBase oldWeightGroup = request.getWeightGroup().getOldWeightGroup();

			VehicleBase oldVehicle = request.getVehicleFee().getNewVehicleBase();
			VehicleBase vehicleBefore = request.getVehicleFee().getOldVehicleBase();

			// Pricing runs on newVehicle and vehicleBeforeWithNewDate, which are built from the
			// request's vehicles. The date overrides below are set on these two objects, while
			// vehicleBefore's own date still selects the old calculator.
			VehicleBase newVehicle = new VehicleBase(oldVehicle);
			VehicleBase vehicleBeforeWithNewDate = new VehicleBase(vehicleBefore);
			string serviceType = request.getVehicleFee().getServiceType();

			VehicleFeeResponse response = new VehicleFeeResponse(query, jurisdiction, oldFleet, newVehicle, null, vehicleBeforeWithNewDate, serviceType, weightGroup, oldWeightGroup);

            // The new maximum gross weight is looked up before the null check on the old weight
            // group, so weightGroup must be non-null here.
            int newMaximumGrossWeight = weightGroup.getWeight(newVehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());  
            logger.Debug("newMaximumGrossWeight = " + newMaximumGrossWeight);
           
			// With no old weight group there is nothing to credit, so the response is marked not
			// to be written and is returned with no fees.
			if (oldWeightGroup == null)
			{
                response.setWriteResponse(false);
				return response;
			}
         
			int oldMaximumGrossWeight = oldWeightGroup.getWeight(vehicleBeforeWithNewDate.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            logger.Debug("oldMaximumGrossWeight = " + oldMaximumGrossWeight);

            // A -1 from the old lookup, or equal old and new weights such as 26000 and 26000,
            // skips fee pricing. Only the admin fee is computed, using the calculator for the new
            // vehicle's date.
            if ((oldMaximumGrossWeight == -1) || (newMaximumGrossWeight == oldMaximumGrossWeight))
            {
				logger.Debug("Skipping calculation as (oldMaximumGrossWeight == -1) || (newMaximumGrossWeight == oldMaximumGrossWeight) for ServiceType = " + serviceType);

				VehicleFeeCalculator calculator = null;

				// This lookup and calculateAdminFee sit outside the try blocks below, so any
				// exception from them leaves the method uncaught.
				calculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), newVehicle.getFeeComputationDateAsDate());
				
                calculator.calculateAdminFee(request, response);

                return response;

            }

			// The month is read from the new vehicle's own computation date before any of the
			// overrides below change it.
			int month = newVehicle.getFeeComputationDateAsDate().Month;

			// The outer test uses the literal "IA", while the inner test compares ignoring case
			// against Jurisdictions.ZALLEREL. When the inner test fails, the else branch sets both
			// dates from oldVehicle.
			if (("IA".Equals(jurisdiction.getJurisdiction())) &&
					(vehicleBefore.getFeeComputationDateAsDate().CompareTo(new DateTime(2013, 7, 1)) < 0)) {
				// For Zallerel, we will need to force the effective date to be addedDate if the fee computation date is before the
				// effective date for the New Zallerel Fee - July 1, 2013
				int diffSinceAdded = getNoOfDays(query.getBillReceiptDate(), vehicleBefore.getVehSuppEffDtWhenAdded());
				// For Zallerel with an old computation date before the new-fee date, both vehicles are
				// priced from the date the vehicle was added. This happens when it was added fewer
				// than the configured number of days before the bill receipt date, or when the
				// current computation month is January through June. Otherwise both vehicles take
				// the current vehicle's computation date.
				if ((diffSinceAdded < ConfigManager.getIntValue(ConfigManager.FEECALC_CONFIG, "WEIGHT_CHNAGE_NO_OF_DAYS") || (month <= 6)) && StringUtils.equalsIgnoreCase(jurisdiction.getJurisdiction(), Jurisdictions.ZALLEREL)) { 
					vehicleBeforeWithNewDate.setFeeComputationDate(vehicleBefore.getVehSuppEffDtWhenAdded()); 
					newVehicle.setFeeComputationDate(vehicleBefore.getVehSuppEffDtWhenAdded()); 
				} else { 
					newVehicle.setFeeComputationDate(oldVehicle.getFeeComputationDateAsDate());
					vehicleBeforeWithNewDate.setFeeComputationDate(oldVehicle.getFeeComputationDateAsDate());
				}				
			}

            // For Velvania as the base jurisdiction, the new vehicle carries the old fuel type and
            // the added date so the Velvania calculator can see what changed.
            if ((jurisdiction.getJurisdiction() == Jurisdictions.VELVANIA) && (request.isBaseJurisdiction()))
            {
                newVehicle.OldFuelType = vehicleBefore.getFuelType();
                newVehicle.setVehSuppEffDtWhenAdded(vehicleBeforeWithNewDate.getVehSuppEffDtWhenAdded());
            }
                
			VehicleFeeCalculator vehicleFeeCalculator = null;

			try
            { 
				// The new calculator is chosen from the new vehicle's computation date after any
				// override above. A date moved to the added date can therefore select a different
				// calculator than the request's date would.
				vehicleFeeCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), newVehicle.getFeeComputationDateAsDate());
                logger.Debug("VehicleFeeCalculator = " + vehicleFeeCalculator);
				// A null calculator date is stored as an empty string. The change date is derived
				// by feeChangeDate from the same computation date.
				response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR, getCalculatorDate(vehicleFeeCalculator) ?? "");
				String feeChangeDate = this.feeChangeDate(newVehicle.getFeeComputationDate(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR_CHANGE_DATE, feeChangeDate);

				// For trailers, only the listed jurisdictions, when acting as base jurisdiction,
				// price a new trailer fee. Every other trailer case records zero as the new fee
				// before rounding, and non-trailers take the full getNewFees path.
				if (trailerOrNot(newVehicle, query)) 
				{
					if (((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL) || (jurisdiction.getJurisdiction() == Jurisdictions.DALVARO)
                        || (jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL) || (jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA))
                        && (request.isBaseJurisdiction()))
                    {
						vehicleFeeCalculator.getNewTrailerFee(query, oldFleet, jurisdiction, weightGroup, newVehicle, response);
					}
					else
					{
						response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (0 + ""));
					}
				}
				else{
					vehicleFeeCalculator.getNewFees(query, oldFleet, jurisdiction, weightGroup, newVehicle, response);				
				}           
			}
			catch(System.Data.Common.DbException dbe)
            {
					// A database failure while pricing the new fee ends the request with an error
					// response built from the new vehicle, so the credit step never runs.
					response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, oldFleet, newVehicle, serviceType, dbe));
                    this.reportSevere(request);
                    this.endProcess(time, jurisdiction.getJurisdiction(), newVehicle.getVehicleId());
					return response;
            }     						
            catch(Exception exception)
            {
				this.reportSevere(request);
				// A missing calculator is only logged, at error and debug level, and no error
				// response is set. Any other exception becomes an error response. Either way the
				// method returns before the credit step.
				if(exception is FeeCalculatorNotFoundException)
				{
					logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)exception).getJurisdiction() +
						" AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)exception).getDate());

					logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)exception).getJurisdiction() +
						" AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)exception).getDate());
				}
					else
				{  
					response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction,
							oldFleet, newVehicle, serviceType, exception));
				}
				this.endProcess(time, jurisdiction.getJurisdiction(), newVehicle.getVehicleId());
				return response;
            }

			try
            {
				double rFee = 0.0;
				// The old calculator is picked from vehicleBefore's date, not from
				// vehicleBeforeWithNewDate. The override above therefore changes the credit inputs
				// but not which calculator prices them.
				VehicleFeeCalculator vehicleFeeCalculatorOld = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), vehicleBefore.getFeeComputationDateAsDate());
				response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR, getCalculatorDate(vehicleFeeCalculatorOld) ?? "");
				logger.Debug("VehicleFeeCalculator = " + vehicleFeeCalculatorOld);
				String feeChangeDate = this.feeChangeDate(vehicleBefore.getFeeComputationDate(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR_CHANGE_DATE, feeChangeDate);

				// The trailer credit list includes Ixtavan, which the new-fee list above does not.
				// Here the old trailer fee is priced with the credit calculator.
				if(trailerOrNot(newVehicle, query))
				{
					if(((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL) || (jurisdiction.getJurisdiction() == Jurisdictions.DALVARO)
						|| (jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL) || (jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN) || (jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA)) 
                        && (request.isBaseJurisdiction()))
					{
						vehicleFeeCalculatorOld.getOldTrailerFee(query, oldFleet, jurisdiction, oldWeightGroup, vehicleBeforeWithNewDate, response);
					}
					else
					{
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (0 + ""));
					}

				}
				else
				{
					vehicleFeeCalculatorOld.getCreditFees(query, oldFleet, jurisdiction, oldWeightGroup, vehicleBeforeWithNewDate, response);
				}
				
				// For "NC" the new fee is rounded to cents, and every other jurisdiction uses
				// roundLogic with the vehicle and response. The credit below follows the same
				// split, with creditRoundLogic for the others.
				if (jurisdiction.getJurisdiction().Equals("NC"))
				{
					rFee = vehicleFeeCalculator.roundToCents(response.getNewFees());
				}
				else
				{
					rFee = vehicleFeeCalculator.roundLogic(newVehicle, response, vehicleFeeCalculator);
				}
				double creditFee = 0.0;
				double creditExcess = 0.0;
				if (jurisdiction.getJurisdiction().Equals("NC"))
				{
					creditFee = vehicleFeeCalculatorOld.roundToCents(response.getCreditFees());
				}
				else{
					creditFee = vehicleFeeCalculatorOld.creditRoundLogic(newVehicle, response.getCreditFees());
				}
				// The rounded credit is recorded before any cap, so this entry can be larger than
				// the final credit.
				response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, (creditFee + ""));
				// The credit may not exceed the new fee, except when the base jurisdiction and
				// this jurisdiction are both Elreria, both Velvania or both Manitoba. For example,
				// a credit of 120.00 against a new fee of 100.00 becomes a credit of 100.00 with
				// an excess of 20.00.
				if(creditFee > rFee && (!((query.getBaseJurisdiction() == Jurisdictions.ELRERIA) && (jurisdiction.getJurisdiction() == Jurisdictions.ELRERIA))) 
					 && (!((query.getBaseJurisdiction() == Jurisdictions.VELVANIA) && (jurisdiction.getJurisdiction() == Jurisdictions.VELVANIA))) 
					 && (!((query.getBaseJurisdiction() == Jurisdictions.MANITOBA) && (jurisdiction.getJurisdiction() == Jurisdictions.MANITOBA))))
				{
					// The uncapped credit is kept so the excess is exactly the part the cap
					// removes.
					double tempCreditFee = creditFee;
					creditFee = rFee;
					if(jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
					{
						response.set(HandCalcKeys.CREDIT_FINAL_FEE, (0 + ""));
					}
					else 
					{
						response.set(HandCalcKeys.CREDIT_FINAL_FEE, (creditFee + ""));
					}
					creditExcess = tempCreditFee - creditFee;
					response.set(HandCalcKeys.CREDIT_EXCESS_FEE, (creditExcess + ""));
					logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + creditFee + " Because (" + creditFee + ">" + rFee + ")");
					response.set(HandCalcKeys.CREDIT_FINAL_FEE, (creditFee + ""));
					logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = "+ creditFee + " Because (" + creditFee + ">" + rFee + ")");
				}
				else if(query.getBaseJurisdiction().Equals(Jurisdictions.MANITOBA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.MANITOBA))
				{
					double creditFeeM = response.getWeightCreditFee();
					double creditFeeExcessM = 0.0;
					if(response.getWeightCreditFee() > response.getWeightFeeM()) 
					{
						creditFeeExcessM = response.getWeightCreditFee() - response.getWeightFeeM();
						creditFeeM = response.getWeightFeeM();
						logger.Debug(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M + " = " + creditFeeExcessM 
						  + " Because (" + response.getWeightCreditFee() + ">" + response.getWeightFeeM()  + ")");
						response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, (vehicleFeeCalculator.roundFee(creditFeeExcessM) + ""));
					}
					double creditFeeTax = response.getTaxRateCreditFee();
					double creditFeeExcessTax = 0.0;
					if(response.getTaxRateCreditFee() > response.getTaxRateFee()) 
					{
						creditFeeExcessTax = response.getTaxRateCreditFee() - response.getTaxRateFee();
						creditFeeTax = response.getTaxRateFee();
						logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + creditFeeExcessTax + " Because (" + response.getTaxRateCreditFee() + ">" + response.getTaxRateFee()  + ")");
						response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, (vehicleFeeCalculator.roundFee(creditFeeExcessTax) + ""));
					}
					double creditFeeSeat = response.getSeatCreditFee();
					double creditFeeExcessSeat = 0.0;
					if(response.getSeatCreditFee() > response.getSeatFee()) 
					{
						creditFeeExcessSeat = response.getSeatCreditFee() - response.getSeatFee();
						creditFeeSeat = response.getSeatFee();
						logger.Debug(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M + " = " + creditFeeExcessSeat + " Because (" + response.getSeatCreditFee() + ">" + response.getSeatFee()  + ")");
						response.set(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M_ROUND, (vehicleFeeCalculator.roundFee(creditFeeExcessSeat) + ""));
					}
					// The capped parts are rounded together into one credit. The total excess is
					// summed unrounded, and each part's excess is rounded only for its own
					// response entry.
					creditFee = vehicleFeeCalculator.roundFee(creditFeeM + creditFeeTax + creditFeeSeat);
					creditExcess = creditFeeExcessM + creditFeeExcessTax + creditFeeExcessSeat;
					response.set(HandCalcKeys.CREDIT_EXCESS_FEE, (creditExcess + ""));
					response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditFee);
					logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = "+ creditFee + " Because (" + creditFee + ">" + rFee + ")");
				}
				else
				{
					// In the uncapped case, "NC" and "CA" record a zero final credit for now. The
					// block after the final rounding replaces it with the credit implied by the
					// rounded final fee.
					if(jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
					{
						response.set(HandCalcKeys.CREDIT_FINAL_FEE, (0 + ""));
					}
					else 
					{
						response.set(HandCalcKeys.CREDIT_FINAL_FEE, (creditFee + ""));
					}
				}
				// The final fee is the rounded new fee less the capped credit, for example 100.00
				// - 30.00 = 70.00. The debug line below prints the response's new and credit fees
				// rather than these local values.
				double finalFee = rFee - creditFee;
                response.set(HandCalcKeys.FINAL_FEE_COMPUTE, rFee + "-" + creditFee);
				logger.Debug("Final Fees  = " + response.getNewFees() + " - " + response.getCreditFees() + " = " + (response.getNewFees() - response.getCreditFees()));
				response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, (finalFee + ""));
				// For "NC" the final fee goes through creditRoundLogic with the new vehicle, and
				// other jurisdictions use roundFee.
				if(jurisdiction.getJurisdiction().Equals("NC"))
				{
					finalFee = vehicleFeeCalculator.creditRoundLogic(newVehicle, finalFee);
				}else{
					finalFee = vehicleFeeCalculator.roundFee(finalFee);
				}
				// For "NC" and "CA", the credit is recomputed as the rounded new fee less the
				// rounded final fee, so new fee minus credit equals the final fee exactly. If that
				// difference is negative, the new fee is raised to the final fee and the credit is
				// set to zero. For example, rFee 100.00 with finalFee 101.00 gives creditFee
				// -1.00, then rFee 101.00 and creditFee 0.
				if(jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
				{
					creditFee = rFee - finalFee;
					if(creditFee < 0)
					{
						rFee = rFee - creditFee;
						creditFee = creditFee - creditFee;
						response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, (rFee + ""));
					}
					
					response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, (creditFee + ""));
					response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, rFee + "-" + creditFee);
					response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, (finalFee + ""));
				}
				// These entries carry the rounded values on to roundFinalFees, which receives the
				// same new fee, credit and final fee.
				response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, (rFee + ""));
				response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, (finalFee + ""));
				response.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, (finalFee + ""));
				// The excess passed on is never negative, and the admin fee is computed only after
				// the final rounding.
				vehicleFeeCalculator.roundFinalFees(rFee, creditFee, finalFee, (creditExcess>0 ? creditExcess : 0), jurisdiction, response, true, request);
				vehicleFeeCalculator.calculateAdminFee(request, response);
				// When the jurisdiction is its own base and matches one of the listed
				// jurisdictions, the fee and credit are compared for the base vehicle fee as the
				// last step.
				if(query.getBaseJurisdiction().Equals(request.getJurisdiction().getJurisdiction()) 
					&& StringUtils.equalsIgnoreCaseOr(request.getJurisdiction().getJurisdiction(), Jurisdictions.NEW_YORK, Jurisdictions.DALVARO
						,Jurisdictions.TALNOFEN,Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL,Jurisdictions.IXTAVAN,Jurisdictions.WEST_VIRGINIA
						,Jurisdictions.MISSOURI,Jurisdictions.MANITOBA, Jurisdictions.FLORIDA))
				{
					compareFeeAndCreditForBaseVehFee(response, query);
				}             
			}
			catch(System.Data.Common.DbException dbe)
			{
                // A database failure in the credit step sets an error response built from
                // vehicleBeforeWithNewDate. It does not return here, so the method continues to
                // the normal exit, which logs the response and calls endProcess.
                this.reportSevere(request);
				response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query,
						jurisdiction, oldFleet, vehicleBeforeWithNewDate, serviceType, dbe));
			}
			catch(Exception exception)
            {
				// Other failures in the credit step print the stack trace to the console, then
				// follow the same missing-calculator and error-response split as the new-fee step
				// before returning.
				System.Console.WriteLine(exception.StackTrace);
				this.reportSevere(request);
				if(exception is FeeCalculatorNotFoundException)
				{
					logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)exception).getJurisdiction() +
						" AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)exception).getDate());

					logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)exception).getJurisdiction() +
						" AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)exception).getDate());
				}
				else
					{
						response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, oldFleet, newVehicle, serviceType, exception));
					}
				this.endProcess(time, jurisdiction.getJurisdiction(), newVehicle.getVehicleId());
				return response;
			}

			// Only a completed calculation, or a database failure in the credit step, reaches this
			// exit.
			logger.Debug("VehicleFeeResponse = " + response);

			this.endProcess(time, jurisdiction.getJurisdiction(), newVehicle.getVehicleId());
            logger.Debug("EXIT");            
			return response;	
        }  
    }
}
