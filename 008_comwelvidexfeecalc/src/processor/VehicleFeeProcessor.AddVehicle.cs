/*
 * Computes the fees for adding one vehicle to a fleet and returns them in a VehicleFeeResponse
 * that collects each intermediate value under a HandCalcKeys entry. addVehicle gets a
 * VehicleFeeCalculator from FeeCalculatorFactory for the jurisdiction and date. It then runs these
 * steps in order on the same response: trailer or new-vehicle fee, rounding, county fee or credit,
 * back and penalty fees, final rounding and the admin fee. The two helpers format the calculator's
 * rule date and the staggered fee-change date stored in that response. Exceptions raised during
 * the calculation are caught and logged, not rethrown.
 */
namespace com.welvidex.feecalc.processor
{
	using Query = com.welvidex.feecalc.busobj.Query;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using VehicleFeeRequest = com.welvidex.feecalc.dto.VehicleFeeRequest;
	using ServiceTypes = com.welvidex.feecalc.constants.ServiceTypes;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;
	using FeeDriver = com.welvidex.feecalc.driver.FeeDriver;
	using ServiceLocator = com.welvidex.feecalc.util.ServiceLocator;
	using FeeComputationTypes = com.welvidex.feecalc.constants.FeeComputationTypes;
	using ErrorResponseUtil = com.welvidex.feecalc.util.ErrorResponseUtil;
	using FeeCalculatorNotFoundException = com.welvidex.feecalc.util.FeeCalculatorNotFoundException;
	using DbException = System.Data.Common.DbException;
	using FeeCalculatorFactory = com.welvidex.feecalc.factory.FeeCalculatorFactory;

	public partial class VehicleFeeProcessor : Processor
	{
		/// <summary>
		/// The request must carry query, fleet fee, jurisdiction, weight group and vehicle fee
		/// objects. These are read before the try block, so a missing one throws out of the method
		/// instead of producing an error response.
		/// </summary>
		public VehicleFeeResponse addVehicle(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			logger.Debug("VehicleFeeRequest = " + request);

			long startTime = startProcess();

			Query query = request.getQuery();
			// The service type is stamped on the query before the query is handed to the response
			// and to every calculator call below.
			query.setFeeCalcBusinessService(ServiceTypes.ADD_VEHICLE);
			FleetBase fleetBase = request.getFleetFee().getNewFleet();
			Jurisdiction jurisdiction = request.getJurisdiction();
			WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();
			VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
			System.DateTime computationDate = vehicle.getFeeComputationDateAsDate();
			string serviceType = request.getVehicleFee().getServiceType();
			// The response is created before the try block so both catch handlers can attach an
			// error to it; every later calculator call writes into this same object.
			VehicleFeeResponse outputResponse = new VehicleFeeResponse(query, jurisdiction, fleetBase, vehicle,null,null, serviceType);

			logger.Debug("********************* Fee Calculation - Add Vehicle - START ******************");
			logger.Debug(" INPUT FOR FEE CALCULATION :\n Query =[" + query + "],\n Vehicle = [" + vehicle + "],\n FleetBase = [" + fleetBase + "],\n WeightGroupBase = [" + weightGroup + "],\n EffectiveDate = [" + computationDate + "]");



			try
			{
				// The calculator depends on both the jurisdiction code and the vehicle's fee
				// computation date. A FeeCalculatorNotFoundException is handled by the general
				// catch below.
				VehicleFeeCalculator vehicleFeeCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), computationDate);

				logger.Debug("VehicleFeeCalculator = " + vehicleFeeCalculator);

				// Set calculator date in properties
				outputResponse.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR, getCalculatorDate(vehicleFeeCalculator) + "");

