/*
 * Computes the charge for moving a vehicle between fleets, recording each step on the response
 * under hand-calculation keys. It produces three amounts: a new fee for the vehicle in its new
 * fleet, a credit for what was charged in the old fleet, and the net final amount. fleetTransfer
 * picks a jurisdiction calculator by fee computation date and fills in the new fees, then the
 * credit fees or, in audit mode, the stored credit. It rounds both, caps the credit against the
 * new fee, and passes the totals to the calculator for final rounding and admin fees. Calculators
 * write component fees and credits into the shared response and later steps read them back, so the
 * calls must keep this order. When the fee jurisdiction is also the base jurisdiction for certain
 * jurisdictions, compareFeeAndCreditForBaseVehFee then caps individual component credits on that
 * same response.
 */
namespace com.welvidex.feecalc.processor
{
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.log;
    using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.factory;
    using com.welvidex.feecalc.util;
	

	public partial class VehicleFeeProcessor : Processor
	{
		/// <summary>
		/// Returns true only when two conditions hold. The request's jurisdiction must be one of
		/// the six listed, compared ignoring case, and must be the base jurisdiction. The vehicle
		/// on the relevant side must also carry the waive flag "Y" for the matching supplement: the
		/// new vehicle for an add-with-transfer, the old vehicle for a delete. The flag comparison
		/// is case-sensitive, a null vehicle simply fails its branch, and any other supplement type
		/// gives false.
		/// </summary>
		private static bool CheckBaseJuridictionCreditSkipCalculation(VehicleFeeRequest request, Query query, VehicleBase newVehicle, VehicleBase oldVehicle)
		{
			bool isValidCase = false;
            if (StringUtils.equalsIgnoreCaseOr(request.getJurisdiction().getJurisdiction(), Jurisdictions.MISSOURI, Jurisdictions.WEST_VIRGINIA, Jurisdictions.PELLAVEL, Jurisdictions.IXTAVAN, Jurisdictions.CONNECTICUT, Jurisdictions.IXLETEC) && request.isBaseJurisdiction())
			{
				if (newVehicle != null && newVehicle.BaseJurCreditWaiveF == "Y" && StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),SupplementServiceTypes.ADD_WITH_TRANSFER))
				{
					isValidCase = true;
				}
				else if (oldVehicle != null && oldVehicle.BaseJurCreditWaiveF == "Y" && StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),SupplementServiceTypes.DELETE_VEHICLE))
				{
					isValidCase = true;
				}
			}
			return isValidCase;
		}
		/// <summary>
		/// Caps credits on the response so that no component credit exceeds the fee it offsets;
		/// values are only lowered, never raised. The generic caps apply to every base
		/// jurisdiction, and then at most one jurisdiction branch runs, chosen by the query's base
		/// jurisdiction ignoring case. Example: a CMV credit of 80 against a CMV fee of 60 becomes
		/// 60, while a credit of 40 against that fee stays 40.
		/// </summary>
		private void compareFeeAndCreditForBaseVehFee(VehicleFeeResponse response, Query query)
		{
			if (response.getDHBTFCredit() > response.getDHBTFFee())
			{
				response.setDHBTFCredit(response.getDHBTFFee());
			}
			if (response.getDHBTFEmmCredit() > response.getDHBTFEmmFee())
			{
				response.setDHBTFEmmCredit(response.getDHBTFEmmFee());
			}
			if (response.getCleanAirCredit() > response.getCleanAirFee())
			{
				response.setCleanAirCredit(response.getCleanAirFee());
			}
			if (response.getMTADieselCredit() > response.getMTADieselFee())
			{
				response.setMTADieselCredit(response.getMTADieselFee());
			}
			if (response.getMTACredit() > response.getMTAFee())
			{
				response.setMTACredit(response.getMTAFee());
			}
			if (response.getAdvaloremCredit() > response.getAdvaloremFees())
			{
				response.setAdvaloremCredit(response.getAdvaloremFees());
			}
			if (response.getCMVCredit() > response.getCMVFee())
			{
				response.setCMVCredit(response.getCMVFee());
			}
			double weightExcessCreditM = 0;
			// The weight credit is capped here only for delete and add-with-transfer supplements.
			// West Virginia, Pellavel, Ixtavan and Manitoba cap it again below, whatever the
			// supplement type.
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER))
			{
				if (response.getWeightCreditFee() > response.getWeightFeeM())
				{
					weightExcessCreditM = response.getWeightCreditFee() - response.getWeightFeeM();
					response.setWeightCreditFee(response.getWeightFeeM());
				}
			}
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.TALNOFEN))
			{
				// Talnofen caps the base credit at the new fees excluding ad valorem, so ad valorem
				// is never offset by credit. Example: new fees 500, ad valorem 200, base credit
				// 350 is capped to 300.
				if (response.getBaseCredit() > 0 && response.getBaseCredit() > (response.getNewFees() - response.getAdvaloremFees()))
				{
					response.setBaseCredit(response.getNewFees() - response.getAdvaloremFees());
				}
			}
			else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.NEW_YORK))
			{
				// New York excludes the DHBTF fee from what the base credit may offset. Example:
				// new fees 400, DHBTF fee 50 and a base credit of 380 give a capped credit of 350;
				// a zero or negative base credit is left alone.
				if (response.getBaseCredit() > 0 && response.getBaseCredit() > (response.getNewFees() - response.getDHBTFFee()))
				{
					response.setBaseCredit(response.getNewFees() - response.getDHBTFFee());
				}
			}
			else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.WEST_VIRGINIA))
			{
				if (response.getWeightCreditFee() > response.getWeightFeeM())
				{
					response.setWeightCreditFee(response.getWeightFeeM());
				}
				if (response.getTaxRateCreditFee() > response.getTaxRateFee())
				{
					response.setTaxRateCreditFee(response.getTaxRateFee());
				}
			}
			else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SYNEVEL))
			{
				// Synevel reduces the base registration credit by whatever the stored component
				// credits exceed the recorded credit amount, so the response agrees with the
				// stored fee record. Example: components summing to 110 against a recorded 100
				// take 10 off the base registration credit.
				double credit = response.getVehicleFeeBaseRecord().BaseRegCreditM + response.getVehicleFeeBaseRecord().AgeCreditM + response.getVehicleFeeBaseRecord().WeightCreditM + response.getVehicleFeeBaseRecord().LightVehicleCreditM + response.getVehicleFeeBaseRecord().ElectricCredit + response.getVehicleFeeBaseRecord().HybridCredit - response.getVehicleFeeRecord().getCreditAmount();
				// Applied only when both the overshoot and the current base registration credit
				// are positive. A stored record whose components match or fall short of the
				// recorded amount leaves the credit unchanged.
				if (credit > 0 && response.getBaseRegCreditM() > 0)
				{
					response.setBaseRegCreditM(response.getBaseRegCreditM() - credit);
				}
			}
			else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
			{
				if (response.getWeightCreditFee() > response.getWeightFeeM())
				{
					response.setWeightCreditFee(response.getWeightFeeM());
				}
				if (response.getBaseCntyRegCreditM() > response.getBaseCntyRegM())
				{
					response.setBaseCntyRegCreditM(response.getBaseCntyRegM());
				}
			}
			else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.IXTAVAN))
			{
				// Ixtavan caps seven credit components, each only against its own fee; the checks
				// are independent of one another, so their order does not affect the result.
				if (response.getWeightCreditFee() > response.getWeightFeeM())
				{
					response.setWeightCreditFee(response.getWeightFeeM());
				}
				if (response.getTaxRateCreditFee() > response.getTaxRateFee())
				{
					response.setTaxRateCreditFee(response.getTaxRateFee());
				}
				if (response.getTrailerCreditFee() > response.getTrailerFee())
				{
					response.setTrailerCreditFee(response.getTrailerFee());
				}
				if (response.getCountyCreditFee() > response.getCountyFee())
				{
					response.setCountyCreditFee(response.getCountyFee());
				}
				if (response.getVehicleHighwayCreditFee() > response.getVehicleHighwayFee())
				{
					response.setVehicleHighwayCreditFee(response.getVehicleHighwayFee()); ;
				}
				if (response.getHybridCreditFee() > response.getHybridFee())
				{
					response.setHybridCreditFee(response.getHybridFee());
				}
				if (response.getElectricCreditFee() > response.getElectricFee())
				{
					response.setElectricCreditFee(response.getElectricFee());
				}
			}
			else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.MISSOURI))
			{
				// Missouri reads its schedule credits through getScedule1CreditFee and
				// getScedule2CreditFee and caps each at the matching schedule fee.
				if (response.getScedule1CreditFee() > response.getSchedule1Fee())
				{
					response.setSchedule1CreditFee(response.getSchedule1Fee());
				}
				if (response.getScedule2CreditFee() > response.getSchedule2Fee())
				{
					response.setSchedule2CreditFee(response.getSchedule2Fee());
				}
			}
			else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
			{
				if (response.getWeightCreditFee() > response.getWeightFeeM())
				{
					response.setWeightCreditFee(response.getWeightFeeM());
				}
				if (response.getTaxRateCreditFee() > response.getTaxRateFee())
				{
					response.setTaxRateCreditFee(response.getTaxRateFee());
				}
				if (response.getSeatCreditFee() > response.getSeatFee())
				{
					response.setSeatCreditFee(response.getSeatFee());
				}
			}
			else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.FLORIDA))
			{
				// Florida caps both registration pairs and both unladen weight pairs
				// independently.
				if (response.getRegCreditM() > response.getRegFeeM())
				{
					response.setRegCreditM(response.getRegFeeM());
				}
				if (response.getRegCredit2M() > response.getRegFee2M())
				{
					response.setRegCredit2M(response.getRegFee2M());
				}
				if (response.getUnladenWgtCreditM() > response.getUnladenWgtFeeM())
				{
					response.setUnladenWgtCreditM(response.getUnladenWgtFeeM());
				}
				if (response.getUnladenWgtCredit2M() > response.getUnladenWgtFee2M())
				{
					response.setUnladenWgtCredit2M(response.getUnladenWgtFee2M());
				}
			}
		}
		/// <summary>
		/// Builds the complete fleet-transfer response for one vehicle in one jurisdiction.
		/// Database failures and most other exceptions are turned into an error response on the
		/// returned object, and a missing fee calculator in the second stage is only logged. Any
		/// exception other than a database error during calculator lookup or new-fee calculation is
		/// not caught here, so it leaves the method without calling endProcess.
		/// </summary>
		private VehicleFeeResponse fleetTransfer(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			logger.Debug("VehicleFeeRequest = " + request);
            long id = startProcess();

            Query query = request.getQuery();
			query.setFeeCalcBusinessService(ServiceTypes.FLEET_TRANSFER);

			// The request's old fleet goes into newFleet and its new fleet into feeCalFleet.
			// Below, feeCalFleet feeds the new-fee calculation, and newFleet feeds the credit
			// calculation and the second-stage error response.
			FleetBase newFleet = request.getFleetFee().getOldFleet();

			FleetBase feeCalFleet = request.getFleetFee().getNewFleet();

			Jurisdiction jurisdiction = request.getJurisdiction();

			WeightGroupBase newWeightGrpRow = request.getWeightGroup().getNewWeightGroup();
            WeightGroupBase oldWeightGrpRow = request.getWeightGroup().getOldWeightGroup();

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

			VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();

            string serviceType = request.getVehicleFee().getServiceType();

			VehicleFeeResponse response = new VehicleFeeResponse(query, jurisdiction, feeCalFleet, newVehicle, newFleet, oldVehicle, serviceType);

			// The calculator is chosen by jurisdiction and by the new vehicle's fee computation
			// date, so a different date can select a different calculator. The factory can throw
			// FeeCalculatorNotFoundException, which is not caught at this point.
			VehicleFeeCalculator vehicleFeeCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), newVehicle.getFeeComputationDateAsDate());
			logger.Debug("VehicleFeeCalculator = " + vehicleFeeCalculator);

            // The calculator's date is recorded for the hand-calculation trail; an empty string is
            // stored when getCalculatorDate returns null.
            response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR, getCalculatorDate(vehicleFeeCalculator) ?? "");

			string changeDate  = feeChangeDate(newVehicle.getFeeComputationDate(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR_CHANGE_DATE, changeDate);
			double newFeesInCents = 0;

            try
            {
				// Trailers get a new fee only in the five listed jurisdictions, and only when this
				// is the base jurisdiction. Elsewhere a trailer's pre-rounding new fee is recorded
				// as 0 and no calculator fee method runs. Non-trailers always go through
				// getNewFees, which writes the component fees into the response.
				if (trailerOrNot(newVehicle, query))
				{
					if ((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL || jurisdiction.getJurisdiction() == Jurisdictions.DALVARO || jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL || jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN || jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA) && request.isBaseJurisdiction())
					{
						vehicleFeeCalculator.getNewTrailerFee(query, feeCalFleet, jurisdiction, newWeightGrpRow, newVehicle, response);
					}
					else
					{
						  response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, 0.ToString() ?? "");
					}
				}
				else
				{
					vehicleFeeCalculator.getNewFees(query, feeCalFleet, jurisdiction, newWeightGrpRow, newVehicle, response);
				}
			}
			catch (System.Data.Common.DbException e)
            {
                // On a database error during the new-fee calculation the method stops at once and
                // no credit is computed. The error response carries the new fleet and the new
                // vehicle.
                reportSevere(request);
                response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, feeCalFleet, newVehicle, serviceType, e));
                endProcess(id, jurisdiction.getJurisdiction(), newVehicle.getVehicleId());
                return response;
            }
			
			try
			{
				// This calculator uses the new vehicle's date and is consulted only on whether the
				// base jurisdiction allows credit on a fleet transfer. The credit amounts
				// themselves come from the calculator picked by the old vehicle's date below.
				VehicleFeeCalculator oldVehicleCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), newVehicle.getFeeComputationDateAsDate());
				logger.Debug("VehicleFeeCalculator = " + oldVehicleCalculator);
				double creditInCents = 0;
				double creditExcess = 0;

				// In audit mode the credit is read from the new vehicle's stored fee record for
				// this jurisdiction instead of being recomputed. No credit rounding is applied and
				// no CREDIT_FEE_AFTER_ROUND entry is made.
				if (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
				{
					VehicleFeeRecord feecalc = request.getVehicleFee().getNewVehicleBase().getVehicleFeeList().get(request.getJurisdiction().getJurisdiction());
					creditInCents = feecalc.getCreditAmount();
				}
				else
				{
					// Credit is computed when the new jurisdiction allows fleet-to-fleet transfer
					// and the base jurisdiction allows credit on it. It is also computed, whatever
					// those rules say, when the fee jurisdiction is itself the base jurisdiction;
					// otherwise the credit stays 0.
					if ((vehicleFeeCalculator.isFleetToFleetTransferAllowed() && oldVehicleCalculator.isBaseJurisAllowsCreditOnFleetTransfer()) || jurisdiction.getJurisdiction().Equals(query.getBaseJurisdiction()))
					{
						VehicleFeeCalculator oldVehicleFeeCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), oldVehicle.getFeeComputationDateAsDate());
						logger.Debug("VehicleFeeCalculator = " + oldVehicleFeeCalculator);
                        response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR, getCalculatorDate(oldVehicleFeeCalculator) ?? "");
						string oldFeeChangeDate  = feeChangeDate(oldVehicle.getFeeComputationDate(), jurisdiction.getJurisdiction());
						
						response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR_CHANGE_DATE, oldFeeChangeDate);

						// The trailer rule mirrors the new-fee side: only the same five
						// jurisdictions, acting as base jurisdiction, produce a trailer credit.
						if (trailerOrNot(oldVehicle, query))
						{
							if ((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL || jurisdiction.getJurisdiction() == Jurisdictions.DALVARO || jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL || jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN || jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA) && request.isBaseJurisdiction())
							{
								oldVehicleFeeCalculator.getOldTrailerFee(query, newFleet, jurisdiction, oldWeightGrpRow, oldVehicle, response);
							}
							else
							{
								  response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, 0.ToString() ?? "");
							}
						}

						else
						{
							oldVehicleFeeCalculator.getCreditFees(query, newFleet, jurisdiction, oldWeightGrpRow, oldVehicle, response);
						}
						
						// getCreditFees reads the total that the credit calculation wrote into the
						// response; both branches below replace this raw value with a rounded one.
						creditInCents = response.getCreditFees();
                        
						// North Carolina rounds to cents for the credit and the new fee, and its final
						// amount takes the credit rounding rule; other jurisdictions use the calculator's
						// own rounding rules.
						if (jurisdiction.getJurisdiction().Equals("NC"))
						{
							creditInCents = oldVehicleFeeCalculator.roundToCents(response.getCreditFees());
						}
						else
						{
							creditInCents = oldVehicleFeeCalculator.creditRoundLogic(newVehicle, response.getCreditFees());
						}

						response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditInCents.ToString() ?? "");
					}
					else
					{
						response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditInCents.ToString() ?? "");
					}
				}
				
				if (jurisdiction.getJurisdiction().Equals("NC"))
				{
					newFeesInCents = vehicleFeeCalculator.roundToCents(response.getNewFees());
				}
				else
				{
					// Outside North Carolina, roundLogic receives the vehicle, the whole response
					// and the calculator rather than a single amount.
					newFeesInCents = vehicleFeeCalculator.roundLogic(newVehicle, response, vehicleFeeCalculator);
				}

				response.set(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFeesInCents.ToString() ?? "");

				// Credit is capped at the new fee and the difference is kept as excess, except
				// when both the base and the fee jurisdiction are the same one of Elreria,
				// Velvania, Manitoba or British Columbia; those cases go to their own branches or
				// keep the full credit. Example: credit 150.00 against new fee 120.00 gives final
				// credit 120.00 and excess 30.00.
				if (creditInCents > newFeesInCents
					&& (!query.getBaseJurisdiction().Equals(Jurisdictions.ELRERIA) || !request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.ELRERIA))
					&& (!query.getBaseJurisdiction().Equals(Jurisdictions.VELVANIA) || !request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.VELVANIA))
					&& !(query.getBaseJurisdiction() == Jurisdictions.MANITOBA && jurisdiction.getJurisdiction() == Jurisdictions.MANITOBA)
					&& !(query.getBaseJurisdiction() == Jurisdictions.BRITISH_COLUMBIA && jurisdiction.getJurisdiction() == Jurisdictions.BRITISH_COLUMBIA))
				{
					double tempCreditInCents = creditInCents;
					creditInCents = newFeesInCents;
					// The part of the credit above the new fee is kept as creditExcess and later
					// passed to roundFinalFees.
					creditExcess = tempCreditInCents - creditInCents;
					response.set(HandCalcKeys.CREDIT_EXCESS_FEE, creditExcess.ToString() ?? "");
					response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditInCents.ToString() ?? "");
					logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + creditInCents.ToString() + " Because (" + creditInCents.ToString() + ">" + newFeesInCents.ToString() + ")");
				}
				else if (query.getBaseJurisdiction().Equals(Jurisdictions.MANITOBA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.MANITOBA))
				{
					// When Manitoba is both base and fee jurisdiction, the credit is always
					// rebuilt from its weight, tax rate and seat credits, each capped at its own
					// fee, even if the total credit did not exceed the new fee. Example: weight
					// credit 300 against fee 250, tax credit 100 against fee 120 and seat credit
					// 20 against fee 20 give a credit of roundFee(370) and an excess of 50.
					double weightExcessCreditM_Fees = response.getWeightCreditFee();
					double weightExcessCreditM = 0;
					if (response.getWeightCreditFee() > response.getWeightFeeM())
					{
						weightExcessCreditM = response.getWeightCreditFee() - response.getWeightFeeM();
						weightExcessCreditM_Fees = response.getWeightFeeM();
						logger.Debug(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M + " = " + weightExcessCreditM.ToString() + " Because (" + response.getWeightCreditFee().ToString() + ">" + response.getWeightFeeM().ToString() + ")");
						// Each component's excess is stored rounded under its own key, while
						// creditExcess below sums the unrounded overshoots.
						response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, vehicleFeeCalculator.roundFee(weightExcessCreditM).ToString() ?? "");
					}
					double  vehicleTaxExcessCreditM_Fees = response.getTaxRateCreditFee();
					double vehicleTaxExcessCreditM = 0;
					if (response.getTaxRateCreditFee() > response.getTaxRateFee())
					{
						vehicleTaxExcessCreditM = response.getTaxRateCreditFee() - response.getTaxRateFee();
						 vehicleTaxExcessCreditM_Fees = response.getTaxRateFee();
						logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + vehicleTaxExcessCreditM.ToString() + " Because (" + response.getTaxRateCreditFee().ToString() + ">" + response.getTaxRateFee().ToString() + ")");
						response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, vehicleFeeCalculator.roundFee(vehicleTaxExcessCreditM).ToString() ?? "");
					}
					double vehicleSeatExcessCreditM_Fees = response.getSeatCreditFee();
					double vehicleSeatExcessCreditM = 0;
					if (response.getSeatCreditFee() > response.getSeatFee())
					{
						vehicleSeatExcessCreditM = response.getSeatCreditFee() - response.getSeatFee();
						vehicleSeatExcessCreditM_Fees = response.getSeatFee();
						logger.Debug(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M + " = " + vehicleSeatExcessCreditM.ToString() + " Because (" + response.getSeatCreditFee().ToString() + ">" + response.getSeatFee().ToString() + ")");
						response.set(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M_ROUND, vehicleFeeCalculator.roundFee(vehicleSeatExcessCreditM).ToString() ?? "");
					}

					creditInCents = vehicleFeeCalculator.roundFee(weightExcessCreditM_Fees + vehicleTaxExcessCreditM_Fees + vehicleSeatExcessCreditM_Fees);
					creditExcess = weightExcessCreditM + vehicleTaxExcessCreditM + vehicleSeatExcessCreditM;
					response.set(HandCalcKeys.CREDIT_EXCESS_FEE, creditExcess.ToString() ?? "");
					response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditInCents);
					logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + creditInCents.ToString() + " Because (" + creditInCents.ToString() + ">" + newFeesInCents.ToString() + ")");
				}
				else if (query.getBaseJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA))
				{
					// When British Columbia is both base and fee jurisdiction, the new vehicle tax
					// fee is first lowered by the PST credit, then the old tax credit is capped at
					// what remains. Example: tax fee 500 and PST credit 100 leave 400, so a tax
					// credit of 450 becomes 400 with an excess of 50. If the PST credit is at
					// least the tax fee, or the tax fee is zero or less, the tax credit stays
					// uncapped.
					double newVehicleTaxRate = response.getTaxRateFee();
					double pstcredit = response.getPSTCredit();
					double creditVehicleTaxRate = response.getTaxRateCreditFee();
					double excessVehicleTaxRate = 0;

					if (newVehicleTaxRate > 0)
					{
						if (pstcredit > 0)
						{
							if (newVehicleTaxRate > pstcredit)
							{
								newVehicleTaxRate = newVehicleTaxRate - pstcredit;

								if (newVehicleTaxRate > 0 && creditVehicleTaxRate > 0)
								{
									if (creditVehicleTaxRate > newVehicleTaxRate)
									{
										creditVehicleTaxRate = creditVehicleTaxRate - newVehicleTaxRate;
										excessVehicleTaxRate = creditVehicleTaxRate;
										creditVehicleTaxRate = newVehicleTaxRate;

										response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, vehicleFeeCalculator.roundFee(excessVehicleTaxRate).ToString());
										response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, creditVehicleTaxRate.ToString() ?? "");
									}
								}
							}
						}
						else
						{
							if (creditVehicleTaxRate > 0)
							{
								if (newVehicleTaxRate > 0 && creditVehicleTaxRate > 0)
								{
									if (creditVehicleTaxRate > newVehicleTaxRate)
									{
										creditVehicleTaxRate = creditVehicleTaxRate - newVehicleTaxRate;
										excessVehicleTaxRate = creditVehicleTaxRate;
										creditVehicleTaxRate = newVehicleTaxRate;

										response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, vehicleFeeCalculator.roundFee(excessVehicleTaxRate).ToString());
										response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, creditVehicleTaxRate.ToString() ?? "");
	
									}
								}
							}
						}
					}

					creditInCents = creditVehicleTaxRate;
					// The final credit is the tax credit alone, rounded with this processor's own
					// roundFee rather than the calculator's.
					creditInCents = roundFee(creditInCents);
					response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditInCents.ToString());
					response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, excessVehicleTaxRate.ToString());
					response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditInCents);
				}
				else
				{
					response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditInCents.ToString() ?? "");
				}

				// Example: a new fee of 120.00 and a final credit of 90.00 give 30.00 before
				// rounding. FINAL_FEE_COMPUTE records the subtraction itself as text, such as
				// "120-90".
				double finalAmount = newFeesInCents - creditInCents;
				response.set(HandCalcKeys.FINAL_FEE_COMPUTE, newFeesInCents.ToString() + "-" + creditInCents.ToString());
				response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalAmount.ToString() ?? "");
				if (jurisdiction.getJurisdiction().Equals("NC"))
				{
					finalAmount = vehicleFeeCalculator.creditRoundLogic(newVehicle, finalAmount);
				}
				else
				{
					finalAmount = vehicleFeeCalculator.roundFee(finalAmount);
				}
				response.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalAmount.ToString() ?? "");

				// creditExcess is passed as 0 when it is not positive. roundFinalFees receives the
				// new fee, the credit and the rounded final amount together with the request.
				vehicleFeeCalculator.roundFinalFees(newFeesInCents, creditInCents, finalAmount, creditExcess > 0 ? creditExcess : 0, jurisdiction, response, true, request);

				vehicleFeeCalculator.calculateAdminFee(request, response);

				// Runs after the final and admin fees are set, so these caps change only the
				// individual credit fields on the response and finalAmount is not recomputed.
				// Dalvaro is in this list but has no branch of its own in the comparison, so only
				// the generic caps apply to it.
				if (query.getBaseJurisdiction().Equals(request.getJurisdiction().getJurisdiction()) && StringUtils.equalsIgnoreCaseOr(request.getJurisdiction().getJurisdiction(), Jurisdictions.NEW_YORK, Jurisdictions.DALVARO, Jurisdictions.TALNOFEN, Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL, Jurisdictions.IXTAVAN, Jurisdictions.WEST_VIRGINIA, Jurisdictions.MISSOURI, Jurisdictions.MANITOBA, Jurisdictions.FLORIDA))
				{
					compareFeeAndCreditForBaseVehFee(response, query);
				}
			}
			catch (System.Data.Common.DbException e)
			{
                reportSevere(request);
                // A database error in this stage still falls through to endProcess and returns the
                // response. Its error is built from the old fleet and the old vehicle.
                response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, oldVehicle, serviceType, e));
			}
			catch (System.Exception ex)
			{
                reportSevere(request);

                // A missing fee calculator is only logged, so the response returns with whatever
                // was computed before the failure and without an error response from this method.
                // Every other exception sets an error response.
                if (ex is FeeCalculatorNotFoundException)
                {
                    logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)ex).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)ex).getDate());
                    logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)ex).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)ex).getDate());
                }
                else
                {
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, oldVehicle, serviceType, ex));
                }
            }
			logger.Debug("VehicleFeeResponse = " + response);
            // Reached after the success path and after any exception caught in the second stage.
            endProcess(id, jurisdiction.getJurisdiction(), newVehicle.getVehicleId());
            logger.Debug("EXIT");

            return response;
		}
	}
}
