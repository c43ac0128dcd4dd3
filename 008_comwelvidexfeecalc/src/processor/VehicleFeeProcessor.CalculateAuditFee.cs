/*
 * Computes the audit fee for one jurisdiction row of a fleet-transfer vehicle and stores it, as
 * strings, under HandCalcKeys entries on a VehicleFeeResponse. When no response is passed in, one
 * is built from the request. For trailers based in ZALLEREL or South Carolina, that new response
 * is filled from the stored record or with zero and returned at once. Otherwise, under the SIMPLE
 * computation style, the stored fee less its credit is scaled by the ratio of new to old travel
 * percent, and base-jurisdiction rows of several jurisdictions then get component splits. Under
 * other styles only a DEV reset for Synevel is done, and the order matters: newFee must be set
 * before the Manitoba, Synevel and Florida blocks, which treat it as the total their parts must
 * match.
 */
using System;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using Microsoft.Extensions.Configuration;
using com.welvidex.feecalc.factory;

namespace com.welvidex.feecalc.processor
{
	public partial class VehicleFeeProcessor : Processor
	{
		//2018 - 8 - 15, add for bug 4878
		private VehicleFeeResponse calculateAuditFee(VehicleFeeRequest request, VehicleFeeResponse response, VehicleFeeRecord vehicleFeeRecord)
		{
			logger.Debug("ENTRY calculateAuditFee");
			// newFee stays zero on the trailer path, where it is written as NEW_FEE_AFTER_ROUND
			// for rows that are not the base's own.
			double newFee = 0;

			// A null response means the caller has not built one yet. A non-null response skips
			// construction and the trailer shortcut entirely, and is filled in place by the steps
			// below.
			if (response == null)
			{

				// Every getter chain here dereferences the request's query, fleet fee and vehicle
				// fee objects, so a null one throws before any response exists.
				Query query = request.getQuery();
				// The query's business service is set to FLEET_TRANSFER before the response is
				// built from that query.
				query.setFeeCalcBusinessService(ServiceTypes.FLEET_TRANSFER);
				FleetBase oldFleetBase = request.getFleetFee().getOldFleet();
				FleetBase newFleetBase = request.getFleetFee().getNewFleet();
				Jurisdiction jurisdiction = request.getJurisdiction();
				VehicleBase newvehBase = request.getVehicleFee().getNewVehicleBase();
				VehicleBase prevvehBase = request.getVehicleFee().getOldVehicleBase();
				string serviceType = request.getVehicleFee().getServiceType();


				// The constructor takes the bases in this order: new fleet, new vehicle, old
				// fleet, old vehicle.
				response = new VehicleFeeResponse(query, jurisdiction, newFleetBase, newvehBase, oldFleetBase, prevvehBase, serviceType);

				//2018 - 8 - 14, add for bug 4878
				if (trailerOrNot(newvehBase, query) && (query.getBaseJurisdiction() == Jurisdictions.ZALLEREL || query.getBaseJurisdiction() == Jurisdictions.SOUTH_CAROLINA))
				{
					// Reached only when trailerOrNot reports true for the new vehicle and the
					// query base is ZALLEREL or SOUTH_CAROLINA. For the base's own row with a
					// stored record, the record's fee and credit are copied unchanged; this
					// comparison uses Equals, so it is case-sensitive. For any other row, or when
					// the record is null, a zero fee and a zero credit are written.
					if (request.getJurisdiction().getJurisdiction().Equals(request.getQuery().getBaseJurisdiction()) && vehicleFeeRecord != null)
					{
						response.set(HandCalcKeys.NEW_FEE_AFTER_AUDIT, vehicleFeeRecord.getFeeAmount().ToString() ?? "");
						response.set(HandCalcKeys.CREDIT_FINAL_FEE, vehicleFeeRecord.getCreditAmount().ToString() ?? "");
					}
					else
					{
						response.set(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFee.ToString() ?? "");
						response.set(HandCalcKeys.CREDIT_FINAL_FEE, 0.ToString() ?? "");
					}
					// Returning here skips all proration, so no component keys are written for
					// these trailers.
					return response;
				}
			}

			// 2018-7-31  this is added for bug 5222, later version of DC-C has this fix
			bool newDateSource = (request.getFleetFee().getNewFleet().getEffectiveDate() < request.getQuery().ConversionDt);

			// newDateSource, computed above, is true only when the new fleet's effective date is
			// strictly earlier than the query's ConversionDt; an equal date counts as not earlier.
			// It feeds the COMBINED exceptions below and the Synevel DEV reset at the end.
			logger.Debug("FeeComputationStyle : " + request.getQuery().getFeeComputationStyle());
			// The style match ignores case. Any style other than SIMPLE falls to the DEV branch at
			// the end, and a non-DEV request under such a style comes back with no fee keys
			// written here.
			if (StringUtils.equalsIgnoreCase(request.getQuery().getFeeComputationStyle(), FeeComputationStyles.SIMPLE))
			{
				// Both shares come from the row's jurisdiction, and every proration below
				// multiplies by newtravelpercent / oldtravelpercent; for example, old 40 and new
				// 30 give a factor of 0.75.
				double oldtravelpercent = request.getJurisdiction().getPercentTravelOld();
				double newtravelpercent = request.getJurisdiction().getPercentTravelNew();

				// The fee is zero when either travel share is zero. It is also zero for DEV
				// service, except when the row is British Columbia, or when the base is Synevel,
				// the new fleet predates the conversion date and the supplement is COMBINED. The
				// single & in the Synevel test evaluates both sides, but with plain bools the
				// result is the same as &&.
				if ((oldtravelpercent == 0 || newtravelpercent == 0) || (StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV")
						&& !(StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), Jurisdictions.BRITISH_COLUMBIA)) && 
						 !((request.getQuery().getBaseJurisdiction() == Jurisdictions.SYNEVEL & newDateSource) && (request.getQuery().getSupplementType() == SupplementServiceTypes.COMBINED))))
				{
					// A zero fee is still written under all four keys after this if, so the SIMPLE
					// style always sets NEW_FEE_AFTER_ROUND.
					newFee = 0;
					logger.Debug("********** supplement type = " + request.getVehicleFee().getServiceType());
				}
				else
				{
					// For a British Columbia base, on its own row, with service DEV, AXV or AXF,
					// the net fee is taken without proration. A zero travel share still yields
					// zero first, since the test above exempts British Columbia rows only from the
					// DEV rule.
					if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA) 
							   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()) 
							   && StringUtils.equalsIgnoreCaseOr(request.getVehicleFee().getServiceType(), new String[]{ "DEV", "AXV", "AXF" }))
					{
						// For example, fee 500 and credit 120 give 380 whatever the travel shares
						// are.
						newFee = vehicleFeeRecord.getFeeAmount() - vehicleFeeRecord.getCreditAmount();
						 
					}
					else
					{
						// Fee 500, credit 100, old share 40 and new share 30 give (500 - 100) *
						// 0.75 = 300. The zero test above ensures oldtravelpercent is not zero on
						// this path.
						newFee = (vehicleFeeRecord.getFeeAmount() - vehicleFeeRecord.getCreditAmount()) * (newtravelpercent / oldtravelpercent);
					}

					logger.Debug("********** supplement type = " + request.getVehicleFee().getServiceType());
					logger.Debug("********** vehicle id = " + vehicleFeeRecord.getVehicleIds()?.ToString());
					logger.Debug("********** jurisdiction = " + vehicleFeeRecord.getJurisdiction());
					logger.Debug("********** query jurisdiction = " + response.getJurisdiction());
					logger.Debug("********** old percent = " + oldtravelpercent.ToString() + " new percent = " + newtravelpercent.ToString()
							+ " OLD FEE AMOUNT: " + vehicleFeeRecord.getFeeAmount().ToString()
							+ " NEW amount = " + newFee.ToString());
					// This line recomputes the prorated formula for the log, so in the unprorated
					// British Columbia case the logged figure can differ from newFee.
					logger.Debug("************** amount calculated: "
							+ ((vehicleFeeRecord.getFeeAmount() - vehicleFeeRecord.getCreditAmount()) * (newtravelpercent / oldtravelpercent)).ToString());
				}
				// The same value goes under the after-round, before-round and after-audit keys;
				// newFee is not rounded here, so all three hold the raw double as text.
				response.set(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFee.ToString() ?? "");
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFee.ToString() ?? "");
				response.set(HandCalcKeys.NEW_FEE_AFTER_AUDIT, newFee.ToString() ?? "");
				// The credit is written as zero because newFee is already net of the record's
				// credit.
				response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, 0.ToString() ?? "");

				// For Talnofen, only the base jurisdiction's own row gets the ad valorem component.
				// It uses the same zero and DEV rule, but without the date or COMBINED exception.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.TALNOFEN) 
						   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()))
				{
					double originFee = 0;
					if ((oldtravelpercent == 0 || newtravelpercent == 0) || StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV"))
					{
						originFee = 0;
					}
					else
					{
						 // The ad valorem part is AavtM less AavtCredit times the factor; for
						 // example, 80 less 20 at factor 0.5 gives 30. It is computed apart from
						 // newFee, so no remainder ties the two together.
						 originFee = (vehicleFeeRecord.getAavtM() - vehicleFeeRecord.getAavtCredit()) * (newtravelpercent / oldtravelpercent);
					}
					response.set(HandCalcKeys.NEW_ADVALOREM_FEE, originFee.ToString() ?? "");
					// As in every component block, the old-side key is zero and only the new-side
					// value carries an amount.
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE, 0.ToString() ?? "");
				}

				// For a Missouri base on its own row, the weight fee less its weight credit is
				// prorated and stored as the schedule 1 fee; DEV and zero shares give zero with no
				// exception.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.MISSOURI) 
						   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()))
				{
					double originFee = 0;
					if ((oldtravelpercent == 0 || newtravelpercent == 0) || StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV"))
					{
						originFee = 0;
					}
					else
					{
						originFee = (vehicleFeeRecord.getWgtFeeM() - vehicleFeeRecord.getWgtCreditM()) * (newtravelpercent / oldtravelpercent);
					}
					response.set(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_1, originFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_FEE_SCHEDULE_1, 0.ToString() ?? "");
				}
				// For a Manitoba base on its own row, the weight part and the base tax part are
				// each prorated net of their own credits.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.MANITOBA) 
						   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()))
				{
					double originWeightFee = 0.0, originTaxFee = 0.0;
					if ((oldtravelpercent == 0 || newtravelpercent == 0) || StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV"))
					{
						originWeightFee = 0;
						originTaxFee = 0;
					}
					else
					{
						 // For example, weight 300 less 60 and base 100 less 20 at factor 0.5 give
						 // 120 and 40.
						 originWeightFee = (vehicleFeeRecord.getWgtFeeM() - vehicleFeeRecord.getWgtCreditM()) * (newtravelpercent / oldtravelpercent);
						 originTaxFee = (vehicleFeeRecord.getBaseAmount() - vehicleFeeRecord.getBaseCreditM()) * (newtravelpercent / oldtravelpercent);
					}

					// The gap between newFee and the sum of the two roundFee results is itself
					// passed through roundFee and added to the weight part, so the weight absorbs
					// the difference and the tax part stays as prorated. On the zero path newFee
					// is also zero, since the main test zeroes DEV for a Manitoba base, so nothing
					// is added.
					double leftFeeDollars = newFee - (roundFee(originWeightFee) + roundFee(originTaxFee));
					leftFeeDollars = roundFee(leftFeeDollars);
					if (leftFeeDollars != (0))
					{
						originWeightFee = originWeightFee + leftFeeDollars;
					}
					// The weight part is stored as its unrounded prorated value plus the rounded
					// remainder.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, originWeightFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, originTaxFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, 0.ToString() ?? "");
				}
				// For a British Columbia base on its own row, an exit tax figure, a tax rate and
				// an excess credit are derived according to the service type.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA) 
						   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()))
				{//2011-11-13  ENHANCE adjust for credit when prorate.
					double originWeightFee = 0.0, originTaxFee = 0.0, originExcessFee = 0.0, originTaxRate = 0.0;
					// DEV takes the weight fee less both the base credit and the weight credit,
					// unprorated, and leaves the tax rate at zero. AXV and AXF take that same
					// weight figure and a prorated tax rate. Any other service gets only the
					// prorated tax rate, with the weight left at zero. For example, weight 300,
					// base credit 50 and weight credit 25 give 225.
					if (StringUtils.equalsIgnoreCaseOr(request.getVehicleFee().getServiceType(), new String[]{"DEV" }))
					{
						originWeightFee = vehicleFeeRecord.getWgtFeeM() - vehicleFeeRecord.getBaseCreditM() - vehicleFeeRecord.getWgtCreditM();
					}
					else if (StringUtils.equalsIgnoreCaseOr(request.getVehicleFee().getServiceType(), new String[]{"AXV", "AXF" }))
					{
						originTaxRate = (vehicleFeeRecord.getBaseAmount() - vehicleFeeRecord.getBaseCreditM()) * (newtravelpercent / oldtravelpercent);
						originWeightFee = vehicleFeeRecord.getWgtFeeM() - vehicleFeeRecord.getBaseCreditM() - vehicleFeeRecord.getWgtCreditM();
					}
					else
					{
						originTaxRate = (vehicleFeeRecord.getBaseAmount() - vehicleFeeRecord.getBaseCreditM()) * (newtravelpercent / oldtravelpercent);
					}
					
					// Both values are rounded before the excess test, so the comparison and the
					// stored values all use the rounded figures.
					originTaxRate = roundFee(originTaxRate);
					originWeightFee = roundFee(originWeightFee);
					
					// Only when the base amount exceeds the rounded tax rate are the excess and
					// originTaxFee set; base 200 and tax rate 150 give an excess of 50 and a
					// stored rate of 150. If the base amount is not larger, both stay zero. For
					// DEV the tax rate is zero, so any positive base amount becomes wholly excess.
					if (vehicleFeeRecord.getBaseAmount() > originTaxRate)
					{
						originExcessFee = vehicleFeeRecord.getBaseAmount() - originTaxRate;
						originExcessFee = roundFee(originExcessFee);
						originTaxFee = originTaxRate;
					}

					// The weight figure is stored under the exit tax keys, not under a weight fee
					// key.
					response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND, originWeightFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, originTaxRate.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, 0.ToString() ?? "");
					// OLD_VEHICLE_TAX_RATE receives the tax rate only when there was an excess;
					// otherwise it is written as zero.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, originTaxFee.ToString() ?? "");

					response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, originExcessFee.ToString() ?? "");
				}
				// For Pellavel, the highway fee and the county registration fee are each prorated
				// net of their credits. They are written as the highway and registration
				// components.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.PELLAVEL) 
						   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()))
				{
					double originFeeValue = 0.0, originExcessFee = 0.0;
					if ((oldtravelpercent == 0 || newtravelpercent == 0) || StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV"))
					{
						originFeeValue = 0;
						originExcessFee = 0;
					}
					else
					{
						 // For example, highway fee 120 less credit 20 at factor 0.5 gives 50, and
						 // county registration 60 less 10 gives 25. The county figure is held in
						 // originExcessFee and written under the registration keys.
						 originFeeValue = (vehicleFeeRecord.EqualisedHWYFee - vehicleFeeRecord.EqualisedHWYCredit) * (newtravelpercent / oldtravelpercent);
						 originExcessFee = (vehicleFeeRecord.CntyRegFeeM - vehicleFeeRecord.CntyRegCredimtM) * (newtravelpercent / oldtravelpercent);
					}
					response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, originFeeValue.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, originExcessFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, 0.ToString() ?? "");
				}
				// For Synevel, the DEV exception matches the one for the main fee, so the
				// component split stays consistent with newFee.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.SYNEVEL) 
						   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()))
				{
					double originWeightFee = 0.0, originLightFee = 0.0, originAgeFee = 0.0, originRegFee = 0.0, originElecCreditM = 0.0, originHybridCreditM = 0.0;

					if ((oldtravelpercent == 0 || newtravelpercent == 0) || (StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV")
							 && !((request.getQuery().getBaseJurisdiction() == Jurisdictions.SYNEVEL & newDateSource) && (request.getQuery().getSupplementType() == SupplementServiceTypes.COMBINED))))
					{
						originWeightFee = 0;
						originLightFee = 0;
						originAgeFee = 0;
						originRegFee = 0;
						originElecCreditM = 0;
						originHybridCreditM = 0;
					}
					else
					{
						 // Each of the six parts is its fee less its matching credit, times the
						 // same factor. They are stored unrounded, while the registration
						 // remainder below is built from their rounded values.
						 originWeightFee = (vehicleFeeRecord.getWgtFeeM() - vehicleFeeRecord.getWgtCreditM()) * (newtravelpercent / oldtravelpercent);
						 originLightFee = (vehicleFeeRecord.getLightVehFeeM() - vehicleFeeRecord.getLightVehCreditM()) * (newtravelpercent / oldtravelpercent);
						 originAgeFee = (vehicleFeeRecord.getAgeFeeM() - vehicleFeeRecord.getAgeCreditM()) * (newtravelpercent / oldtravelpercent);
						 originRegFee = (vehicleFeeRecord.getBaseAmount() - vehicleFeeRecord.getBaseCreditM()) * (newtravelpercent / oldtravelpercent);
						 originElecCreditM = (vehicleFeeRecord.ElectricFeeM - vehicleFeeRecord.ElectricCreditM) * (newtravelpercent / oldtravelpercent);
						 originHybridCreditM = (vehicleFeeRecord.HybridFeeM - vehicleFeeRecord.HybridCreditM) * (newtravelpercent / oldtravelpercent);

						 // Synevel's registration share is recomputed as a remainder, replacing
						 // the prorated value from the line above. The rounded total minus each
						 // rounded component means the parts always add up to the rounded newFee.
						 // For example, newFee 100.00 with weight 33.335 and light 33.335 rounds
						 // those to 33.34 each, and with age, electric and hybrid at 0,
						 // registration becomes 33.32 rather than 33.335.
						 originRegFee = Math.Round(newFee, 2, MidpointRounding.AwayFromZero) - Math.Round(originWeightFee, 2, MidpointRounding.AwayFromZero)
										 - Math.Round(originLightFee, 2, MidpointRounding.AwayFromZero) - Math.Round(originAgeFee, 2, MidpointRounding.AwayFromZero)
										 - Math.Round(originElecCreditM, 2, MidpointRounding.AwayFromZero) - Math.Round(originHybridCreditM, 2, MidpointRounding.AwayFromZero);
					}
					// Registration is written first but holds the remainder computed after the
					// other five parts.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, originRegFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, originWeightFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, 0.ToString() ?? "");

					// The light fee goes under NEW_VEHICLE_LIGHT_FEE_M and its credit key is
					// zeroed, the same keys the newer Ixtavan layout writes.
					response.set(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M, originLightFee.ToString() ?? "");
					response.set(HandCalcKeys.VEHICLE_LIGHT_CREDIT_M, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, originAgeFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, originElecCreditM.ToString() ?? "");
					response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_HYBRID_FEE_AFTER_ROUND, originHybridCreditM.ToString() ?? "");
					response.set(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND, 0.ToString() ?? "");
				}

				// For an Ixtavan base on its own row, one of two layouts is written, and both use
				// the COMBINED exception tested against an Ixtavan base.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.IXTAVAN) 
						   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()))
				{
					// The calculator is chosen by row jurisdiction and the new vehicle's fee
					// computation date. Its rule effective date decides which Ixtavan layout is
					// used.
					VehicleFeeCalculator vehicleFeeCalc = null;
					//2017-09-26 ADD CONFIG FEE AUDIT OR Bug 3488
					vehicleFeeCalc = FeeCalculatorFactory.getFeeCalculator(request.getJurisdiction().getJurisdiction(), request.getVehicleFee().getNewVehicleBase().getFeeComputationDateAsDate());

					// This test uses Equals while the outer check ignores case, so a base or row
					// written in another letter case takes the older layout.
					bool newRate = false;//2017-09-26 ADD CONFIG FEE AUDIT OR Bug 3488
					// The full Ixtavan breakdown applies only when both the base and the row are
					// Ixtavan and the rule took effect on or after the date in the condition.
					// Otherwise only weight and tax are split.
					if (request.getQuery().getBaseJurisdiction().Equals(Jurisdictions.IXTAVAN) && (request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.IXTAVAN))
						   && vehicleFeeCalc.getRuleEffectiveDate() >= new DateTime(2018, 11, 1))
					{
						newRate = true;
					}
					if (newRate)
					{
						double originWeightFee = 0.0, originLightFee = 0.0, originAgeFee = 0.0, originTaxFee = 0.0, originRegFee = 0.0, originHWYFee = 0.0, originHybridCreditM = 0.0, originElecCreditM = 0.0;

						// Ixtavan uses the same DEV exception as Synevel and Florida, tested against
						// an Ixtavan base.
						if ((oldtravelpercent == 0 || newtravelpercent == 0) || (StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV")
								 && !((request.getQuery().getBaseJurisdiction() == Jurisdictions.IXTAVAN & newDateSource) && (request.getQuery().getSupplementType() == SupplementServiceTypes.COMBINED))))
						{
							originWeightFee = 0;
							originLightFee = 0;
							originAgeFee = 0;
							originTaxFee = 0;
							originRegFee = 0;
							originHWYFee = 0;
							originHybridCreditM = 0;
							originElecCreditM = 0;
						}
						else
						{

							// In the newer Ixtavan layout, each component is prorated separately. No
							// remainder is forced, so the parts may differ from newFee by
							// rounding.
							originWeightFee = (vehicleFeeRecord.getWgtFeeM() - vehicleFeeRecord.getWgtCreditM()) * (newtravelpercent / oldtravelpercent);
							originLightFee = (vehicleFeeRecord.getLightVehFeeM() - vehicleFeeRecord.getLightVehCreditM()) * (newtravelpercent / oldtravelpercent);
							originAgeFee = (vehicleFeeRecord.getAgeFeeM() - vehicleFeeRecord.getAgeCreditM()) * (newtravelpercent / oldtravelpercent);
							originTaxFee = (vehicleFeeRecord.getBaseAmount() - vehicleFeeRecord.getBaseCreditM()) * (newtravelpercent / oldtravelpercent);
							originRegFee = (vehicleFeeRecord.CntyRegFeeM - vehicleFeeRecord.CntyRegCredimtM) * (newtravelpercent / oldtravelpercent);
							originHWYFee = (vehicleFeeRecord.EqualisedHWYFee - vehicleFeeRecord.EqualisedHWYCredit) * (newtravelpercent / oldtravelpercent);
							originHybridCreditM = (vehicleFeeRecord.HybridFeeM - vehicleFeeRecord.HybridCreditM) * (newtravelpercent / oldtravelpercent);
							originElecCreditM = (vehicleFeeRecord.ElectricFeeM - vehicleFeeRecord.ElectricCreditM) * (newtravelpercent / oldtravelpercent);

						}

						// All eight parts are written unrounded. The county registration part goes
						// under the county keys here, while the Pellavel block writes the same
						// record fields under the registration keys.
						response.set(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M, originLightFee.ToString() ?? "");//PPOR-CE-7
						response.set(HandCalcKeys.VEHICLE_LIGHT_CREDIT_M, 0.ToString() ?? "");

						response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, originAgeFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, 0.ToString() ?? "");

						response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, originWeightFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, 0.ToString() ?? "");//PPOR-CE-7

						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, originTaxFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, 0.ToString() ?? "");//PPOR-CE-7


						response.set(HandCalcKeys.NEW_COUNTY_FEE_AFTER_ROUND, originRegFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_COUNTY_FEE_AFTER_ROUND, 0.ToString() ?? "");

						response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, originHWYFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, 0.ToString() ?? "");

						response.set(HandCalcKeys.NEW_HYBRID_FEE_AFTER_ROUND, originHybridCreditM.ToString() ?? "");
						response.set(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND, 0.ToString() ?? "");

						response.set(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, originElecCreditM.ToString() ?? "");
						response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, 0.ToString() ?? "");
					}
					else
					{
						// The older Ixtavan layout splits only the weight and base tax, both
						// prorated net of their credits.
						double originWeightFee = 0.0, originTaxFee = 0.0;
						if ((oldtravelpercent == 0 || newtravelpercent == 0) || (StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV")
								 && !((request.getQuery().getBaseJurisdiction() == Jurisdictions.IXTAVAN & newDateSource) && (request.getQuery().getSupplementType() == SupplementServiceTypes.COMBINED))))
						{
							originWeightFee = 0;
							originTaxFee = 0;
						}
						else
						{
							 // For example, weight 400 less 100 at factor 0.5 gives 150, and base
							 // 200 less 50 gives 75.
							 originWeightFee = (vehicleFeeRecord.getWgtFeeM() - vehicleFeeRecord.getWgtCreditM()) * (newtravelpercent / oldtravelpercent);
							 originTaxFee = (vehicleFeeRecord.getBaseAmount() - vehicleFeeRecord.getBaseCreditM()) * (newtravelpercent / oldtravelpercent);
						}

						response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, originWeightFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, 0.ToString() ?? "");

						response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, originTaxFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, 0.ToString() ?? "");
					}

				}

				// For Florida, the weight, age and light vehicle fees are prorated net of their
				// credits. The DEV exception is the same as Synevel's, tested against a Florida
				// base.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.FLORIDA) 
						   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()))
				{
					// For a Florida base on its own row, four parts are computed and three of them
					// are written.
					double originWeightFee = 0.0, originAgeFee = 0.0, originLightFee = 0.0, originRegFee = 0.0;

					if ((oldtravelpercent == 0 || newtravelpercent == 0) || (StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV") 
						&& !((request.getQuery().getBaseJurisdiction() == Jurisdictions.FLORIDA & newDateSource) && (request.getQuery().getSupplementType() == SupplementServiceTypes.COMBINED))))
					{
						originWeightFee = 0;
						originAgeFee = 0;
						originLightFee = 0;
						originRegFee = 0;
					}
					else
					{
						 // Each part is its fee less its matching credit times the factor, stored
						 // unrounded.
						 originWeightFee = (vehicleFeeRecord.getWgtFeeM() - vehicleFeeRecord.getWgtCreditM()) * (newtravelpercent / oldtravelpercent);
						 originAgeFee = (vehicleFeeRecord.getAgeFeeM() - vehicleFeeRecord.getAgeCreditM()) * (newtravelpercent / oldtravelpercent);
						 originLightFee = (vehicleFeeRecord.getLightVehFeeM() - vehicleFeeRecord.getLightVehCreditM()) * (newtravelpercent / oldtravelpercent);
						 // As for Synevel, the registration share is the rounded newFee less the
						 // rounded components.
						 originRegFee = (Math.Round(newFee, 2, MidpointRounding.AwayFromZero) - Math.Round(originWeightFee, 2, MidpointRounding.AwayFromZero) - Math.Round(originAgeFee, 2, MidpointRounding.AwayFromZero) - Math.Round(originLightFee, 2, MidpointRounding.AwayFromZero));
					}

					// Weight is stored under NEW_REG2_FEE, age under
					// NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2 and light under
					// NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, so the key names do not follow the part
					// names.
					response.set(HandCalcKeys.NEW_REG2_FEE, originWeightFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_REG2_FEE, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2, originAgeFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2, 0.ToString() ?? "");

					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, originLightFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, 0.ToString() ?? "");
				}
			}
			else if (StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), "DEV"))
			{
				// A Synevel base row whose new fleet does not predate the conversion date has
				// every stored component reset to zero.
				if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getBaseJurisdiction(), Jurisdictions.SYNEVEL) 
					   && StringUtils.equalsIgnoreCase(request.getJurisdiction().getJurisdiction(), request.getQuery().getBaseJurisdiction()) && (!newDateSource))
				{//2011-11-13 ADJUST FOR CREDIT WHEN PRORATE
					// When the new fleet predates the conversion date, this block is skipped and
					// the response keeps whatever it already held.
					double oldWeightFee = 0.0, oldLightFee = 0.0, oldAgeFee = 0.0, oldRegFee = 0.0, oldElectricFee = 0.0, oldHybridFee = 0.0;

					// This branch writes through setExistingValue rather than set. The
					// registration, weight, light, age, electric and hybrid keys, new and old, all
					// receive zero.
					response.setExistingValue(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, oldRegFee.ToString() ?? "");
					response.setExistingValue(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.setExistingValue(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, oldWeightFee.ToString() ?? "");
					response.setExistingValue(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.setExistingValue(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M, oldLightFee.ToString() ?? "");
					response.setExistingValue(HandCalcKeys.VEHICLE_LIGHT_CREDIT_M, 0.ToString() ?? "");

					response.setExistingValue(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, oldAgeFee.ToString() ?? "");
					response.setExistingValue(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.setExistingValue(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, oldElectricFee.ToString() ?? "");
					response.setExistingValue(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, 0.ToString() ?? "");

					response.setExistingValue(HandCalcKeys.NEW_HYBRID_FEE_AFTER_ROUND, oldHybridFee.ToString() ?? "");
					response.setExistingValue(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND, 0.ToString() ?? "");
				}
			}
			logger.Debug("EXIT calculateAuditFee");
			// The response returned is the one passed in or the one built above, after every write
			// made on the path taken.
			return response;
		}
	}
}