				// Set calculator change date in properties
				string dateChanged = feeChangeDate(vehicle.getFeeComputationDate(), jurisdiction.getJurisdiction());
				// dateChanged is the MM/01/yyyy string built by feeChangeDate, or whatever that
				// helper falls back to.
				outputResponse.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR_CHANGE_DATE, dateChanged);

				double roundLogicFee = 0d;
				double backFee = 0d;
				double tagFee = 0d;
				// Zallerel, Dalvaro, Pellavel, West Virginia, Ixtavan, Florida, Missouri, Nebraska, South Carolina
				if (trailerOrNot(vehicle, query))
				{
					// Trailer fees are computed only for the base jurisdiction. A trailer outside
					// it, or in a jurisdiction not named here or in the Synevel branch, reaches
					// the else branch, which records a zero pre-round fee.
					if ((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL || jurisdiction.getJurisdiction() == Jurisdictions.DALVARO || jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL || jurisdiction.getJurisdiction() == Jurisdictions.WEST_VIRGINIA || jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN || jurisdiction.getJurisdiction() == Jurisdictions.FLORIDA || jurisdiction.getJurisdiction() == Jurisdictions.MISSOURI || jurisdiction.getJurisdiction() == Jurisdictions.NEBRASKA || jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA) && request.isBaseJurisdiction())
					{
						// Don't Re calculate Fee For Renewal supplement for Missouri
						if (!(jurisdiction.getJurisdiction() == Jurisdictions.MISSOURI && StringUtils.equalsIgnoreCase(request.getSupplementType(), SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(request.getVehicleFee().getServiceType(), SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE)))
						{
							vehicleFeeCalculator.getNewTrailerFee(query, fleetBase, jurisdiction, weightGroup, vehicle, outputResponse);
						}
					}
					// Synevel
					else if (jurisdiction.getJurisdiction() == Jurisdictions.SYNEVEL && request.isBaseJurisdiction())
					{
						// Don't Re calculate Fee For Renewal supplement for Synevel
						if (!(StringUtils.equalsIgnoreCase(request.getSupplementType(), SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(request.getVehicleFee().getServiceType(),SupplementServiceTypes.RENEWAL,SupplementServiceTypes.AMEND_VEHICLE)))
						{
							// Three driver lookups, all keyed by carrier account, fleet,
							// registration year and vehicle id, decide whether this vehicle's fee
							// is recalculated. The last two also use registration month.
							FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
							//	Check Paid Supplement for previously added vehicles for this Supplement
							//	If  a Paid Supplement Exists, don't re calculate fee
							bool paidSupplementFound = driver.isPaidSupplementFoundForVehicle(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), System.Convert.ToInt32(vehicle.getVehicleId()));

							//	Check Supplement vehicle was deleted, if so , process even if paid supplement is found
							bool checkProcessedInBaseSupplement = driver.checkVehicleDeletedInBaseSupplement(query.getCarrierAccountNumber(), (short)query.getFleetNumber(), (short)query.getRegYear(), (short)query.getRegMonth(), System.Convert.ToInt32(vehicle.getVehicleId()));

							// Proceed if vehicle was deleted after supplement was paid
							bool processAfterDeletion = driver.isVehicleDeleted(query.getCarrierAccountNumber(), (short)query.getFleetNumber(), (short)query.getRegYear(), (short)query.getRegMonth(), System.Convert.ToInt32(vehicle.getVehicleId()));

							// Recalculates when there is no paid supplement for the vehicle. With
							// a paid supplement, it recalculates only if one of the two deletion
							// checks is true. Otherwise this branch writes nothing, not even a
							// zero pre-round fee.
							if (!paidSupplementFound || (paidSupplementFound && (processAfterDeletion || checkProcessedInBaseSupplement)))
							{
								vehicleFeeCalculator.getNewTrailerFee(query, fleetBase, jurisdiction, weightGroup, vehicle, outputResponse);
							}
						}
					}
					else
					{
						outputResponse.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (0 + ""));
					}
				}
				else
				{
					// Calculations for New Vehicle
					vehicleFeeCalculator.getNewFees(query, fleetBase, jurisdiction, weightGroup, vehicle, outputResponse);

					// The second-half fee applies only to Zallerel base-jurisdiction vehicles
					// registered for more than 6 months. For example, 7 months qualifies but 6
					// does not.
					if (vehicle.getMonths() > 6 && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction()))
					{
						if (jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL)//zallerel begins
						{
							// The flag is set before the second getNewFees call and is never
							// cleared, so roundLogic and every later step see the vehicle with the
							// second-half flag on.
							vehicle.setSecondHalfFlag("Y");
							// An empty value is stored under the section key before the calculator
							// runs. The county, back and penalty sections below follow the same
							// pattern.
							outputResponse.set(HandCalcKeys.NEW_SECOND_HALF_FEE_CALCULATION, "");
							vehicleFeeCalculator.getNewFees(query, fleetBase, jurisdiction, weightGroup, vehicle, outputResponse);

							double roundedSecondHalfFee = vehicleFeeCalculator.roundFee(outputResponse.getSecondHalfFees());
							outputResponse.set(HandCalcKeys.NEW_SECOND_HALF_FEE_AFTER_ROUND, (roundedSecondHalfFee + ""));
						}
					}
				}

				// Round Logic call
				roundLogicFee = vehicleFeeCalculator.roundLogic(vehicle, outputResponse, vehicleFeeCalculator);
				// roundLogicFee becomes NEW_FEE_AFTER_ROUND and the starting value of the final
				// fee.
				logger.Debug("roundFee After Call = " + roundLogicFee);
				outputResponse.set(HandCalcKeys.NEW_FEE_AFTER_ROUND, (roundLogicFee + ""));
				logger.Debug("New Fees After Rounding = " + roundLogicFee);

				logger.Debug("Final Fees After Rounding = " + roundLogicFee);

				// credit stays 0.0 unless the run is an error correction or an audit.
				double credit = 0.0;
				// Calculate County Fee for base jurisdiction vehicles to use during Final Fee Calculation
				if (!trailerOrNot(vehicle, query) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction()) && vehicle.getCountyWeight() > 0 && vehicle.getCreditMmNumber() > 0 && !StringUtils.equalsIgnoreCaseOr(outputResponse.getQuery().getFeeComputationType(),FeeComputationTypes.ERROR_CORRECTION,FeeComputationTypes.AUDIT))
				{
					// This branch needs all of the following: a non-trailer, the base
					// jurisdiction, county weight and credit month number above zero, and a
					// computation type other than error correction or audit.
					outputResponse.set(HandCalcKeys.NEW_COUNTY_FEE_CALCULATION, "");
					vehicleFeeCalculator.getTagFees(query, fleetBase, jurisdiction, weightGroup, vehicle, outputResponse);

					// Example: a round logic fee of 500 and a rounded county fee of 120 give a
					// final fee of 380.
					double roundedCountyFee = vehicleFeeCalculator.roundFee(outputResponse.getNewTagFees());
					outputResponse.set(HandCalcKeys.NEW_COUNTY_FEE_AFTER_ROUND, (roundedCountyFee + ""));

					// Final Fee = Round Logic Fee - New County Fee
					outputResponse.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, (roundLogicFee - roundedCountyFee));
				}
				else
				{
					// Without a county fee, the final fee equals the round logic fee.
					outputResponse.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, (roundLogicFee + ""));
					logger.Debug("Final Fees After Rounding = " + roundLogicFee);
				}

				// Set Credit Final Fee
				if (StringUtils.equalsIgnoreCaseOr(outputResponse.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.AUDIT))
				{
					// For error correction and audit runs, the county, back and penalty steps are
					// skipped. The driver's amount to return is stored as the credit final fee
					// instead.
					FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
					credit = driver.getFeeToReturn(query, vehicle, jurisdiction);
					outputResponse.set(HandCalcKeys.CREDIT_FINAL_FEE, credit + "");
				}

				// Calculate Back Fee for New Vehicle Zallerel and Dalvaro
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction()) && !StringUtils.equalsIgnoreCaseOr(outputResponse.getQuery().getFeeComputationType(),FeeComputationTypes.ERROR_CORRECTION,FeeComputationTypes.AUDIT))
				{
					// Zallerel back fees need both a back-fee month and a back-fee weight above zero.
					// The penalty is computed only together with the back fee.
					if (query.getBaseJurisdiction().Equals(Jurisdictions.ZALLEREL) && (outputResponse.getNewVehicle().getBackFeeMonth() > 0 && outputResponse.getNewVehicle().getBackFeeWeight() > 0))
					{
						outputResponse.set(HandCalcKeys.NEW_BACK_FEE_CALCULATION, "");
						// Back fees are computed only when the base jurisdiction equals the
						// vehicle's jurisdiction, and never for error correction or audit runs.
						vehicleFeeCalculator.getBackFee(query, fleetBase, jurisdiction, weightGroup, vehicle, outputResponse);

						double roundedBackFee = vehicleFeeCalculator.roundFee(outputResponse.getBackFees());
						outputResponse.set(HandCalcKeys.NEW_BACK_FEE_AFTER_ROUND, (roundedBackFee + ""));

						// Calculate Penalty Fee For Zallerel Back Fee vehicles
						outputResponse.set(HandCalcKeys.NEW_PENALTY_FEE_CALCULATION, "");
						// The penalty is calculated after getBackFee has already run on the same
						// response.
						vehicleFeeCalculator.getPenaltyFee(query, fleetBase, jurisdiction, weightGroup, vehicle, outputResponse);

						double roundePenaltyFee = vehicleFeeCalculator.roundFee(outputResponse.getPenaltyFees());
						outputResponse.set(HandCalcKeys.NEW_PENALTY_FEE_AFTER_ROUND, (roundePenaltyFee + ""));
					}
					else if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && outputResponse.getNewVehicle().getBackFeePenaltyDt() != System.DateTime.MinValue && outputResponse.getNewVehicle().getPurchaseDate().CompareTo(outputResponse.getNewVehicle().getFeeComputationDateAsDate().AddDays(-60)) < 0 && !SupplementServiceTypes.RENEWAL.Equals(query.getSupplementType()) && ("Y".Equals(outputResponse.getNewVehicle().NewDalvaroTitleReq) || query.IsInternal))
					{
						// Beyond the base-jurisdiction check, this branch needs a back-fee penalty
						// date that is set, a non-renewal supplement, and a Dalvaro title
						// requirement of Y or an internal query. The purchase date must also fall
						// more than 60 days before the computation date: a purchase 61 days
						// earlier qualifies, but exactly 60 days does not. Trailers are excluded.
						if (!trailerOrNot(vehicle, query))
						{
							outputResponse.set(HandCalcKeys.NEW_BACK_FEE_CALCULATION, "");
							vehicleFeeCalculator.getBackFee(query, fleetBase, jurisdiction, weightGroup, vehicle, outputResponse);

							double roundedBackFee = vehicleFeeCalculator.roundFee(outputResponse.getBackFees());
							outputResponse.set(HandCalcKeys.NEW_BACK_FEE_AFTER_ROUND, (roundedBackFee + ""));
						}
					}
				}

				// Final rounding runs after every branch above, whichever ones stored values in
				// outputResponse. The admin fee is calculated last.
				vehicleFeeCalculator.roundFinalFees(roundLogicFee, backFee, 0.0, tagFee, jurisdiction, outputResponse, false, request);

				// Calculate Admin Fee
				vehicleFeeCalculator.calculateAdminFee(request, outputResponse);
			}
			catch (DbException dbException)
			{
				// The DbException handler must come before the general System.Exception handler,
				// because C# requires the more specific catch first.
				reportSevere(request);
				//add response code
				outputResponse.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, fleetBase, vehicle, serviceType, dbException));
			}
			catch (System.Exception e)
			{
				reportSevere(request);
				// Every other exception, including one thrown by a calculator step, gets a generic
				// error response built from the same request objects.
				if (e is FeeCalculatorNotFoundException)
				{
					// The jurisdiction and date are read from e itself. This branch only logs and
					// does not set an error response, so the caller gets a response with no error set.
					logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
					logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
				}
				else
				{
					//add response code
					outputResponse.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, fleetBase, vehicle, serviceType, e));
				}
			}
			logger.Debug("VehicleFeeResponse = " + outputResponse);

			// Reached on success and after either handled exception, closing the timing started by
			// startProcess.
			endProcess(startTime, jurisdiction.getJurisdiction(), vehicle.getVehicleId());



			logger.Debug("********************* Fee Calculation - Add Vehicle - COMPLETE ******************");
			logger.Debug("EXIT");

			return outputResponse;
		}

		/// <summary>
		/// Logs the whole request at error level so the failing input can be reproduced from the
		/// log.
		/// </summary>
		private void reportSevere(VehicleFeeRequest request)
		{
			logger.Error("Error Occured While Calculating Fees for Request:" + request.toString());
		}

		/// <summary>
		/// Returns the calculator's rule effective date as MM/dd/yyyy, or null when no calculator
		/// is given. If reading the date throws, it returns the calculator's ToString text.
		/// addVehicle appends an empty string, so null is stored as an empty value.
		/// </summary>
		private string getCalculatorDate(VehicleFeeCalculator vehicleFeeCalculator)
		{
			string calcDate = null;
			try
			{
				if (vehicleFeeCalculator != null)
				{
					calcDate = vehicleFeeCalculator.getRuleEffectiveDate().ToString("MM/dd/yyyy");
				}
			}
			catch (System.Exception)
			{
				calcDate = vehicleFeeCalculator.ToString();
			}
			return calcDate;
		}

		/// <summary>
		/// Asks the fee driver for the staggered fee-change date for this jurisdiction and
		/// computation date, then reformats it with the day fixed at 01.
		/// </summary>
		private string feeChangeDate(string feeCompuDate, string juris)
		{
			string dateChg = null;
			int dateChng = 0;
			try
			{
				FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
				dateChng = System.Convert.ToInt32(driver.getStaggeredFeeChangeDate(juris, feeCompuDate));
				string date = dateChng + "";
				// The first four digits are taken as the year and the rest as the month, so 202407
				// becomes 07/01/2024.
				string mon = date.Substring(4);
				string yr = date.Substring(0, (4) - (0));
				dateChg = mon + "/01/" + yr;
			}
			catch (System.Exception)
			{
				dateChg = juris;
			}
			return dateChg;
		}

	}

}
