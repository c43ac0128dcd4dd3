/*
 * Computes the Zallerel pieces of a vehicle's registration fee through the calculator hooks it
 * overrides, and writes each intermediate value into the response so the total can be rebuilt by
 * hand. The new, credit, county and back fees share one pattern. Each reads a gross weight and
 * caps it at 104,000 lb, then fetches a base rate and, for heavier vehicles, adds an overweight
 * rate for each full 2,000 lb above the cap. The new and credit fees are then scaled by percent of
 * travel. Trailer fees multiply the TRF admin amount by a year factor, and calculateBaseJurisFee
 * turns the supplement and service types into admin fee codes and looked-up amounts. The penalty
 * and admin steps read back and penalty fees already stored on the response, so those must be
 * computed first.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ia
{
	/// <summary>
	/// Zallerel rules for apportioned registration fees. Full-year, credit, county, back and penalty
	/// fees come from weight-based rate lookups, with a per-2,000 lb surcharge above 104,000 lb.
	/// Trailers pay a flat TRF fee multiplied by a 1, 3 or 5 year factor. Each step is written to
	/// the response under HandCalcKeys so the result can be checked by hand.
	/// </summary>
	public abstract class ZallerelFeeCalculator : VehicleFeeCalculator
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ZallerelFeeCalculator));

		/// <summary>
		/// Builds a list of admin fee codes from the request's supplement type and service type,
		/// looks up their amounts for the bill receipt month, and stores the resulting map on the
		/// response. When no code applies, or an early return is taken, setAdminFeeMap is never
		/// called.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
            var newVehicle = request.getVehicleFee().getNewVehicleBase();
			
            // Starts empty, and codes are appended as matching blocks run. One request can collect
            // several codes, for example ADX followed by BCK and PEN for an add with transfer.
            List<string> adminFeeTypes = new List<string>();

            // Each block requires the supplement type to equal its constant, and in most blocks
            // the service type must equal the same constant. The blocks up to FLEET_TRANSFER are
            // separate ifs rather than an else-if chain.
            if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType))
            {
                if (SupplementServiceTypes.NEW_REGISTRANT.Equals(serviceType))
                {
                    // Registrations, NFL, add vehicle, add with transfer, renewal and STR go
                    // through addVehSupFee, which may append PRR, BCK and PEN.
                    addVehSupFee(newVehicle, response, adminFeeTypes, supplementType, serviceType);
				}
			}
            if (SupplementServiceTypes.NFL.Equals(supplementType))
            {
                if (SupplementServiceTypes.NFL.Equals(serviceType))
                {
                    addVehSupFee(newVehicle, response, adminFeeTypes, supplementType, serviceType);
				}
			}
            if (SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType))
            {
                if (SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
                {
                    addVehSupFee(newVehicle, response, adminFeeTypes, supplementType, serviceType);
				}
			}
            if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
            {
                // Here the service type may be either ADD_WITH_TRANSFER or TRF, compared without
                // regard to case, and ADX is added ahead of any back-fee codes.
                if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF))
                {
                    adminFeeTypes.Add("ADX");
                    addVehSupFee(newVehicle, response, adminFeeTypes, supplementType,  serviceType);
				}

			}
			//RENEWAL
            if (SupplementServiceTypes.RENEWAL.Equals(supplementType))
            {
                // serviceType is dereferenced directly here, so it must not be null when the
                // supplement type is renewal. A renewal whose service is a deletion owes PLT only
                // when a non-blank personalised plate number exists and its plate returned flag is
                // "N".
                if (serviceType.Equals(SupplementServiceTypes.DELETE_VEHICLE))
                {
                    if (SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType))
                    {
                        if (newVehicle.getPersonalisedPlateNumber() != null && !newVehicle.getPersonalisedPlateNumber().Trim().Equals(""))
                        {
                            if (newVehicle.getPlateReturnedFlag().Equals("N"))
                            {
                                adminFeeTypes.Add("PLT");
                            }
                            else
                            {
                                // Returning here skips the admin fee lookup entirely, so a renewal
                                // deletion with a returned or absent personalised plate gets no
                                // admin fee map from this method.
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                
                // Every renewal reaches this call unless one of the returns above fired, so a
                // deletion with an unreturned personalised plate carries PLT plus any codes
                // addVehSupFee adds.
                addVehSupFee(newVehicle, response, adminFeeTypes, supplementType, serviceType);

			}
            if (SupplementServiceTypes.STR.Equals(supplementType))
            {
                if (SupplementServiceTypes.STR.Equals(serviceType))
                {
                    addVehSupFee(newVehicle, response, adminFeeTypes, supplementType, serviceType);
				}

			}
            if (SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(supplementType))
            {
                if (SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(serviceType))
                {
                    // Carrier type change, VIN correction, name change, weight change, add
                    // jurisdiction, SFN, amend vehicle and AME each charge only CAB, with no
                    // back-fee codes.
                    adminFeeTypes.Add("CAB");
				}
			}
            if (SupplementServiceTypes.VINCOR.Equals(supplementType))
            {
                // The VINCOR supplement type pairs with the VINCORT service type, not with itself.
                if (SupplementServiceTypes.VINCORT.Equals(serviceType))
                {
                    adminFeeTypes.Add("CAB");
				}
			}
            if (SupplementServiceTypes.NAME_CHANGE.Equals(supplementType))
            {
                if (SupplementServiceTypes.NAME_CHANGE.Equals(serviceType))
                {
                    adminFeeTypes.Add("CAB");
				}
			}
            if (SupplementServiceTypes.WEIGHT_CHANGE.Equals(supplementType))
            {
                if (SupplementServiceTypes.WEIGHT_CHANGE.Equals(serviceType))
                {
                    adminFeeTypes.Add("CAB");
				}
			}
            // Deletion follows the same plate rule as a renewal deletion: PLT only for a non-blank
            // personalised plate that has not been returned, otherwise an immediate return with no
            // admin fees.
            if (SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType))
			{				
                if (SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType))
				{					
                    if (newVehicle.getPersonalisedPlateNumber() != null && !newVehicle.getPersonalisedPlateNumber().Trim().Equals(""))
					{
                        if (newVehicle.getPlateReturnedFlag().Equals("N"))
						{
							adminFeeTypes.Add("PLT");
						}
						else
						{
                            return;
						}
					}
					else
					{
                        return;
					}
				}
			}
            if (SupplementServiceTypes.ADD_JURISDICTION.Equals(supplementType))
            {
                if (SupplementServiceTypes.ADD_JURISDICTION.Equals(serviceType))
                {
                    adminFeeTypes.Add("CAB");
				}
			}
            if (SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType))
			{
                // A fleet transfer or fleet transfer to, compared without regard to case, charges
                // only ADX and never goes through addVehSupFee.
                if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.FLEET_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER_TO))
				{
					adminFeeTypes.Add("ADX");
				}

			}
            // From here the checks form one else-if chain, so at most one of these blocks runs.
            if (SupplementServiceTypes.SFN.Equals(supplementType))
            {
                if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.SFN))
                {
                    adminFeeTypes.Add("CAB");
                }
            }
            else if (SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType))
            {
                if (SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType))
                {
                    adminFeeTypes.Add("CAB");
                }
            }
            else if (SupplementServiceTypes.AME.Equals(supplementType))
            {
                if (SupplementServiceTypes.AME.Equals(serviceType))
                {
                    adminFeeTypes.Add("CAB");
                }
            }
            else if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supplementType))
            {
                if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(serviceType))
                {
                    // An ADM flag of exactly "Y" waives the duplicate charge, and any other value,
                    // null included, charges it.
                    if (!("Y".Equals(newVehicle.getAdmFlag())))
                    {
                        adminFeeTypes.Add("CAB");
                    }
                }

            }
            else if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType))
            {
                if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(serviceType))
                {
                    if (!("Y".Equals(newVehicle.getAdmFlag())))
                    {
                        adminFeeTypes.Add("CAB");
                        // A duplicate plate charges both CAB and PLT, while a duplicate cab card
                        // or sticker charges CAB alone.
                        adminFeeTypes.Add("PLT");
                    }
                }
            }
            else if (SupplementServiceTypes.DUPLICATE_STICKER.Equals(supplementType))
            {
                if (SupplementServiceTypes.DUPLICATE_STICKER.Equals(serviceType))
                {
                    if (!("Y".Equals(newVehicle.getAdmFlag())))
                    {
                        adminFeeTypes.Add("CAB");
                    }
                }
            }
			// The lookup runs only when at least one code was collected.
			if (adminFeeTypes != null && (!adminFeeTypes.Equals("") && adminFeeTypes.Count != 0))
			{
				// Rates are looked up for Zallerel by the year and month of the bill receipt date, so
				// a receipt in a later month can pick up a different fee schedule.
				Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypes, "IA", DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + adminFeeMap);
                // BCK and PEN are added from the back and penalty fees already on the response,
                // rounded to two places. Dictionary.Add throws ArgumentException if getAdminFees
                // already returned either key.
                if (adminFeeTypes.Contains("BCK"))
                {
                    adminFeeMap.Add("BCK", Convert.ToDecimal(roundFee(response.getBackFees())));
                    adminFeeMap.Add("PEN", Convert.ToDecimal(roundFee(response.getPenaltyFees())));
                }
                response.setAdminFeeMap(adminFeeMap);
			}
			else
			{
				logger.Debug("No Admin Fee calculated for  SuplementType= " + supplementType + " ServiceType:" + serviceType);
			}
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Rounds to two decimal places through decimal, so that halves go away from zero. For
		/// example, 12.345 becomes 12.35 and -12.345 becomes -12.35. Converting a NaN, an infinity
		/// or a value outside decimal range to decimal throws OverflowException.
		/// </summary>
		public override double roundFee(double r)
		{
            int roundingPoint = 2;
            decimal d = decimal.Round((decimal)(r), roundingPoint, MidpointRounding.AwayFromZero);
			return (double)(double)d;
		}

		/// <summary>
		/// Returns GF for weights up to 6,000 lb and CF for every heavier weight. The upper branch
		/// returns the same CF as the middle one.
		/// </summary>
		protected virtual string getFeeType(int maximumGrossWeight)
		{
			if (maximumGrossWeight < 6001)
			{
				return FeeTypes.GF;
			}
			else if (maximumGrossWeight < 104001)
			{
				return FeeTypes.CF;
			}
			else
			{
				return FeeTypes.CF;
			}
		}

		/// <summary>
		/// Returns AA up to 104,000 lb and TT above it. The fee methods below pass AA or TT
		/// directly instead of calling this.
		/// </summary>
		protected virtual string getVehicleType(int maximumGrossWeight)
		{
			if (maximumGrossWeight < 6001)
			{
				return VehicleTypes.AA;
			}
			else if (maximumGrossWeight < 104001)
			{
				return VehicleTypes.AA;
			}
			else
			{
				return VehicleTypes.TT;
			}
		}

        /// <summary>
        /// Counts months from the fee computation month through the registration month, counting
        /// both ends. A computation date in March 2020 and a registration month of 2 in 2021 give 2
        /// + 12 + 1 - 3 = 12.
        /// </summary>
        public int noOfMonthsforIA(VehicleBase vehicleBase, Query query)
        {
            int ctMonth = vehicleBase.getFeeComputationDateAsDate().Month;
            int ctYear = vehicleBase.getFeeComputationDateAsDate().Year;
            int months = query.getRegMonth() + (query.getRegYear() - ctYear) * 12 + 1 - ctMonth;
            return months;
        }
		/// <summary>
		/// A second-half vehicle is always charged for 6 months, and any other vehicle for its own
		/// month count. The flag is dereferenced, so it must be non-null when this is called.
		/// </summary>
		protected int getMonths(VehicleBase vehicleBase, Query query)
		{
			if (vehicleBase.getSecondHalfFlag().Equals("Y"))
			{
				return 6;
			}
			else
			{
                return vehicleBase.getMonths();
			}
		}

		/// <summary>
		/// Credit on delete is allowed when Zallerel is the base jurisdiction, or when the setting for
		/// foreign-jurisdiction stored credit is on.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
            // Both conditions are read from global settings, and the base jurisdiction comparison
            // ignores case.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.ZALLEREL) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		/// <summary>
		/// Computes the new vehicle's fee before rounding. A vehicle with second half "N" stores it
		/// under NEW_FEE_BEFORE_ROUND, and a second-half vehicle stores it under
		/// NEW_SECOND_HALF_FEE_BEFORE_ROUND. The rate keys, rates, weight, years in service,
		/// overweight figures and formula go under their own HandCalcKeys.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

            // A null flag is set to "N" on the vehicle itself, which changes the object later
            // steps see. It is needed because the flag is compared with Equals further down and by
            // getMonths.
            if (vehicle.getSecondHalfFlag() == null)
            {
                vehicle.setSecondHalfFlag("N");
            }
			double newFee = 0;
			double newSecondHalfFee = 0;
			double dReductionFee = 0;

            // For fleets expiring in 2012 or earlier, new registrations, adds and transfers
            // computed in December of the expiry year owe nothing in the Zallerel base jurisdiction.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER,
                SupplementServiceTypes.FLEET_TRANSFER) && vehicle.getFeeComputationDateAsDate().Month == 12 && (vehicle.getFeeComputationDateAsDate().Year == fleet.getFleetExpiryYear() && jurisdiction.getJurisdiction().Equals(query.getBaseJurisdiction()) && query.getBaseJurisdiction().Equals(Jurisdictions.ZALLEREL)) && (fleet.getFleetExpiryYear() <= 2012))
			{
				// In this case no weight, rate or fee keys are written to the response at all.
				newFee = 0;
			}
			else
			{				
                // The full weight is kept in maxGrossWeight for the overweight step, and
                // maximumGrossWeight is capped for the rate lookups.
                int maximumGrossWeight = (int)weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);
				int maxGrossWeight = maximumGrossWeight;
				if (maximumGrossWeight > 104000)
				{
					maximumGrossWeight = 104000;
				}
				// Years in service are measured against the fleet effective date here, while the
				// credit and county fees measure against the vehicle's fee computation date.
				int yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
				response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
				logger.Debug("YearsInService :: " + yearsInService.ToString() + debugKey);
				double newFeeRate = 0;
				// At or below 6,000 lb the rate is looked up by years in service, and above that
				// by the capped weight. Both lookups use the same month count from getMonths.
				if (maximumGrossWeight < 6001)
				{
					// The key string joins the same arguments passed to getFeeRate, so a hand
					// check can see which rate row was used.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + getMonths(vehicle, query).ToString() + true.ToString());
					newFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, getMonths(vehicle, query), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, (newFeeRate).ToString());
					logger.Debug("feeRate = " + newFeeRate.ToString() + debugKey);
				}
				else
				{
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + getMonths(vehicle, query).ToString() + true.ToString());
                    newFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, getMonths(vehicle, query), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, (newFeeRate).ToString());
					logger.Debug("feeRate = " + newFeeRate.ToString() + debugKey);
				}
                // Only weights above 104,000 lb add an overweight rate. That rate uses vehicle
                // type TT at the capped weight, while the base rate always uses AA.
                if (maxGrossWeight > 104000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maxGrossWeight) + VehicleTypes.TT + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + getMonths(vehicle, query).ToString() + true.ToString());
                    double dOverWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maxGrossWeight), VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, getMonths(vehicle, query), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE, (dOverWeightFeeRate).ToString());
                    logger.Debug("OverWeightFeeRate = " + dOverWeightFeeRate.ToString() + debugKey);
					// Integer division counts only full 2,000 lb steps. A weight of 110,500 lb
					// gives 6,500 / 2,000 = 3, and roundFee leaves 3 unchanged.
					double overWeightFactor = (maxGrossWeight - 104000) / 2000;
					overWeightFactor = roundFee(overWeightFactor);
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR, (overWeightFactor).ToString());
					logger.Debug("overWeightFactor = " + dOverWeightFeeRate.ToString() + debugKey);
					// Despite its name, newSecondHalfFee holds the overweight amount, for example
					// a rate of 20 times a factor of 3, which gives 60.
					newSecondHalfFee = dOverWeightFeeRate * overWeightFactor;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, (newSecondHalfFee).ToString());
					logger.Debug("OverWeightFee = " + newSecondHalfFee.ToString() + debugKey);
				}
				// The raw percent is recorded before roundPercentageTravel adjusts it for the
				// calculation.
				double percentTravel = jurisdiction.getPercentTravelNew();
				response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravel).ToString());
				percentTravel = roundPercentageTravel(percentTravel);
				// The same formula lands in newFee or in dReductionFee depending on the flag. For
				// example, (1,000 + 60) * 50 / 100 = 530.
				if (vehicle.getSecondHalfFlag().Equals("N"))
				{
					newFee = (newFeeRate + newSecondHalfFee) * percentTravel / 100;
				}
				else
				{
					dReductionFee = (newFeeRate + newSecondHalfFee) * percentTravel / 100;
				}
				// The formula text is written whatever the flag, so a hand check can retrace
				// either branch.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newFeeRate.ToString() + "+" + newSecondHalfFee.ToString() + ")*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
				if (vehicle.getSecondHalfFlag().Equals("Y"))
				{
					response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, (dReductionFee).ToString());
				}
				else
				{
					response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFee).ToString());
				}
				logger.Debug("newFees = " + newFee.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
		}

		/// <summary>
		/// Computes the credit for the old vehicle over the months still charged, and stores it
		/// under CREDIT_FEE_BEFORE_ROUND, or under OLD_SECOND_HALF_FEE_BEFORE_ROUND when the flag
		/// is not "N". The month count depends on the supplement type and, for deletions in the
		/// base jurisdiction, on a configured half-payment cutoff date.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

            double creditFee = 0;
			double dEndorseFee = 0;
			int numberOfMonthCharged = 0;
            if (vehicle.getSecondHalfFlag() == null)
            {
                vehicle.setSecondHalfFlag("N");
            }
            // For DEV the months are counted from the later of the deletion date and the refund
            // calculation date up to the fleet expiry month.
            if (query.getSupplementType().Equals("DEV"))
            {
                DateTime toDate = DateTime.MinValue;

                toDate = (vehicle.getDeletionDate() > query.getRefundCalcDate()) ?
                    vehicle.getDeletionDate() : query.getRefundCalcDate();
                // Months are converted to year * 12 + month on both sides. An expiry of December
                // 2024 and a reference date of March 2024 give 9, and a reference date past expiry
                // gives zero or a negative count.
                numberOfMonthCharged =
                  fleet.getFleetExpiryYear() * 12

                  + fleet.getFleetExpiryMonth()
                  - (toDate.Year * 12 + toDate.Month);
                if (query.getBaseJurisdiction() == jurisdiction.getJurisdiction())
                {
                    string month = "halfpayment";
                    // The halfpayment property for the current year is expected to hold
                    // "month,day". Index 0 of the split is the cutoff month and index 1 the cutoff
                    // day.
                    string param = ConfigManager.getProperty(month, DateTime.Today.Year.ToString()); //method of getting current year
                    if (param.Trim() == "")
                    {
                        // When the current year has no entry, the entry with the largest year at
                        // or below the current year is used. If every key is a later year, year
                        // stays 0 and looking up "0" throws KeyNotFoundException.
                        Dictionary<string, string> list = ConfigManager.getDictionary("halfpayment");
                        if (list.Count > 0)
                        {
                            int year = 0;
                            foreach (KeyValuePair<string, string> entry in list)
                            {
                                // Each key must parse as a 16-bit integer, or Convert.ToInt16
                                // throws.
                                short key = Convert.ToInt16(entry.Key);
                                if (key <= DateTime.Now.Year && key > year)
                                {
                                    year = key;
                                }
                            }
                            param = list[year.ToString()];
                        }
                    }
                    // A blank value with no fallback entry leaves a single element after the
                    // split, and reading index 1 then throws IndexOutOfRangeException.
                    string[] splitResult = param.Split(',');
                    int day = Convert.ToInt32(splitResult[1]);

                    int refundMonth = Convert.ToInt32(splitResult[0]);

                    // A half-payment vehicle deleted on or before the cutoff in its deletion year
                    // is charged only up to month 6. A reference month of February gives 6 - 2 =
                    // 4.
                    if (query.getSupplementType().Equals("DEV") && vehicle.getPaymentType() != null)
                        if (vehicle.getPaymentType().Equals("H")
                            && vehicle.getDeletionDate().CompareTo(new DateTime(vehicle.getDeletionDate().Year, refundMonth, day)) <= 0)
                        {
                            numberOfMonthCharged = (6 - toDate.Month);
                        }
                }
            }
            else if (query.getSupplementType().Equals("AXV"))
            {
                // AXV uses the same six-month rule as getMonths. Any other supplement type uses
                // the vehicle's own month count.
                if (vehicle.getSecondHalfFlag().Equals("Y"))
                {
                    numberOfMonthCharged = 6;
                }
                else
                {
                    numberOfMonthCharged = vehicle.getMonths();
                }
            }
            else
            {

                numberOfMonthCharged = vehicle.getMonths();
            }

            int maximumGrossWeight = (int)weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);
			int maxGrossWeight = maximumGrossWeight;
			if (maximumGrossWeight > 104000)
			{
				maximumGrossWeight = 104000;
			}
			// Years in service here are measured to the vehicle's fee computation date, not to the
			// fleet effective date.
			int yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
			logger.Debug("YearsInService = " + yearsInService.ToString() + debugKey);
			double overWeightFee = 0;
			double creditOverWeightFeeRate = 0;
            // Rates are fetched only for a positive month count. With zero or negative months both
            // rates stay 0, so the credit computes to 0.
            if (numberOfMonthCharged > 0)
            {
                if (maximumGrossWeight < 6001)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + numberOfMonthCharged.ToString() + true.ToString());
                    // creditOverWeightFeeRate holds the base credit rate, not an overweight rate.
                    // The overweight part goes into overWeightFee below.
                    creditOverWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, numberOfMonthCharged, true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, (creditOverWeightFeeRate).ToString());
                    logger.Debug("Credit Fee Rate = " + creditOverWeightFeeRate.ToString() + debugKey);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + numberOfMonthCharged.ToString() + true.ToString());
                    creditOverWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, numberOfMonthCharged, true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, (creditOverWeightFeeRate).ToString());
                    logger.Debug("Credit Fee Rate = " + creditOverWeightFeeRate.ToString() + debugKey);
                }
                if (maxGrossWeight > 104000)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maxGrossWeight) + VehicleTypes.TT + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + numberOfMonthCharged.ToString() + true.ToString());
                    double overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maxGrossWeight), VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, numberOfMonthCharged, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE, (overWeightFeeRate).ToString());
                    logger.Debug("OverWeightFeeRate = " + overWeightFeeRate.ToString() + debugKey);
                    // The factor uses the same full 2,000 lb steps as the new fee, so 110,500 lb
                    // gives 3.
                    double overWeightFactor = (maxGrossWeight - 104000) / 2000;
                    roundFee(overWeightFactor);
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR, (overWeightFactor).ToString());
                    logger.Debug("overWeightFactor = " + overWeightFeeRate.ToString() + debugKey);
                    overWeightFee = overWeightFeeRate * overWeightFactor;
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, (overWeightFee).ToString());
				logger.Debug("OverWeightFee = " + overWeightFee.ToString() + debugKey);
                }
            }
			double percentTravel = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravel).ToString());
			percentTravel = roundPercentageTravel(percentTravel);
            // The month count is recorded only when it is exactly 0, and negative counts are not
            // written.
            if (numberOfMonthCharged == 0)
            {
                response.set(HandCalcKeys.OLD_VEHICLE_NO_OF_MONTH, 0);
            }
			// The flag was defaulted to "N" above, so it is non-null here. Any value other than
			// "N" routes the amount into dEndorseFee.
			if (vehicle.getSecondHalfFlag().Equals("N") || vehicle.getSecondHalfFlag() == null)
			{
				creditFee = (creditOverWeightFeeRate + overWeightFee) * percentTravel / 100;
			}
			else
			{
				dEndorseFee = (creditOverWeightFeeRate + overWeightFee) * percentTravel / 100;
			}
			response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + creditOverWeightFeeRate.ToString() + "+" + overWeightFee.ToString() + ")*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
			if (vehicle.getSecondHalfFlag().Equals("N") || vehicle.getSecondHalfFlag() == null)
			{
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (creditFee).ToString());
			}
			else
			{
				response.set(HandCalcKeys.OLD_SECOND_HALF_FEE_BEFORE_ROUND, (dEndorseFee).ToString());
			}
			logger.Debug("creditFees = " + creditFee.ToString() + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Computes the county fee from the vehicle's county weight and credit month number, and
		/// stores the base county rate as NEW_COUNTY_FEE_BEFORE_ROUND. The overweight figures are
		/// written under their own county keys.
		/// </summary>
		public override void getTagFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// The county weight comes from the vehicle, not from the weight group used by the
			// other fees.
			int countyWeight = vehicle.getCountyWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_WEIGHT, countyWeight.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_MONTH, vehicle.getCreditMmNumber());

			logger.Debug("NEW_VEHICLE_COUNTY_WEIGHT = " + countyWeight.ToString() + debugKey);
			int maxGrossWeight = countyWeight;
			if (countyWeight > 104000)
			{
				countyWeight = 104000;
			}
			int yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
			double countyFeeRate = 0;
			// As with the new fee, a weight of 6,000 lb or less selects by years in service and a
			// heavier weight selects by weight. The month argument is the credit month number.
			if (countyWeight < 6001)
			{
				response.set(HandCalcKeys.NEW_COUNTY_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(countyWeight) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService.ToString() + vehicle.getCreditMmNumber().ToString() + true.ToString());
				countyFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(countyWeight), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getCreditMmNumber(), true);
				response.set(HandCalcKeys.NEW_COUNTY_FEE_RATE, (countyFeeRate).ToString());
			}
			else
			{
				response.set(HandCalcKeys.NEW_COUNTY_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(countyWeight) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + countyWeight.ToString() + vehicle.getCreditMmNumber().ToString() + true.ToString());
				countyFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(countyWeight), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), countyWeight, vehicle.getCreditMmNumber(), true);
				response.set(HandCalcKeys.NEW_COUNTY_FEE_RATE, (countyFeeRate).ToString());
			}

			double overWeightFeeRate = 0.0;
            if (maxGrossWeight > 104000)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maxGrossWeight) + VehicleTypes.TT + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + countyWeight.ToString() + vehicle.getCreditMmNumber().ToString() + true.ToString());
				double countyOverWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maxGrossWeight), VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), countyWeight, vehicle.getCreditMmNumber(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE_RATE, (countyOverWeightFeeRate).ToString());
				logger.Debug("OverWeightFeeRate = " + countyOverWeightFeeRate.ToString() + debugKey);
				// Uses the same full 2,000 lb steps. For example, 108,000 lb gives 4,000 / 2,000 =
				// 2.
				double overWeightFactor = (maxGrossWeight - 104000) / 2000;
				overWeightFactor = roundFee(overWeightFactor);
				response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_OVER_WEIGHT_FACTOR, (overWeightFactor).ToString());
				logger.Debug("overWeightFactor = " + countyOverWeightFeeRate.ToString() + debugKey);
				overWeightFeeRate = countyOverWeightFeeRate * overWeightFactor;
				response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_OVER_WEIGHT_FEE, (overWeightFeeRate).ToString());
				logger.Debug("OverWeightFee = " + overWeightFeeRate.ToString() + debugKey);
			}
			double percentTravel = jurisdiction.getPercentTravelNew();
			percentTravel = roundPercentageTravel(percentTravel);
			// The value written as the county fee before rounding is the base county rate alone,
			// without the overweight amount or percent of travel.
			double fee = countyFeeRate;
			response.set(HandCalcKeys.NEW_COUNTY_FEE_BEFORE_ROUND, (fee).ToString());
			logger.Debug("newFees = " + fee.ToString() + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Stores the new trailer fee as the TRF amount times a year factor of 0, 1, 3 or 5. A TRF
		/// of 10 with a factor of 3 gives 30 under NEW_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getNewTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY getNewTrailerFee");
            response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
            response.set(HandCalcKeys.NEW_VEHICLE_STICKER_YEAR, vehicle.getStickerCCYY());

			string trailerFee = getTrailerFee(vehicle, query);

			response.set(HandCalcKeys.NEW_TRAILER_FEE_RATE, trailerFee);
            int multiplicationFactor = getMultiplicationFactor(vehicle, query);            
			response.set(HandCalcKeys.NEW_TRAILER_FEE_FORMULA, trailerFee + " * " + multiplicationFactor.ToString());
			double dTrailerFee = Convert.ToDouble(trailerFee) * Convert.ToDouble(multiplicationFactor);
            logger.Debug("NEW_TRAILER_FEE_RATE = " + dTrailerFee.ToString());
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, dTrailerFee.ToString());
			logger.Debug("EXIT getNewTrailerFee");
		}

		/// <summary>
		/// Builds the old trailer's credit the same way but with getMultiplicationFactorforOld, and
		/// stores it under CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getOldTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY getOldTrailerFee");
			response.set(HandCalcKeys.OLD_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
			response.set(HandCalcKeys.OLD_VEHICLE_STICKER_YEAR, vehicle.getStickerCCYY());
			// The old trailer's TRF is looked up by its own trailer bill receipt month, so it can
			// differ from the rate used for a new trailer.
			string trailerFee = getTrailerFeeOld(vehicle, query);
            response.set(HandCalcKeys.OLD_TRAILER_FEE_RATE, trailerFee);

			int multiplicationFactor = 0;
			multiplicationFactor = getMultiplicationFactorforOld(vehicle, query);

			response.set(HandCalcKeys.OLD_TRAILER_FEE_FORMULA, trailerFee + " * " + multiplicationFactor.ToString());

			double dTrailerFee = Convert.ToDouble(trailerFee) * Convert.ToDouble(multiplicationFactor);
            logger.Debug("OLD_TRAILER_FEE_RATE = " + dTrailerFee.ToString());
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, dTrailerFee.ToString());
			logger.Debug("EXIT getOldTrailerFee");
		}

		/// <summary>
		/// Looks up TRF for the month of the query's bill receipt date. The indexer throws
		/// KeyNotFoundException if the returned map has no TRF entry.
		/// </summary>
		private string getTrailerFee(VehicleBase vehicle, Query query)
		{
			List<string> adminFeeTypesList = new List<string>();
			adminFeeTypesList.Add("TRF");
			Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypesList, "IA", DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
			string iTrailerFee = (adminFeeMap["TRF"]).ToString();
			return iTrailerFee;
		}

		/// <summary>
		/// Same lookup as getTrailerFee but dated by the vehicle's trailer bill receipt date.
		/// </summary>
		private string getTrailerFeeOld(VehicleBase vehicle, Query query)
		{
			string vehicleType = vehicle.getVehicleType();
			string feeComputationDate = vehicle.getFeeComputationDate();

			List<string> adminFeeTypesList = new List<string>();
			adminFeeTypesList.Add("TRF");

			Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypesList, "IA", DateTimeUtil.getDateAsYYYYMM(vehicle.getTrailerBillReceiptDate()));
			string trailerFee = adminFeeMap["TRF"].ToString();

			return trailerFee;
		}

		/// <summary>
		/// Picks how many years of TRF a new trailer pays, based on its type, the fee computation
		/// type, the supplement type, the registration year and the next fee calculation year.
		/// Types outside the listed groups get 0.
		/// </summary>
		private int getMultiplicationFactor(VehicleBase vehicle, Query query)
		{
            int registrationMonth = DateTimeUtil.getMonth(vehicle.getFeeComputationDateAsDate());
            int registrationYear = query.getRegYear();
			// A null or blank next fee calculation year counts as 0, and a non-numeric value makes
			// Convert.ToInt32 throw.
			int nextFeeCalcYear = (vehicle.getNextFeeCalcYear() != null && !(vehicle.getNextFeeCalcYear().Trim() == "")) ? Convert.ToInt32(vehicle.getNextFeeCalcYear()) : 0;

			string vehicleType = vehicle.getVehicleType();
			// A null computation type is set to "Normal" on the query itself, which later calls
			// will see.
			if (query.getFeeComputationType() == null)
			{
				query.setFeeComputationType("Normal");
			}
			int multiplicationFactor = 0;
			if (StringUtils.equalsIgnoreCaseOr(vehicleType, VehicleTypes.S1, VehicleTypes.L1, VehicleTypes.ST, VehicleTypes.FT))
			{
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
				{
					multiplicationFactor = 1;
				}
				else
				{
					// One-year types pay 1 only once the registration year passes the next
					// calculation year. With a next year of 2024, a registration in 2025 pays 1
					// and one in 2024 pays 0.
					if (registrationYear >= nextFeeCalcYear + 1)
					{
						multiplicationFactor = 1;
					}
				}
			}
			else if (StringUtils.equalsIgnoreCaseOr(vehicleType, VehicleTypes.S3, VehicleTypes.L3))
			{
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
				{
					// Audits and error corrections charge 3 when no next year is set, or when the
					// years since next + 1 divide evenly by 3. With a next year of 2022, a
					// registration in 2026 gives 3 % 3 = 0 and pays 3, while 2025 gives 2 and pays
					// 0.
					if (nextFeeCalcYear == 0 || (query.getRegYear() - (nextFeeCalcYear + 1)) % 3 == 0)
					{
						multiplicationFactor = 3;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
				else if (!((!(query.getSupplementType().Equals("CVF"))) && (!(query.getSupplementType().Equals("CWT")))) || query.getSupplementType().Equals("CWT"))
				{
					// The condition above reduces to the supplement type being CVF or CWT. Those
					// pay 3 only when the next calculation year is two years ahead, for example a
					// next year of 2027 for a registration in 2025.
					if (nextFeeCalcYear == registrationYear + 2)
					{
						multiplicationFactor = 3;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
				else
				{
					// Other supplement types pay 3 once the registration year passes the next
					// calculation year, and otherwise keep 0.
					if (registrationYear > nextFeeCalcYear)
					{
						multiplicationFactor = 3;
					}
				}
			}
			else if (StringUtils.equalsIgnoreCaseOr(vehicleType, VehicleTypes.S5, VehicleTypes.L5))
			{
				if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
				{
					// Same audit rule with a 5-year cycle. With a next year of 2020, a
					// registration in 2026 gives 5 % 5 = 0 and pays 5.
					if (nextFeeCalcYear == 0 || (query.getRegYear() - (nextFeeCalcYear + 1)) % 5 == 0)
					{
						multiplicationFactor = 5;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
                else if (query.getSupplementType().Equals("CVF") || query.getSupplementType().Equals("CWT"))
				{
					// For CVF or CWT the next calculation year must be exactly four years ahead,
					// for example 2029 for 2025.
					if (nextFeeCalcYear == registrationYear + 4)
					{
						multiplicationFactor = 5;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
				else
				{
					if (registrationYear > nextFeeCalcYear)
					{
						multiplicationFactor = 5;
					}
				}
			}
			// The result is the full number of years charged, and 0 means no trailer fee.
			return multiplicationFactor;
		}

		/// <summary>
		/// Picks how many years of the old trailer's TRF are credited. Because ownershipYear and
		/// registrationYear both hold the registration year, every comparison is against the gap
		/// between the next calculation year and the registration year.
		/// </summary>
		private int getMultiplicationFactorforOld(VehicleBase vehicle, Query query)
		{
            int registrationMonth = DateTimeUtil.getMonth(vehicle.getFeeComputationDateAsDate());
            int registrationYear = query.getRegYear();
			int ownershipYear = query.getRegYear();
			int stickerYear = (vehicle.getStickerCCYY() != null && !(vehicle.getStickerCCYY().Trim() == "")) ? Convert.ToInt32(vehicle.getStickerCCYY()) : 0;

			string vehicleType = vehicle.getVehicleType();
			int nextFeeCalcYear = (vehicle.getNextFeeCalcYear() != null && !(vehicle.getNextFeeCalcYear().Trim() == "")) ? Convert.ToInt32(vehicle.getNextFeeCalcYear()) : 0;
			int multiplicationFactor = 0;
			if (stickerYear == 0)
			{
				stickerYear = ownershipYear;
			}
			// One-year types are credited 1 for every supplement type except DEV and RWC, which
			// get 0.
			if (StringUtils.equalsIgnoreCaseOr(vehicleType, VehicleTypes.S1, VehicleTypes.L1, VehicleTypes.ST, VehicleTypes.FT))
			{
                if (!query.getSupplementType().Equals("DEV") && (!query.getSupplementType().Equals("RWC")))
				{
					multiplicationFactor = 1;
				}
			}
			if (StringUtils.equalsIgnoreCaseOr(vehicleType, VehicleTypes.S3, VehicleTypes.L3))
			{
				// For RWC, a gap of 1 credits 2, a gap of 0 credits 1, and any other gap credits
				// 0.
				if (query.getSupplementType().Equals("RWC"))
				{
					if (nextFeeCalcYear == registrationYear + 1)
					{
						multiplicationFactor = 2;
					}
					else if (nextFeeCalcYear == ownershipYear)
					{
						multiplicationFactor = 1;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
				else if (query.getSupplementType().Equals("CVF") || query.getSupplementType().Equals("CWT"))
				{
					// CVF and CWT credit the full 3 only when the gap is 2.
					if (nextFeeCalcYear == registrationYear + 2)
					{
						multiplicationFactor = 3;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
				else
				{
					// Other supplement types credit one year per remaining gap year: a gap of 2
					// credits 2, a gap of 1 credits 1, and any other gap credits 0.
					if (nextFeeCalcYear == registrationYear + 2)
					{
						multiplicationFactor = 2;
					}
					else if (nextFeeCalcYear == registrationYear + 1)
					{
						multiplicationFactor = 1;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
			}
			else if (StringUtils.equalsIgnoreCaseOr(vehicleType, VehicleTypes.S5, VehicleTypes.L5))
			{
				// For RWC the credit is the gap plus one. A next year three years ahead credits 4,
				// and a gap of 0 credits 1.
				if (query.getSupplementType().Equals("RWC"))
				{
					if (nextFeeCalcYear == registrationYear + 3)
					{
						multiplicationFactor = 4;
					}
					else if (nextFeeCalcYear == registrationYear + 2)
					{
						multiplicationFactor = 3;
					}
					else if (nextFeeCalcYear == registrationYear + 1)
					{
						multiplicationFactor = 2;
					}
					else if (nextFeeCalcYear == ownershipYear)
					{
						multiplicationFactor = 1;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
				else if (query.getSupplementType().Equals("CVF") || query.getSupplementType().Equals("CWT"))
				{
					// The full 5 is credited only when the gap is 4.
					if (nextFeeCalcYear == ownershipYear + 4)
					{
						multiplicationFactor = 5;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
				else if (query.getSupplementType().Equals("XFF"))
				{
					// XFF always credits 5, whatever the years.
					multiplicationFactor = 5;
				}
				else
				{
					// Other supplement types credit the gap itself for gaps of 1 to 4. A next year
					// of 2028 with a registration year of 2025 credits 3.
					if (nextFeeCalcYear == registrationYear + 4)
					{
						multiplicationFactor = 4;
					}
					else if (nextFeeCalcYear == registrationYear + 3)
					{
						multiplicationFactor = 3;
					}
					else if (nextFeeCalcYear == registrationYear + 2)
					{
						multiplicationFactor = 2;
					}
					else if (nextFeeCalcYear == registrationYear + 1)
					{
						multiplicationFactor = 1;
					}
					else
					{
						multiplicationFactor = 0;
					}
				}
			}
			return multiplicationFactor;
		}

		/// <summary>
		/// Computes the back fee and stores it as NEW_BACK_FEE_BEFORE_ROUND, with the weight, month
		/// and rate figures under their own keys.
		/// </summary>
		public override void getBackFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double backFees = 0;
			if (com.welvidex.feecalc.processor.VehicleFeeProcessor.trailerOrNot(vehicle, query))
			{
				// For a trailer the back fee equals the new fee already on the response, so the
				// new fee must be computed before this runs.
				backFees = response.getNewFees();
			}
			else
			{
				int backFeeWeight = vehicle.getBackFeeWeight();
				response.set(HandCalcKeys.NEW_BACK_FEE_WEIGHT, backFeeWeight.ToString());
				response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
				logger.Debug("NEW_BACK_FEE_WEIGHT = " + backFeeWeight.ToString() + debugKey);
				int maxGrossWeight = backFeeWeight;
				if (backFeeWeight > 104000)
				{
					backFeeWeight = 104000;
                }                
				// Unlike the other fees, the back fee rate is always looked up by weight, even at
				// 6,000 lb or less, and uses the back fee month as the month count.
				response.set(HandCalcKeys.NEW_BACK_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(backFeeWeight) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + backFeeWeight.ToString() + vehicle.getBackFeeMonth().ToString() + true.ToString());
				double backFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(backFeeWeight), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), backFeeWeight, vehicle.getBackFeeMonth(), true);
				response.set(HandCalcKeys.NEW_BACK_FEE_RATE, (backFeeRate).ToString());
				double backFeeOverWeightRate = 0;
				// Over Weight Rate
				if (maxGrossWeight > 104000)
				{
					response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maxGrossWeight) + VehicleTypes.TT + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + backFeeWeight.ToString() + vehicle.getBackFeeMonth().ToString() + true.ToString());
					double dBackFeeOverWeightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maxGrossWeight), VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), backFeeWeight, vehicle.getBackFeeMonth(), true);
					response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_RATE, (dBackFeeOverWeightRate).ToString());
					logger.Debug("OverWeightFeeRate = " + dBackFeeOverWeightRate.ToString() + debugKey);
					// Uses the same full 2,000 lb steps, so a back fee weight of 106,000 lb gives
					// 1.
					double overWeightFactor = (maxGrossWeight - 104000) / 2000;
					overWeightFactor = roundFee(overWeightFactor);
					response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FACTOR, (overWeightFactor).ToString());
					logger.Debug("overWeightFactor = " + dBackFeeOverWeightRate.ToString() + debugKey);
					backFeeOverWeightRate = dBackFeeOverWeightRate * overWeightFactor;
					response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FEE, (backFeeOverWeightRate).ToString());
					logger.Debug("OverWeightFee = " + backFeeOverWeightRate.ToString() + debugKey);
				}
				double percentTravel = jurisdiction.getPercentTravelNew();
				percentTravel = roundPercentageTravel(percentTravel);
				// The back fee is the base rate plus the overweight amount, with no
				// percent-of-travel factor.
				backFees = backFeeRate + backFeeOverWeightRate;
			}
			response.set(HandCalcKeys.NEW_BACK_FEE_BEFORE_ROUND, (backFees).ToString());
			logger.Debug("newFees = " + backFees.ToString() + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Computes 5% of the back fee for each month after the first, reading the back fee stored
		/// on the response, so getBackFee must run first. A back fee of 200 over 4 months gives 200
		/// * 3 * 0.05 = 30, and a single month gives 0.
		/// </summary>
		public override void getPenaltyFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			double dPenaltyFees = 0;
			double backFee = response.getBackFees();
            dPenaltyFees = backFee * (response.getNewVehicle().getBackFeeMonth() - 1) * 0.05;
            response.set(HandCalcKeys.NEW_PENALTY_FEE_FORMULA, backFee.ToString() + "*(" + response.getNewVehicle().getBackFeeMonth().ToString() + "-1)*" + 0.05.ToString());
			response.set(HandCalcKeys.NEW_PENALTY_FEE_BEFORE_ROUND, (dPenaltyFees).ToString());
		}

        /// <summary>
        /// Appends BCK and PEN when both the back fee month and weight are positive and the
        /// computation type is neither error correction nor audit, the same test addVehSupFee
        /// applies.
        /// </summary>
        public void callBackFee(VehicleFeeResponse response, List<string> adminFeeTypes)
        {
            if ((response.getNewVehicle().getBackFeeMonth() > 0) && (response.getNewVehicle().getBackFeeWeight() > 0)
                && !StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION,
                    FeeComputationTypes.AUDIT))
            {
                adminFeeTypes.Add("BCK");
                adminFeeTypes.Add("PEN");
            }
        }
        /// <summary>
        /// Appends codes to the caller's list rather than returning a new one.
        /// </summary>
        public void addVehSupFee(VehicleBase newVehicle, VehicleFeeResponse response,  List<string> adminFeeTypes, string supplementType, string serviceType)
        {
            // PRR applies only for supplement type REN with service REN or AMEND_VEHICLE, a
            // personalised flag of "Y" (ignoring case) and a non-blank personalised plate number.
            if (supplementType.Equals(SupplementServiceTypes.REN) && (serviceType.Equals(SupplementServiceTypes.REN) || serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
            {
                if (StringUtils.equalsIgnoreCase(newVehicle.getPersonalizedFlag(), "Y") && (newVehicle.getPersonalisedPlateNumber() != null && !newVehicle.getPersonalisedPlateNumber().Trim().Equals("")))
                {
                    adminFeeTypes.Add("PRR");
                }
            }
            // Back fee and penalty codes are added in pairs, so BCK is never present without PEN.
            // calculateBaseJurisFee relies on this when it adds both amounts.
            if ((newVehicle.getBackFeeMonth() > 0) && (newVehicle.getBackFeeWeight() > 0)
                && !StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION,
                    FeeComputationTypes.AUDIT))
            {
                adminFeeTypes.Add("BCK");
                adminFeeTypes.Add("PEN");
            }
        }
		/// <summary>
		/// Rounds up to the next whole number, so 2.1 becomes 3 and -2.1 becomes -2.
		/// </summary>
		public virtual double roundWeightFactor(double r)
		{
			double d = (System.Math.Ceiling(r));
			return d;
		}

		/// <summary>
		/// Rounds to a whole number with halves away from zero, so 12.5 becomes 13 and -12.5
		/// becomes -13. Values outside decimal range throw OverflowException on the cast.
		/// </summary>
		public virtual double roundFinalFee(double r)
		{
			int roundingPoint = 0;
			decimal d = decimal.Round((decimal)(r), roundingPoint, MidpointRounding.AwayFromZero);
			return (double)d;
		}
	}
}
