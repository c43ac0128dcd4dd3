/*
 * Computes the credit and final fee for deleting a vehicle from a fleet, storing each intermediate
 * amount in a VehicleFeeResponse under HandCalcKeys entries. A calculator is chosen by
 * jurisdiction and fee computation date, and its methods write credit figures into the shared
 * response. This method then reads those figures back, rounds them and caps them per jurisdiction.
 * The credit becomes a negative final fee, or a stored excess credit where the jurisdiction is
 * foreign and the setting allows it. Calls are bracketed by startProcess and endProcess, and
 * errors raised inside the calculation are recorded on the response instead of being rethrown.
 */
using System;
using System.Data.Common;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.factory;

namespace com.welvidex.feecalc.processor
{
	public partial class VehicleFeeProcessor : Processor
	{

		/// <summary>
		/// Returns the same response object it builds at the start, filled step by step. The
		/// calculator methods write values such as credit fees into it, and later steps read them
		/// back through getters such as getCreditFees, so the order of the calculator calls and the
		/// reads matters.
		/// </summary>
		public VehicleFeeResponse deleteVehicle(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			logger.Debug("VehicleFeeRequest = " + request);

			// The id returned here must reach endProcess further down. That call sits after the
			// catch blocks, so it runs after success and after caught failures alike.
			long id = startProcess();
			// Defaults a missing computation type to "Normal" so the later AUDIT comparisons have
			// a value to compare.
			if (null == request.getQuery().getFeeComputationType())
			{
				request.getQuery().setFeeComputationType("Normal");
			}

			Query query = request.getQuery();
			// Tags the query with the delete service type before the query is handed to every
			// calculator method below.
			query.setFeeCalcBusinessService(ServiceTypes.DELETE_VEHICLE);

			FleetBase fleet = request.getFleetFee().getNewFleet();
			Jurisdiction jurisdiction = request.getJurisdiction();
			// Copies the new travel percent into the old slot. Any calculation that reads the old
			// percent for the credit then sees the current share.
			jurisdiction.setPercentTravelOld(jurisdiction.getPercentTravelNew());
			WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();

			VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();

			// This date selects the calculator below and is also logged as the effective date.
			DateTime feeComputationDate = vehicle.getFeeComputationDateAsDate();
			string serviceType = request.getVehicleFee().getServiceType();
			string supplementType = query.getSupplementType();

			// Created before the try block so both catch blocks can attach an error to it and the
			// method can still return it.
			VehicleFeeResponse response = new VehicleFeeResponse(query, jurisdiction, fleet, null, null, vehicle, serviceType);

			logger.Debug("********************* Fee Calculation - Delete Vehicle - START ******************");
			logger.Debug(" INPUT FOR FEE CALCULATION :\n Query =[" + query + "],\n Vehicle = [" + vehicle + "],\n FleetBase = [" + fleet + "],\n WeightGroupBase = [" + weightGroup + "],\n EffectiveDate = [" + feeComputationDate + "]");

			try
			{
				// Throws FeeCalculatorNotFoundException when no calculator matches the
				// jurisdiction and date. The second catch block handles that case.
				VehicleFeeCalculator feeCalcFactory = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), feeComputationDate);
				logger.Debug("VehicleFeeCalculator = " + feeCalcFactory);
				// Records an empty string when the calculator reports no date.
				response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR, getCalculatorDate(feeCalcFactory) ?? "");
				string feeChangeDate = this.feeChangeDate(vehicle.getFeeComputationDate(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR_CHANGE_DATE, feeChangeDate);
				double creditFeeAfterRound = 0;
				double creditExcessFeeAfterRound = 0;
				// The credit path needs the calculator to allow credit on delete, and either a
				// non-AUDIT computation or BRITISH_COLUMBIA as both base and current jurisdiction.
				// An AUDIT request in any other jurisdiction goes to the else branch further down.
				if (feeCalcFactory.isCreditAllowedOnDelete() && (!StringUtils.equalsIgnoreCaseOr(request.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT) || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA) && StringUtils.equalsIgnoreCase(jurisdiction.getJurisdiction(), Jurisdictions.BRITISH_COLUMBIA))))
				{
					// For trailers, a credit is computed only for the five listed jurisdictions
					// when the request is for the base jurisdiction. Every other trailer case
					// records a zero credit before rounding.
					if (trailerOrNot(vehicle, query))
					{
						if ((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL || jurisdiction.getJurisdiction() == Jurisdictions.DALVARO || jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL || jurisdiction.getJurisdiction() == Jurisdictions.MISSOURI || jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA) && request.isBaseJurisdiction())
						{
							// A REN supplement whose service is DELETE_VEHICLE gets no trailer
							// credit computed here.
							if (!(supplementType.Equals(SupplementServiceTypes.REN) && serviceType.Equals(SupplementServiceTypes.DELETE_VEHICLE)))
							{
								// A true result from this check suppresses the fee call. The same
								// guard is used for the general credit case further down.
								bool stopCalculation = CheckBaseJuridictionCreditSkipCalculation(request, query, null, vehicle);
								if (!stopCalculation)
								{
									feeCalcFactory.getOldTrailerFee(query, fleet, jurisdiction, weightGroup, vehicle, response);
								}
							}
						}
						else
						{
							response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, 0.ToString());
						}
					}
					else if (query.getBaseJurisdiction().Equals(Jurisdictions.ELRERIA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.ELRERIA) && StringUtils.equalsIgnoreCaseOr(request.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED))
					{
						//Start for FC-594 17/11/2020
						vehicle.setFeeComputationDate(vehicle.getVehSuppEffDtWhenAdded());
						// Saves the vehicle's months and forces 12 so getNewFees prices a full
						// year from the date the vehicle was added. The credit is then prorated,
						// and the saved months are put back afterwards. The computation date set
						// on the line above is not restored.
						int months = vehicle.getMonths();
						vehicle.setMonths(12);
						feeCalcFactory.getNewFees(query, fleet, jurisdiction, weightGroup, vehicle, response);
						// roundLogic returns the rounded full-year fee that the proration below
						// divides.
						double seatFee = feeCalcFactory.roundLogic(vehicle, response, feeCalcFactory);
						response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + seatFee.ToString() + "/12)*" + months.ToString());
						// Example: a full-year fee of 240 with 5 months gives (240/12)*5 = 100.
						double creditFee = (seatFee / 12) * months;
						response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFee.ToString());
						vehicle.setMonths(months);
						//End for FC-594
					}
					else if (query.getBaseJurisdiction() == Jurisdictions.DALVARO && StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.ST, VehicleTypes.UTL, VehicleTypes.UTS, VehicleTypes.SMT) || (query.getBaseJurisdiction() == Jurisdictions.MISSOURI && StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.ST, VehicleTypes.FT)))
					{
						//Skip
					}
					else
					{
						// Because && binds tighter than ||, this matches a REN supplement with
						// DELETE_VEHICLE service, or a NEW_YORK base with a DELETE_VEHICLE
						// supplement, or a NEW_YORK base with a COMBINED supplement and
						// DELETE_VEHICLE service. In all of these the admin fee is calculated even
						// when no credit fee was computed.
						if (supplementType.Equals(SupplementServiceTypes.REN) && serviceType.Equals(SupplementServiceTypes.DELETE_VEHICLE) || request.getQuery().getBaseJurisdiction().Equals(Jurisdictions.NEW_YORK) && (supplementType.Equals(SupplementServiceTypes.DELETE_VEHICLE) || (supplementType.Equals(SupplementServiceTypes.COMBINED) && serviceType.Equals(SupplementServiceTypes.DELETE_VEHICLE))))
						{
							//Credit ful GVW fee computation case
							if (!supplementType.Equals(SupplementServiceTypes.REN))
							{
								// Any non-REN match in the condition above computes the credit.
								feeCalcFactory.getCreditFees(query, fleet, jurisdiction, weightGroup, vehicle, response);
							}
							else
							{
								if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA) &&
									StringUtils.equalsIgnoreCase(jurisdiction.getJurisdiction(), Jurisdictions.BRITISH_COLUMBIA))
								{
									// Among REN supplements, only a BRITISH_COLUMBIA base and
									// current jurisdiction computes a credit.
									feeCalcFactory.getCreditFees(query, fleet, jurisdiction, weightGroup, vehicle, response);
								}
							}

							//Nebraska admin fee calculation
							feeCalcFactory.calculateAdminFee(request, response);
						}
						else
						{
							//skipping Ixtavan
							if (StringUtils.equalsIgnoreCaseOr(request.getJurisdiction().getJurisdiction(), Jurisdictions.IXTAVAN) && request.isBaseJurisdiction() && feeCalcFactory.getRuleEffectiveDate() < new DateTime(2018, 11, 1)) { }
							else
							{
								// Reached unless IXTAVAN is the base jurisdiction and the
								// calculator's rule effective date falls before the fixed cutoff;
								// that case computes no credit at all.
								bool stopCalculation = CheckBaseJuridictionCreditSkipCalculation(request, query, null, vehicle);
								if (!stopCalculation)
								{
									feeCalcFactory.getCreditFees(query, fleet, jurisdiction, weightGroup, vehicle, response);
								}
							}
						}
					}
					//Elreria foreign jurisdiction not required - skipping
					if (query.getBaseJurisdiction().Equals(Jurisdictions.ELRERIA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.ELRERIA))
					{
						// Elreria truncates the credit. For example, 123.75 becomes 123.
						creditFeeAfterRound = Math.Floor(response.getCreditFees());
						response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditFeeAfterRound.ToString());
					}
					else
					{
						// creditRoundLogic applies the calculator's own credit rounding. In a
						// foreign jurisdiction with stored credit allowed, a positive credit is
						// moved to CREDIT_EXCESS_FEE and the refundable credit becomes 0. Example:
						// 85.40 becomes an excess of 85.40 and a credit of 0.
						creditFeeAfterRound = feeCalcFactory.creditRoundLogic(vehicle, response.getCreditFees());
						if (!request.getJurisdiction().getJurisdiction().Equals(query.getBaseJurisdiction()) && Settings.AllowForeignJurStoredCredit)
						{
							if (creditFeeAfterRound > 0)
							{
								creditExcessFeeAfterRound = creditFeeAfterRound;
								response.set(HandCalcKeys.CREDIT_EXCESS_FEE, creditExcessFeeAfterRound.ToString());
								creditFeeAfterRound = 0;
							}
						}
						response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditFeeAfterRound.ToString());
					}
					logger.Debug("Credit Fees After Rounding = " + creditFeeAfterRound.ToString());

					// Setting final fee
					if (!FeeComputationTypes.AUDIT.Equals(query.getFeeComputationType()))
					{
						// Outside AUDIT, the final fee is the credit negated. Example: a credit of
						// 123 logs "0-123" and a before-round value of -123, which roundFee then
						// rounds. The admin fee is calculated after the final fee is set.
						response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditFeeAfterRound.ToString());
						double finalFeeBeforeRound = 0 - creditFeeAfterRound;
						response.set(HandCalcKeys.FINAL_FEE_COMPUTE, 0.ToString() + "-" + creditFeeAfterRound.ToString());
						response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFeeBeforeRound.ToString());
						finalFeeBeforeRound = feeCalcFactory.roundFee(finalFeeBeforeRound);
						response.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalFeeBeforeRound.ToString());
						feeCalcFactory.calculateAdminFee(request, response);
					}
					else
					{
						// An AUDIT computation records the credit only, with no final fee.
						response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditFeeAfterRound.ToString());
					}

					// Synevel combined supplement max amount calculation
					if (query.getBaseJurisdiction().Equals(Jurisdictions.SYNEVEL) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.SYNEVEL) && Convert.ToDouble(response.getWeightCreditFee()) > Convert.ToDouble(response.getWeightFeeM()))
					{
						// Runs only when the weight credit exceeds the weight fee, so the excess
						// is positive. Example: a credit of 300 against a fee of 250 stores a
						// rounded 50.
						double weightMValue = Convert.ToDouble(response.getWeightCreditFee());
						double excessCreditM = Convert.ToDouble(response.getWeightCreditFee()) - Convert.ToDouble(response.getWeightFeeM());
						//DataManager setting start
						logger.Debug(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M + " = " + excessCreditM.ToString() + " Because (" + response.getWeightCreditFee().ToString() + ">" + response.getWeightFeeM().ToString() + ")");
						response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, feeCalcFactory.roundFee(excessCreditM).ToString());
						//DataManager setting end
					}

					// Pellavel combined supplement max amount calculation
					if (query.getBaseJurisdiction().Equals(Jurisdictions.PELLAVEL) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.PELLAVEL) && (Convert.ToDouble(response.getWeightCreditFee()) > Convert.ToDouble(response.getWeightFeeM()) || Convert.ToDouble(response.getBaseCntyRegCreditM()) > Convert.ToDouble(response.getBaseCntyRegM())))
					{

						double weightMValue = Convert.ToDouble(response.getWeightCreditFee());
						// Takes the base record's BaseCredit minus EqualHwyCreditM minus
						// BaseCntyRegCreditM. Each term is rounded to two places, midpoint away
						// from zero, in decimal before the subtraction. Example: 500.125, 200.10
						// and 100.00 give 500.13 - 200.10 - 100.00 = 200.03.
						double excessCreditM = System.Convert.ToDouble(decimal.Round((decimal)Convert.ToDouble(response.getVehicleFeeBaseRecord().BaseCredit), 2, MidpointRounding.AwayFromZero) - decimal.Round((decimal)Convert.ToDouble(response.getVehicleFeeBaseRecord().EqualHwyCreditM), 2, MidpointRounding.AwayFromZero) - decimal.Round((decimal)Convert.ToDouble(response.getVehicleFeeBaseRecord().BaseCntyRegCreditM), 2, MidpointRounding.AwayFromZero));
						//DataManager setting start
						logger.Debug(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M + " = " + excessCreditM.ToString() + " Because (" + response.getWeightCreditFee().ToString() + ">" + response.getWeightFeeM().ToString() + ")");
						response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, feeCalcFactory.roundFee(excessCreditM).ToString());
						//DataManager setting end

						double taxMValue = Convert.ToDouble(response.getBaseCntyRegCreditM());
						// The branch is entered when either comparison holds, so this difference
						// can be zero or negative when only the weight credit was larger.
						double excessTaxCreditM = Convert.ToDouble(response.getBaseCntyRegCreditM()) - Convert.ToDouble(response.getBaseCntyRegM());
						//DataManager setting start
						logger.Debug(HandCalcKeys.OLD_CNTY_EXCESS_CREDIT_M + " = " + excessTaxCreditM.ToString() + " Because (" + response.getBaseCntyRegCreditM().ToString() + ">" + response.getBaseCntyRegM().ToString() + ")");
						response.set(HandCalcKeys.OLD_CNTY_EXCESS_CREDIT_M_ROUND, feeCalcFactory.roundFee(excessTaxCreditM).ToString());
						//DataManager setting end
					}

					// West Virginia combined supplement max amount calculation
					if (query.getBaseJurisdiction().Equals(Jurisdictions.WEST_VIRGINIA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.WEST_VIRGINIA) && (Convert.ToDouble(response.getWeightCreditFee()) > Convert.ToDouble(response.getWeightFeeM()) || Convert.ToDouble(response.getTaxRateCreditFee()) > Convert.ToDouble(response.getTaxRateFee())))
					{

						double weightMValue = Convert.ToDouble(response.getWeightCreditFee());
						// Weight excess for WEST_VIRGINIA is the credit minus the fee. As with
						// PELLAVEL, entry on either comparison means this can be non-positive.
						double excessCreditM = Convert.ToDouble(response.getWeightCreditFee()) - Convert.ToDouble(response.getWeightFeeM());
						//DataManager setting start
						logger.Debug(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M + " = " + excessCreditM.ToString() + " Because (" + response.getWeightCreditFee().ToString() + ">" + response.getWeightFeeM().ToString() + ")");
						response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, feeCalcFactory.roundFee(excessCreditM).ToString());
						//DataManager setting end

						double taxMValue = Convert.ToDouble(response.getTaxRateCreditFee());
						// Tax excess is the tax rate credit minus the tax rate fee.
						double excessTaxCreditM = Convert.ToDouble(response.getTaxRateCreditFee()) - Convert.ToDouble(response.getTaxRateFee());
						//DataManager setting start
						logger.Debug(HandCalcKeys.OLD_CNTY_EXCESS_CREDIT_M + " = " + excessTaxCreditM.ToString() + " Because (" + response.getTaxRateCreditFee().ToString() + ">" + response.getTaxRateFee().ToString() + ")");
						response.set(HandCalcKeys.OLD_CNTY_EXCESS_CREDIT_M_ROUND, feeCalcFactory.roundFee(excessTaxCreditM).ToString());
						//DataManager setting end
					}

					//Manitoba
					if (query.getBaseJurisdiction().Equals(Jurisdictions.MANITOBA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.MANITOBA))
					{
						// Caps the tax credit at the tax fee, stores any excess and writes the
						// capped value back. Example: a tax credit of 80 against a tax fee of 60
						// gives an excess of 20 and a credit of 60.
						double taxMValue = Convert.ToDouble(response.getTaxRateCreditFee());
						double excessTaxCreditM = 0;
						if (taxMValue > Convert.ToDouble(response.getTaxRateFee()))
						{
							excessTaxCreditM = Convert.ToDouble(response.getTaxRateCreditFee()) - Convert.ToDouble(response.getTaxRateFee());
							taxMValue = Convert.ToDouble(response.getTaxRateFee());
							//DataManager setting start
							logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + excessTaxCreditM.ToString() + " Because (" + response.getTaxRateCreditFee().ToString() + ">" + response.getTaxRateFee().ToString() + ")");
							response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalcFactory.roundFee(excessTaxCreditM).ToString());
							//DataManager setting end
							response.setTaxRateCreditFee(taxMValue);
						}

						// Replaces the credit computed earlier with weight credit plus capped tax
						// credit plus seat credit. Example: 100 + 60 + 10 = 170, rounded. This new
						// value also feeds roundFinalFees below.
						creditFeeAfterRound = feeCalcFactory.roundFee(Convert.ToDouble(response.getWeightCreditFee() + Convert.ToDouble(taxMValue) + Convert.ToDouble(response.getSeatCreditFee())));
						//DataManager setting start
						response.set(HandCalcKeys.CREDIT_EXCESS_FEE, excessTaxCreditM.ToString());
						response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFeeAfterRound);
						logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + creditFeeAfterRound.ToString());
						//DataManager setting end
					}
					//British Columbia
					if (query.getBaseJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA))
					{
						// For BRITISH_COLUMBIA, the credit is rebuilt from the tax rate credit and
						// the exit tax credit, measured against the exit tax fee. mjvUseFlag is
						// false only when TradeInF equals "Y", ignoring case.
						double exittaxFeeAfterRounding = response.getExitTaxFee();
						double taxMValue = response.getTaxRateCreditFee();//original value
						double exitTaxCreditMAmount = response.getExitTaxCreditFee();

						double excessTaxCreditM = 0;
						double excessTaxCreditMAmount = 0;
						bool mjvUseFlag = !StringUtils.equalsIgnoreCase(vehicle.TradeInF, "Y");


						if (StringUtils.equalsIgnoreCase(vehicle.UseMJVTax, "U"))
						{
							// Stays 0 when TradeInF is "Y", so then the whole exit tax credit is
							// treated as excess.
							double mjvTaxDiffMax = 0; //Avoiding negative value

							//Store Credit
							if (taxMValue < exittaxFeeAfterRounding)
							{ //applicable only if taxMValue < exittaxFeeAfterRounding
								if (mjvUseFlag)
								{
									mjvTaxDiffMax = exittaxFeeAfterRounding - taxMValue;
								}
								// Only reached when the tax credit is below the exit tax fee.
								// Example: a fee of 500 and a tax credit of 300 cap the exit
								// credit at 200, so an exit credit of 250 becomes 200 with 50
								// excess.
								if (exitTaxCreditMAmount > mjvTaxDiffMax)
								{
									excessTaxCreditMAmount = exitTaxCreditMAmount - mjvTaxDiffMax;
									exitTaxCreditMAmount = mjvTaxDiffMax;
									logger.Debug(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND + " = " + exitTaxCreditMAmount.ToString() + " Because (UseMJVTax != N - No MJV Credit, excess exit tax credit calculation");
									response.setExistingValue(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND, exitTaxCreditMAmount.ToString());
								}
							}
							// The excess tax credit is the amount above the exit tax fee, or the
							// full tax credit when TradeInF is "Y".
							if (response.getTaxRateCreditFee() > response.getExitTaxFee())
							{
								excessTaxCreditM = response.getTaxRateCreditFee();
								if (mjvUseFlag)
								{
									excessTaxCreditM = response.getTaxRateCreditFee() - response.getExitTaxFee();
								}
								logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + excessTaxCreditM.ToString() + " Because (" + response.getTaxRateCreditFee().ToString() + ">" + response.getExitTaxFee().ToString() + ")");
								response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalcFactory.roundFee(excessTaxCreditM).ToString());
							}
						}

						if (StringUtils.equalsIgnoreCase(vehicle.UseMJVTax, "S"))
						{
							// With "S" the whole tax credit is stored as excess, the exit credit
							// is capped at the exit tax fee, and the tax part of the credit drops
							// to 0.
							excessTaxCreditM = response.getTaxRateCreditFee();
							logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + excessTaxCreditM.ToString() + " Because (UseMJVTax: S - Store MJV Credit");
							response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalcFactory.roundFee(excessTaxCreditM).ToString());

							if (exitTaxCreditMAmount > exittaxFeeAfterRounding)
							{
								excessTaxCreditMAmount = exitTaxCreditMAmount - exittaxFeeAfterRounding;
								exitTaxCreditMAmount = exittaxFeeAfterRounding;
								logger.Debug(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND + " = " + exitTaxCreditMAmount.ToString() + " Because (UseMJVTax = S - Store MJV Credit, excess exit tax credit calculation");
								response.setExistingValue(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND, exitTaxCreditMAmount.ToString());
							}

							taxMValue = 0; //Credit taken-up by Jurisdiction
							response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxMValue.ToString());
							// Uses this class's roundFee, not the calculator's.
							taxMValue = roundFee(taxMValue);
							response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxMValue.ToString());
						}

						//Calculation of Group CreditFeeAfterRound = Taxables + Exit Tax
						creditFeeAfterRound = taxMValue + exitTaxCreditMAmount;
						// Group credit is the tax value plus the capped exit credit. Under "S" it
						// is just the exit credit.
						creditFeeAfterRound = roundFee(creditFeeAfterRound);

						response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditFeeAfterRound.ToString());
						response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, excessTaxCreditM.ToString());
						response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFeeAfterRound);
						// The final fee is the exit tax fee minus the credit. A later guard keeps
						// this value from being overwritten for BRITISH_COLUMBIA.
						response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, (exittaxFeeAfterRounding - creditFeeAfterRound).ToString());
					}
				}
				else
				{
					// Even without the credit path, a credit is computed for non-trailers when the
					// calculator allows it or Settings.BaseJur is ELRERIA. A REN supplement with
					// DELETE_VEHICLE service is excluded, and the credit is computed only when
					// foreign stored credit is not allowed. A positive result is recorded entirely
					// as excess, and the credit stays 0.
					if ((feeCalcFactory.isCreditAllowedOnDelete() || StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.ELRERIA)) && !trailerOrNot(vehicle, query) && !(supplementType.Equals(SupplementServiceTypes.REN) && serviceType.Equals(SupplementServiceTypes.DELETE_VEHICLE)))
					{
						if (!Settings.AllowForeignJurStoredCredit)
						{
							feeCalcFactory.getCreditFees(query, fleet, jurisdiction, weightGroup, vehicle, response);
							creditFeeAfterRound = feeCalcFactory.creditRoundLogic(vehicle, response.getCreditFees());
							if (creditFeeAfterRound > 0)
							{
								creditExcessFeeAfterRound = creditFeeAfterRound;
								if (!Settings.AllowForeignJurStoredCredit)
								{
									response.set(HandCalcKeys.CREDIT_EXCESS_FEE, creditExcessFeeAfterRound.ToString());
								}
								creditFeeAfterRound = 0;
							}
						}
					}
					// Logged for every request that reaches this branch, whether or not a credit
					// was computed above.
					logger.Debug("Credit NOT allowed on Delete in " + jurisdiction);
					response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditFeeAfterRound.ToString());
					logger.Debug("Credit Fees After Rounding = " + creditFeeAfterRound.ToString());
				}
				logger.Debug("Credit Fees After Rounding = " + creditFeeAfterRound.ToString());
				// Passes the excess when it is positive, otherwise the credit. Example: a foreign
				// stored credit of 85.40 sends 85.40 while the credit itself is 0.
				feeCalcFactory.roundFinalFees(0, (creditExcessFeeAfterRound > 0) ? creditExcessFeeAfterRound : creditFeeAfterRound, 0, 0, jurisdiction, response, true, request);
				// Replaces any earlier final fee with the negated credit, unless both base and
				// current jurisdiction are BRITISH_COLUMBIA. In that case the exit-tax-based value
				// written above is kept.
				if (!query.getBaseJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA) || !request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA))
				{
					response.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, (0 - creditFeeAfterRound).ToString());
				}
			}
			catch (DbException e)
			{
				// A database failure is reported and turned into an error response built from the
				// exception.
				reportSevere(request);
				response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, fleet, vehicle, serviceType, e));
			}
			catch (Exception e)
			{
				reportSevere(request);
				// A missing calculator is logged with its jurisdiction and date but sets no error
				// response. The response is returned with only the values written before the
				// failure.
				if (e is FeeCalculatorNotFoundException)
				{
					logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
					logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
				}
				else
				{
					response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, fleet, vehicle, serviceType, e));
				}
			}
			logger.Debug("VehicleFeeResponse = " + response);
			// Closes the process opened at the start, keyed by its id, jurisdiction and vehicle
			// id.
			endProcess(id, jurisdiction.getJurisdiction(), vehicle.getVehicleId());
			logger.Debug("********************* Fee Calculation - Delete Vehicle - COMPLETE ******************");
			logger.Debug("EXIT");
			return response;
		}

	}
}
