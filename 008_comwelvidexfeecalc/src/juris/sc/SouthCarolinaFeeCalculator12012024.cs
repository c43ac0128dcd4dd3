/*
 * Computes South Carolina registration fees for one vehicle in two passes that write into a shared
 * VehicleFeeResponse under HandCalcKeys constants. getNewFees fills the NEW_ side and
 * getCreditFees fills the OLD_/CREDIT_ side. Each pass looks up a weight fee rate through
 * getFeeRate and scales it by percent of travel. For vehicles over 26000 in qualifying supplement
 * and service combinations, it adds an optional road fee: a depreciated value times a millage rate
 * and a road-use time factor. For several supplements, getCreditFees caps its road fee with
 * NEW_VEHICLE_ROAD_FEE read back from the response, so getNewFees must run first on that response.
 * setLateVehRegFee adds late-registration admin fee types based on a day gap.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
using CommCarrier = com.welvidex.feecalc.constants.CommadityClasses;
using static com.welvidex.feecalc.constants.HandCalcKeys;
using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
using ServiceTypes = com.welvidex.feecalc.constants.ServiceTypes;
using FeeComputationTypes = com.welvidex.feecalc.constants.FeeComputationTypes;
using FleeType = com.welvidex.feecalc.constants.FleeType;
using AdminFeeTypesInFees = com.welvidex.feecalc.constants.AdminFeeTypesInFees;

namespace com.welvidex.feecalc.juris.sc
{

		/// <summary>
		/// SouthCarolinaFeeCalculator implements logic for fees calculation for the state of South Carolina for
		/// VTR/PVR.
		/// </summary>
		public class SouthCarolinaFeeCalculator12012024 : SouthCarolinaFeeCalculator11012024
		{
				/// <summary>
				/// Shared by both fee passes; every debug line appends dbgKey so entries from
				/// different vehicles and jurisdictions can be told apart.
				/// </summary>
				private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator12012024));

				/// <summary>
				/// Writes the new-registration weight fee, optional road fee and their unrounded
				/// sum into response. Each value is stored alongside the lookup key and a readable
				/// formula string, so the audit pages can replay how the number was reached.
				/// </summary>
				public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
				{
						// Set on every call before any branching, so the flag is present even for
						// vehicles that never reach the bus gross-weight branch.
						response.set(SC_BUS_GVW_CALC_EFFECTED, "Yes");
						string dbgKey = debugKey(vehicle, jurisdiction);
						logger.Debug("ENTRY" + dbgKey);
						logger.Debug("Query = " + query + dbgKey);
						logger.Debug("FleetBase = " + fleet + dbgKey);
						logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
						logger.Debug("WeightGroup = " + weightGroup + dbgKey);
						logger.Debug("VehicleBase = " + vehicle + dbgKey);
						//end of debugging logs

						double mileagePercentNew = jurisdiction.getPercentTravelNew();
						// The unrounded percent is recorded for audit; the value is then passed
						// through roundPercentageTravel before it scales any fee.
						response.set(NEW_VEHICLE_PERCENT_TRAVEL, Convert.ToString(mileagePercentNew));
						double purchasePrice = vehicle.getPurchasePrice();
						response.set(NEW_VEHICLE_PURCHASE_PRICE, Convert.ToString(purchasePrice));
						mileagePercentNew = roundPercentageTravel(mileagePercentNew);
						logger.Debug("After rounding Mileage Percentage = " + mileagePercentNew);


						double wgtFee = 0.0;
						double optROADFee = 0.0;
						double roadUseTimeFactor = 0.0;
						// Default weight comes from the vehicle's weight group for this
						// jurisdiction; the intra-state and bus branches below may replace it, and
						// the final value also gates the road fee at the 26000 check.
						int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
						string supplement = query.getSupplementType();
						string service = query.getFeeCalcBusinessService();
						// Read once here and used only in the road-fee condition near the end.
						bool isMobileLibrary = vehicle.IsSpecialMobile;

						bool isMobileLibraryQualified = false;

						// Decides whether the optional road fee may apply at all: add-type
						// supplements; renewal with a renewal, add or amend service; error
						// correction on add or plate transfer; or a combined supplement with add
						// or plate transfer.
						if (StringUtils.equalsIgnoreCaseOr(supplement, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL) || (StringUtils.equalsIgnoreCaseOr(supplement, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(service, SupplementServiceTypes.RENEWAL, ServiceTypes.ADD_VEHICLE, ServiceTypes.AMEND_VEHICLE)) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(service, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER)) || StringUtils.equalsIgnoreCaseOr(supplement, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(service, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER))
						{
								isMobileLibraryQualified = true;
						}

						// Intra-state needs both a South Carolina base jurisdiction and an
						// intra-state fleet type; an intra-state fleet based elsewhere takes the
						// proportional branch below.
						bool isSouthCarolinaIntraState = query.getBaseJurisdiction().Equals(Jurisdictions.SOUTH_CAROLINA) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);
						if (isSouthCarolinaIntraState)
						{
								// Intra-state vehicles pay the full fee, so percent of travel is
								// forced to 100 and the vehicle's own gross weight replaces the
								// weight-group weight.
								mileagePercentNew = 100;
								maximumRegisteredWeight = vehicle.getGrossWeight();
						}

						// If it is a bus or bus and trailer, calculate as per KB0021260 and KB0033164

						/******** Intra State - Normal Weight *********/
						if (isSouthCarolinaIntraState)
						{
								// Vehicles other than BS and BU look up the rate with the
								// registered weight; BS and BU derive a weight from seats in the
								// else branch.
								if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && !VehicleTypes.BU.Equals(vehicle.getVehicleType()))
								{
										response.set(NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
										logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + dbgKey);
										// The key concatenates the same arguments passed to
										// getFeeRate on the next line, so the two must be edited
										// together or the audit key will not match the lookup.
										response.set(NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + getMonths(vehicle, query) + true.ToString());
										double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, getMonths(vehicle, query), true);
										response.set(NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFeeRate));
										logger.Debug("weightFeeRate = " + weightFeeRate + dbgKey);
										// Stores the formula text before computing it. Example:
										// rate 1000 and percent 60 record roundFee(1000*(60/100)),
										// giving 600 before roundFee.
										response.set(NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentNew + "/" + 100 + "))");
										wgtFee = roundFee(weightFeeRate * (mileagePercentNew / 100));
										response.set(NEW_WGT_FEE, Convert.ToString(wgtFee));
										response.set(NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(wgtFee));


                                        // These two lines are added to arrive fees values on audit out pages for Bi-annual fees
                                        if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
                                        {
                                                // With the second-half flag, getMonths also returns
                                                // 6, so the rounded weight fee here is already the
                                                // half-year amount.
                                                response.set(NEW_SECOND_HALF_FEE_BEFORE_ROUND, Convert.ToString(wgtFee));
                                        }
                                        //End added to arrive fees values on audit out pages for Bi-annual fees

                                        logger.Debug("VehicleFeeResponse = " + response + dbgKey);
								}
								else
								{
										int unladenWeight = vehicle.getUnladenWeight();
										response.set(NEW_VEHICLE_UNLADEN_WEIGHT, Convert.ToString(unladenWeight));
										logger.Debug("unladenWeight = " + unladenWeight);
										int noOfSeat = vehicle.getSeats();
										logger.Debug("noOfSeat = " + noOfSeat);
										// Bus gross weight is unladen weight plus 150 per seat.
										// Example: 20000 unladen and 40 seats give 20000 + 6000 =
										// 26000.
										int grossWeight = unladenWeight + (noOfSeat * 150);
										// Overwriting the shared weight means the 26000 road-fee
										// threshold below is tested against this seat-based
										// weight, not the weight group's.
										maximumRegisteredWeight = grossWeight;
										response.set(NEW_VEHICLE_GROSS_WEIGHT, Convert.ToString(unladenWeight) + "+ (" + Convert.ToString(noOfSeat) + "*" + 150 + ")=" + grossWeight);
										logger.Debug("grossWeight = " + grossWeight);
										// Same IF rate lookup as the non-bus branch, but keyed on
										// the seat-derived gross weight.
										response.set(NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + grossWeight.ToString() + getMonths(vehicle, query) + true.ToString());
										double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), grossWeight, getMonths(vehicle, query), true);
										response.set(NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFeeRate));
										logger.Debug("weightFeeRate = " + weightFeeRate + dbgKey);
										response.set(NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentNew + "/" + 100 + "))");
										wgtFee = roundFee(weightFeeRate * (mileagePercentNew / 100));
										response.set(NEW_WGT_FEE, Convert.ToString(wgtFee));
										response.set(NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(wgtFee));

										// These two lines are added to arrive fees values on audit out pages for Bi-annual fees
										if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
										{
												response.set(NEW_SECOND_HALF_FEE_BEFORE_ROUND, Convert.ToString(wgtFee));
										}
										//End added to arrive fees values on audit out pages for Bi-annual fees

										logger.Debug("VehicleFeeResponse = " + response + dbgKey);
								}
						}
						/******** Inter State - Proportional Weight *******************/
						if (!isSouthCarolinaIntraState)
						{
								// Non-intra-state vehicles use the CF fee type with the
								// weight-group weight and the jurisdiction's own percent of
								// travel.
								response.set(NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
								logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + dbgKey);
								response.set(NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + getMonths(vehicle, query) + true.ToString());
								double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, getMonths(vehicle, query), true);
								response.set(NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFeeRate));
								logger.Debug("weightFeeRate = " + weightFeeRate + dbgKey);
								response.set(NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentNew + "/" + 100 + "))");
								// Proportional share: the full-year CF rate is scaled by the
								// rounded percent before rounding. Example: rate 2400 and percent
								// 25 give 600.
								wgtFee = roundFee(weightFeeRate * (mileagePercentNew / 100));
								response.set(NEW_WGT_FEE, Convert.ToString(wgtFee));
								response.set(NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(wgtFee));

								// These two lines are added to arrive fees values on audit out pages for Bi-annual fees
								if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
								{
										response.set(NEW_SECOND_HALF_FEE_BEFORE_ROUND, Convert.ToString(wgtFee));
								}
								//End added to arrive fees values on audit out pages for Bi-annual fees

								logger.Debug("VehicleFeeResponse = " + response + dbgKey);
						}


						// The road fee applies only above 26000, only in a qualifying supplement
						// and service case, and, for a special-mobile vehicle, only when the base
						// jurisdiction differs from this jurisdiction. Otherwise the else branch
						// records a road fee of 0.
						if (maximumRegisteredWeight > 26000 && isMobileLibraryQualified == true && (!isMobileLibrary || !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())))
						{
								//--------------------------- CALCULATE ADDITIONAL (OPTIONAL) REGISTRATION FEE ---------------------------------------
								double fairMarketValue = 0.0;
								string volumeExpression = "";
								// Holds a calendar year: the appraisal year when an appraisal date
								// is set and the appraised value is positive, otherwise the
								// purchase year.
								int yearsSincePurchase = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > Decimal.Zero ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
								// Counts the fee year itself as year 1. Example: fee computation
								// year 2025 and purchase year 2020 give 6, which
								// getDepreciationAllowance maps to 0.25.
								int programYearsSincePurchase = vehicle.getFeeComputationDateAsDate().Year + 1 - yearsSincePurchase;
								response.set(NEW_VEHICLE_YEARS_SINCE_PURCHASE, programYearsSincePurchase);


								double depreciationRate;
								// Recomputes the same year count internally, so the year recorded
								// above and the rate always agree.
								depreciationRate = getDepreciationAllowance(vehicle);
								response.set(NEW_VEHICLE_DEPRECIATION_PERCENT, depreciationRate);
								// Key for the millage lookup, which ignores weight and months:
								// weight 0 and a fixed 12 months.
								response.set(NEW_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.MR + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + 12.ToString() + true.ToString());
								double millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
								// The table rate is divided by 100 before rounding, so a stored 5
								// becomes 0.05 before it multiplies the value.
								millageRate = roundPercentageTravel(millageRate / 100);
								response.set(NEW_VEHICLE_MILLAGE_RATE, Convert.ToString(millageRate));
								logger.Debug("millageRate = " + millageRate + dbgKey);
								// Months are capped at 12 in both the key and the lookup. Example:
								// an 18-month registration looks up the 12-month factor.
								response.set(NEW_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + Convert.ToString(vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) + true.ToString());

								roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);

								// The table factor is scaled by 1000 rather than 100. Example: a
								// stored 500 becomes 0.5 before rounding.
								roadUseTimeFactor = roundPercentageTravel(roadUseTimeFactor / 1000);

								response.set(NEW_ROAD_USE_TIME_FACTOR, Convert.ToString(roadUseTimeFactor));
								logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor + dbgKey);
								// South Carolina base with a positive appraised value and a set
								// appraisal date uses the appraised value and appraisal date for
								// the fair-market fields.
								if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > Decimal.Zero && vehicle.getAppraisedDate() != DateTime.MinValue)
								{
										fairMarketValue = Convert.ToDouble(vehicle.getAppraisedFairValue()) * depreciationRate;
										volumeExpression = vehicle.getAppraisedFairValue() + " * " + depreciationRate;
										response.set(NEW_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
										response.set(NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
								}
								else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= Decimal.Zero && vehicle.getAppraisedDate() == DateTime.MinValue)
								{
										fairMarketValue = vehicle.getPurchasePrice() * depreciationRate;
										volumeExpression = vehicle.getPurchasePrice() + " * " + depreciationRate;
										response.set(NEW_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
										response.set(NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
								}
								else
								{
										// Covers non-South-Carolina bases and half-filled
										// appraisal data. The purchase price is used, but no
										// fair-market value or date keys are written.
										fairMarketValue = purchasePrice * depreciationRate;
										volumeExpression = purchasePrice + " * " + depreciationRate;
								}

								// Unrounded annual road fee. Example: 50000 * 0.65 = 32500, times
								// millage 0.05 and factor 0.5, gives 812.5.
								optROADFee = fairMarketValue * millageRate * roadUseTimeFactor;
								response.set(NEW_VEHICLE_ROAD_FEE_RATE_COMPUTE, volumeExpression + "*" + millageRate + "*" + roadUseTimeFactor);
								response.set(NEW_VEHICLE_ROAD_FEE_RATE, optROADFee);
								response.set(NEW_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + optROADFee + " * (" + mileagePercentNew + "/" + 100.0.ToString() + "))");
								// Prorated like the weight fee. Continuing the example at 40
								// percent: roundFee(812.5 * 0.4) = roundFee(325).
								optROADFee = roundFee(optROADFee * (mileagePercentNew / 100));
								response.set(NEW_VEHICLE_ROAD_FEE, optROADFee);
						}
						else
						{
								// Still written when no road fee applies, so getCreditFees reads 0
								// rather than an empty value.
								response.set(NEW_VEHICLE_ROAD_FEE, optROADFee);
						}

						// Combined both weight and optional road fee
						double newFees = wgtFee + optROADFee;
						// The sum of two already-rounded parts is stored as the pre-round total;
						// this method applies no further rounding to it.
						response.set(NEW_FEE_COMPUTE, wgtFee.ToString() + " + " + optROADFee);
						response.set(NEW_FEE_BEFORE_ROUND, Convert.ToString(newFees));
				}


				/// <summary>
				/// Computes the credit (old) side: weight fee over the remaining months, an
				/// optional road fee capped at the new side's road fee for some supplements, and
				/// their sum in CREDIT_FEE_BEFORE_ROUND.
				/// </summary>
				public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
				{
						string supplement = query.getSupplementType();
						string service = query.getFeeCalcBusinessService();
						bool isMobileLibrary = vehicle.IsSpecialMobile;

						bool isMobileLibraryQualified = false;
						// Same gate as the new side, except the renewal, error-correction and
						// add-type checks compare the service against SupplementServiceTypes
						// constants, and error correction pairs add vehicle with
						// add-with-transfer.
						if (StringUtils.equalsIgnoreCaseOr(supplement, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL) || (StringUtils.equalsIgnoreCaseOr(supplement, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(service, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(service, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER)) || StringUtils.equalsIgnoreCaseOr(supplement, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(service, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER))
						{
								isMobileLibraryQualified = true;
						}
						string dbgKey = debugKey(vehicle, jurisdiction);
						logger.Debug("ENTRY" + dbgKey);
						logger.Debug("Query = " + query + dbgKey);
						logger.Debug("FleetBase = " + fleet + dbgKey);
						logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
						logger.Debug("WeightGroup = " + weightGroup + dbgKey);
						logger.Debug("VehicleBase = " + vehicle + dbgKey);
						//end of debugging logs



						double mileagePercentOld = jurisdiction.getPercentTravelOld();
						// Like the new side, the raw percent is recorded before
						// roundPercentageTravel is applied.
						response.set(OLD_VEHICLE_PERCENT_TRAVEL, Convert.ToString(mileagePercentOld));
						response.set(OLD_VEHICLE_PURCHASE_PRICE, Convert.ToString(vehicle.getPurchasePrice()));
						mileagePercentOld = roundPercentageTravel(mileagePercentOld);
						logger.Debug("After rounding Mileage Percentage = " + mileagePercentOld);

						double wgtFee = 0.0;
						double optROADFee = 0.0;
						double roadUseTimeFactor = 0.0;

						int remMonthsOld = 0;
						// Defaults to the vehicle's months; South Carolina deletions and
						// intra-state fleet transfers below replace it with a count of months
						// left.
						remMonthsOld = vehicle.getMonths();

						int maximumRegisteredWeight = 0;
						maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
						// Unlike getNewFees, intra-state here depends only on fleet type, not on a
						// South Carolina base jurisdiction.
						bool isIntraState = StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);
						if (isIntraState)
						{
								mileagePercentOld = 100;
								maximumRegisteredWeight = vehicle.getGrossWeight();
						}

						// The remaining-months overrides apply only when the base jurisdiction is
						// South Carolina.
						if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
						{
								// Deletion cases: supplement code DEV, or CMB with a
								// delete-vehicle service.
								if (query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE)))
								{
										// The first of the fleet expiry month is the anchor.
										// expDate is that month's last day, and the cutoff is the
										// day before the date five months earlier.
										DateTime newData = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
										DateTime expDate = newData.AddMonths(1).AddDays(-1);
										// Example: expiry June 2025 gives anchor 2025-06-01,
										// expDate 2025-06-30, and cutoff 2024-12-31.
										DateTime ltrSixMonthsPior = newData.AddMonths(-5).AddDays(-1);
										if (((query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))) && vehicle.getPaymentType() != null))
										{
												// Payment type H with a deletion on or before the
												// cutoff counts months to the cutoff; otherwise
												// months are counted to expDate. Example with June
												// 2025 expiry and deletion 2024-10-15: H gives 12-10
												// = 2, while other types give 12 + (6-10) = 8. Days
												// within the month are ignored.
												remMonthsOld = vehicle.getPaymentType().Equals("H") && vehicle.getDeletionDate().CompareTo(ltrSixMonthsPior) <= 0 ? ((ltrSixMonthsPior.Year - vehicle.getDeletionDate().Year) * 12 + (ltrSixMonthsPior.Month - vehicle.getDeletionDate().Month)) : ((expDate.Year - vehicle.getDeletionDate().Year) * 12 + (expDate.Month - vehicle.getDeletionDate().Month));
										}
										else
										{
												// With no payment type, months are always counted to
												// the expiry month, as in the non-H case.
												remMonthsOld = (expDate.Year - vehicle.getDeletionDate().Year) * 12 + (expDate.Month - vehicle.getDeletionDate().Month);
										}
								}
								// For an intra-state fleet transfer, months run from the fee
								// computation month through the old fleet's expiry month
								// inclusive.
								if (StringUtils.equalsIgnoreCase(supplement, SupplementServiceTypes.FLEET_TRANSFER) & isIntraState)
								{
										int oldMonth = vehicle.getFeeComputationDateAsDate().Month;
										int oldYear = vehicle.getFeeComputationDateAsDate().Year;
										int oldFleetNumber = query.getOldFleetBase().getFleetNumber();

										int oldFleetYear = query.getOldFleetBase().getFleetExpiryYear();
										int oldFleetMonth = query.getOldFleetBase().getFleetExpiryMonth();
										// Example: old fleet expiry March 2025 and fee date
										// November 2024 give 3 + 12 + 1 - 11 = 5.
										remMonthsOld = oldFleetMonth + ((oldFleetYear - oldYear) * 12) + 1 - oldMonth;
								}
						}
						// Intra-state deletions skip the weight credit entirely, so wgtFee stays 0
						// and only the road fee can contribute to the credit.
						if (isIntraState && !StringUtils.equalsIgnoreCaseOr(service, ServiceTypes.DELETE_VEHICLE))
						{
								// Remaining months should not be 0 at all
								if (remMonthsOld > 0)
								{
										/******** Intra State - Normal Weight *********/
										if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && !VehicleTypes.BU.Equals(vehicle.getVehicleType()))
										{
												// Unlike the new side, the lookup uses the remaining
												// months rather than getMonths, so the rate table
												// yields the prorated amount directly.
												response.set(OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
												logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + dbgKey);
												response.set(OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + remMonthsOld + true.ToString());
												double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, remMonthsOld, true);
												response.set(OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFeeRate));
												logger.Debug("weightFee = " + weightFeeRate + dbgKey);
												response.set(OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentOld + "/" + 100 + "))");
												wgtFee = roundFee(weightFeeRate * (mileagePercentOld / 100));
										}
										else
										{
												int unladenWeight = vehicle.getUnladenWeight();
												response.set(OLD_VEHICLE_UNLADEN_WEIGHT, Convert.ToString(unladenWeight));
												logger.Debug("unladenWeight = " + unladenWeight);
												int noOfSeat = vehicle.getSeats();
												logger.Debug("noOfSeat = " + noOfSeat);
												// Same 150-per-seat rule as the new side; it also
												// replaces the weight used by the 26000 road-fee
												// check.
												int grossWeight = unladenWeight + (noOfSeat * 150);
												maximumRegisteredWeight = grossWeight;
												response.set(OLD_VEHICLE_GROSS_WEIGHT, Convert.ToString(unladenWeight) + "+ (" + Convert.ToString(noOfSeat) + "*" + 150 + ")=" + grossWeight);
												logger.Debug("grossWeight = " + grossWeight);
												response.set(OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.IF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + grossWeight.ToString() + remMonthsOld + true.ToString());
												double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), grossWeight, remMonthsOld, true);
												response.set(OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFeeRate));
												logger.Debug("weightFee = " + weightFeeRate + dbgKey);

												response.set(OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentOld + "/" + 100 + "))");
												wgtFee = roundFee(weightFeeRate * (mileagePercentOld / 100));
										}
										response.set(OLD_WGT_FEE, Convert.ToString(wgtFee));
										response.set(OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(wgtFee));
										logger.Debug("VehicleFeeResponse = " + response + dbgKey);
								}
								// Written whenever this intra-state branch runs, even with no
								// remaining months; in that case the value is 0.
								response.set(CREDIT_FEE_RATE, Convert.ToString(wgtFee));
								logger.Debug("Credit Fee Rate = " + wgtFee + dbgKey); /* This logger is added to audit out page for fees*/
						}
						/******** Inter State - Proportional Weight *******************/

						double oldFees = 0.0;
						// Inter-state credit uses CF with the weight-group weight and only
						// computes when months remain; otherwise wgtFee stays 0.
						if (!isIntraState)
						{
								// Remaining months should not be 0 at all
								if (remMonthsOld > 0)
								{
										response.set(OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
										logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + dbgKey);
										response.set(OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + (maximumRegisteredWeight.ToString()) + remMonthsOld + true.ToString());
										double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, remMonthsOld, true);
										response.set(OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(weightFeeRate));
										logger.Debug("weightFee = " + weightFeeRate + dbgKey);
										response.set(OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentOld + "/" + 100 + "))");
										wgtFee = roundFee(weightFeeRate * (mileagePercentOld / 100));
										response.set(OLD_WGT_FEE, Convert.ToString(wgtFee));
										response.set(OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(wgtFee));
										logger.Debug("VehicleFeeResponse = " + response + dbgKey);
								}
						}
						//MOBILE_LIBRARY
						if (maximumRegisteredWeight > 26000 && isMobileLibraryQualified == true && (!isMobileLibrary || !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())))
						{
								//--------------------------- CALCULATE ADDITIONAL (OPTIONAL) REGISTRATION FEE ---------------------------------------                                
								int yearsSincePurchase = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > Decimal.Zero ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
								// Same year rule as the new side: the appraisal year is used only
								// when both an appraisal date and a positive appraised value
								// exist.
								int programYearsSincePurchase = vehicle.getFeeComputationDateAsDate().Year + 1 - yearsSincePurchase;
								response.set(OLD_VEHICLE_YEARS_SINCE_PURCHASE, programYearsSincePurchase);

								double depreciationRate;
								depreciationRate = getDepreciationAllowance(vehicle);
								response.set(OLD_VEHICLE_DEPRECIATION_PERCENT, depreciationRate);
								response.set(OLD_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.MR + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + 12.ToString() + true.ToString());
								double millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
								millageRate = roundPercentageTravel(millageRate / 100);
								response.set(OLD_VEHICLE_MILLAGE_RATE, Convert.ToString(millageRate));
								logger.Debug("millageRate = " + millageRate + dbgKey);
								response.set(OLD_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommCarrier.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()).ToString() + true.ToString());
								// Road-use months come from the vehicle's months capped at 12, not
								// from the remaining months computed above.
								roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommCarrier.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);
								roadUseTimeFactor = roundPercentageTravel(roadUseTimeFactor / 1000);
								response.set(OLD_ROAD_USE_TIME_FACTOR, Convert.ToString(roadUseTimeFactor));
								logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor + dbgKey);

								double fairMarketValue = 0.0;
								string volumeExpression = "";
								if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > Decimal.Zero && vehicle.getAppraisedDate() != DateTime.MinValue)
								{
										fairMarketValue = Convert.ToDouble(vehicle.getAppraisedFairValue()) * depreciationRate;
										volumeExpression = vehicle.getAppraisedFairValue() + " * " + depreciationRate;
										response.set(OLD_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
										response.set(OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
								}
								else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= Decimal.Zero && vehicle.getAppraisedDate() == DateTime.MinValue)
								{
										fairMarketValue = vehicle.getPurchasePrice() * depreciationRate;
										volumeExpression = vehicle.getPurchasePrice() + " * " + depreciationRate;
										response.set(OLD_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
										response.set(OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
								}
								else
								{
										// Same value as the previous branch, but the fair-market
										// value and date keys are left unset.
										fairMarketValue = vehicle.getPurchasePrice() * depreciationRate;
										volumeExpression = vehicle.getPurchasePrice() + " * " + depreciationRate;
								}

								optROADFee = fairMarketValue * millageRate * roadUseTimeFactor;
								response.set(OLD_VEHICLE_ROAD_FEE_RATE_COMPUTE, volumeExpression + "*" + millageRate + "*" + roadUseTimeFactor);
								response.set(OLD_VEHICLE_ROAD_FEE_RATE, optROADFee);
								response.set(OLD_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + optROADFee + " * (" + mileagePercentOld + "/" + 100.0.ToString() + "))");

								// Prorated by the old percent, which was forced to 100 for
								// intra-state fleets.
								optROADFee = roundFee(optROADFee * (mileagePercentOld / 100));

								//Special Condition: if Old Optional fee is greater than New Optional fee then Old Optional Fee = New Optional Fee

								if (StringUtils.equalsIgnoreCaseOr(supplement, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER) || StringUtils.equalsIgnoreCaseOr(supplement, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(service, SupplementServiceTypes.AMEND_VEHICLE))
								{
										double newOptionalFee = 0.0;
										// Reads the value getNewFees stored. If it is empty,
										// newOptionalFee stays 0, and any positive credit road fee
										// is cut to 0.
										string newOptionalFeeAsString = response.get(NEW_VEHICLE_ROAD_FEE);
										if (!StringUtils.isEmpty(newOptionalFeeAsString))
										{
												newOptionalFee = Convert.ToDouble(newOptionalFeeAsString);
										}
										// Example: old 400 and new 300 give a credit of 300; old
										// 250 stays 250.
										if (newOptionalFee < optROADFee)
										{
												optROADFee = newOptionalFee;
										}
								}
								response.set(OLD_VEHICLE_ROAD_FEE, optROADFee);
						}
						else
						{
								response.set(OLD_VEHICLE_ROAD_FEE, optROADFee);
						}
						// Any part not computed stays 0, so the credit may be weight-only,
						// road-only or zero.
						oldFees = wgtFee + optROADFee;
						response.set(OLD_FEE_COMPUTE, wgtFee + " + " + optROADFee);
						response.set(CREDIT_FEE_BEFORE_ROUND, Convert.ToString(oldFees));
						logger.Debug("oldFees = " + oldFees + dbgKey);
						logger.Debug("VehicleFeeResponse = " + response + dbgKey);
						logger.Debug("EXIT" + dbgKey);
				}

				/// <summary>
				/// Maps the year count to a fraction of value kept, falling from 0.90 in year 1
				/// down to 0.10 from year 9 on.
				/// </summary>
				private double getDepreciationAllowance(VehicleBase vehicle)
				{
						double depreciationRate = 0.0;
						int yearsSincePurchase = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > Decimal.Zero ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
						// The fee year counts as year 1. A purchase or appraisal year later than
						// the fee year gives 0 or less, which still falls in the first bracket.
						int programYearsSincePurchase = vehicle.getFeeComputationDateAsDate().Year + 1 - yearsSincePurchase;

						// Upper bounds are inclusive. Example: 3 gives 0.65, 4 gives 0.50, and 12
						// gives 0.10.
						if (programYearsSincePurchase <= 1)
						{
								depreciationRate = .90;
						}
						else if (programYearsSincePurchase <= 2)
						{
								depreciationRate = .80;
						}
						else if (programYearsSincePurchase <= 3)
						{
								depreciationRate = .65;
						}
						else if (programYearsSincePurchase <= 4)
						{
								depreciationRate = .50;
						}
						else if (programYearsSincePurchase <= 5)
						{
								depreciationRate = .35;
						}
						else if (programYearsSincePurchase <= 6)
						{
								depreciationRate = .25;
						}
						else if (programYearsSincePurchase <= 7)
						{
								depreciationRate = .20;
						}
						else if (programYearsSincePurchase <= 8)
						{
								depreciationRate = .15;
						}
						else
						{
								depreciationRate = .10;
						}
						return depreciationRate;
				}

				//    Summary of getMonths  : function to get Months for SC for new Vehicles. In case of Biyearly Months will be half..
				protected int getMonths(VehicleBase vehicleBase, Query query)
				{
						// A South Carolina-based vehicle with the second-half flag gets exactly 6
						// months whatever its month count. Every other vehicle uses its own
						// months, which may exceed 12.
						if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicleBase.getSecondHalfFlag().Equals("Y"))
						{
								return 6;
						}
						else
						{
								return vehicleBase.getMonths();
						}
				}

				/// <summary>
				/// Adds at most one late-registration admin fee type, chosen by days from purchase
				/// to the supplement's effective date.
				/// </summary>
				public override void setLateVehRegFee(List<string> adminFeeTypes, DateTime purchaseDate, DateTime suppEffDate)
				{
						// Only whole days are counted, with partial days dropped. A negative gap
						// from an effective date before purchase adds nothing.
						int diffInDays = (suppEffDate - purchaseDate).Days;
						// Brackets: 45–60, 61–75, 76–135, and over 135. Example: 100 days adds
						// LateVehReg76_135, while 44 days adds no type.
						if (diffInDays > 135)
						{
								adminFeeTypes.Add(AdminFeeTypesInFees.LateVehRegOver135);
						}
						else if (diffInDays >= 76 && diffInDays <= 135)
						{
								adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg76_135);
						}
						else if (diffInDays >= 61 && diffInDays <= 75)
						{
								adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg61_75);
						}
						else if (diffInDays >= 45 && diffInDays <= 60)
						{
								adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg45_60);
						}
				}
		}


}
