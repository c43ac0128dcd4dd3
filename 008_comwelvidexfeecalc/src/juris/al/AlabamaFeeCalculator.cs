/*
 * Works out Alabama admin fee codes and hand-calculation values for the shared vehicle fee
 * framework. calculateBaseJurisFee turns the request's supplement type, service type and
 * new-vehicle flags into a list of fee codes. It then passes that list to getAdminFees for "AL" at
 * the fee computation date and stores the resulting map on the response. getNewFees and
 * getCreditFees each follow the same path: group weight, then a rate from getFeeType,
 * getVehicleType and getYearsInService, then the rate scaled by percent travel. Each step's values
 * are written to the response under HandCalcKeys. The class is abstract, and the subclasses shown
 * add no members.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.al
{
	/// <summary>
	/// The class contains the calculation for the Administration Fees for Alabama.
	/// </summary>
	public abstract class AlabamaFeeCalculator : VehicleFeeCalculator
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(AlabamaFeeCalculator));

		/// <summary>
		/// Calculates the administration fees of the base jurisdiction and puts them in the given response.
		/// The fees are chosen based on the supplement type, the service type and the flags of the new vehicle.
		/// </summary>
		/// <seealso cref="VehicleBase"/>
		/// <param name="request"> Holds informatin about the register request </param>
		/// <param name="response"> Holds information about the reigster response </param>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
			List<string> adminFeeTypes = new List<string>();
			// Only TR, BS, LIGHT_TRUCK and TT vehicles collect fee codes here; any other vehicle
			// type skips every branch and leaves the list empty.
			if (!StringUtils.equalsIgnoreCaseOr(newVehicle.getVehicleType(), VehicleTypes.TR, VehicleTypes.BS, VehicleTypes.LIGHT_TRUCK, VehicleTypes.TT))
			{
			}
			else
			{
				// These supplement checks are separate ifs, and most also require the service type
				// to equal the supplement type before adding codes. For example, supplement NFL
				// with service ADD_VEHICLE adds nothing.
				if (SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType))
				{
					if (SupplementServiceTypes.NEW_REGISTRANT.Equals(serviceType))
					{
						commonVehSupFeeTypes(newVehicle, adminFeeTypes);
					}
				}
				if (SupplementServiceTypes.NFL.Equals(supplementType))
				{
					if (SupplementServiceTypes.NFL.Equals(serviceType))
					{
						commonVehSupFeeTypes(newVehicle, adminFeeTypes);
					}
				}
				if (SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType))
				{
					if (SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
					{
						commonVehSupFeeTypes(newVehicle, adminFeeTypes);
					}
				}
				if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
				{
					// ADD_WITH_TRANSFER accepts either ADD_WITH_TRANSFER or TRF as the service
					// type, compared case-insensitively unlike the Equals checks around it.
					if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF))
					{
						commonVehSupFeeTypes(newVehicle, adminFeeTypes);
					}
				}
				// RENEWAL is the one supplement type that ignores the service type entirely.
				if (SupplementServiceTypes.RENEWAL.Equals(supplementType))
				{
					commonVehSupFeeTypes(newVehicle, adminFeeTypes);
				}
				if (SupplementServiceTypes.STR.Equals(supplementType))
				{
					if (SupplementServiceTypes.STR.Equals(serviceType))
					{
						commonVehSupFeeTypes(newVehicle, adminFeeTypes);
					}
				}
				if (SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(supplementType))
				{
					if (SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(serviceType))
					{
						// Carrier type change, name change and added jurisdiction charge only the
						// CAB code, whatever the vehicle flags say.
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
				if (SupplementServiceTypes.ADD_JURISDICTION.Equals(supplementType))
				{
					if (SupplementServiceTypes.ADD_JURISDICTION.Equals(serviceType))
					{
						adminFeeTypes.Add("CAB");
					}
				}
				// From here the checks form a single else-if chain, so at most one of fleet
				// transfer, amend vehicle, AME, duplicate cab card or duplicate plate adds codes.
				if (SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType))
				{
					if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.FLEET_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER_TO))
					{
						adminFeeTypes.Add("CAB");
					}
				}
				else if (SupplementServiceTypes.AMEND_VEHICLE.Equals(supplementType))
				{
					if (SupplementServiceTypes.AMEND_VEHICLE.Equals(serviceType))
					{
						adminFeeTypes.Add("CAB");
						// These flag checks use case-sensitive Equals, so "y" adds CIT in
						// commonVehSupFeeTypes but not here.
						if ("Y".Equals(newVehicle.getCitationFlag()))
						{
							adminFeeTypes.Add("CIT");
						}
						if ("Y".Equals(newVehicle.getChangeOwnerFlag()))
						{
							adminFeeTypes.Add("CHO");
						}
					}
				}
				else if (SupplementServiceTypes.AME.Equals(supplementType))
				{
					// AME adds CAB and, if flagged, CHO, but never CIT.
					if (SupplementServiceTypes.AME.Equals(serviceType))
					{
						adminFeeTypes.Add("CAB");
						if ("Y".Equals(newVehicle.getChangeOwnerFlag()))
						{
							adminFeeTypes.Add("CHO");
						}
					}
				}
				else if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supplementType))
				{
					if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(serviceType))
					{
						// A duplicate cab card charges CAB only when the cab card flag is not
						// exactly "Y"; a null, "N" or "y" flag all charge it.
						if (!"Y".Equals(newVehicle.getCabCardFlag()))
						{
							adminFeeTypes.Add("CAB");
						}
					}
				}
				else if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType))
				{
					if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(serviceType))
					{
						// A duplicate plate adds both REP and SHP unless the adm flag is exactly
						// "Y".
						if (!"Y".Equals(newVehicle.getAdmFlag()))
						{
							adminFeeTypes.Add("REP");
							adminFeeTypes.Add("SHP");
						}
					}
				}
			}
			if (adminFeeTypes != null && !adminFeeTypes.Equals(""))
			{
				// The code list is resolved against jurisdiction "AL" at the new vehicle's fee
				// computation date; the returned map is then stored on the response.
				Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypes, "AL", request.getVehicleFee().getNewVehicleBase().getFeeComputationDate());
				logger.Debug("AdminFeeMap = " + (adminFeeMap == null ? null : adminFeeMap.ToString()));
				response.setAdminFeeMap(adminFeeMap);
			}
			else
			{
				logger.Debug("No Admin Fee calculated for  SuplementType= " + supplementType + " ServiceType:" + serviceType);
			}
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Appends to the caller's list: CAB and DUE always, then one code per flag equal to "Y" in
		/// any case, in check order. For example, citation "y" and penalty "Y" give CAB, DUE, CIT,
		/// VHP.
		/// </summary>
		private void commonVehSupFeeTypes(VehicleBase newVehicle, List<string> adminFeeTypes)
		{
			adminFeeTypes.Add("CAB");
			adminFeeTypes.Add("DUE");
			if (StringUtils.equalsIgnoreCase(newVehicle.getCitationFlag(), "Y"))
			{
				adminFeeTypes.Add("CIT");
			}
			if (StringUtils.equalsIgnoreCase(newVehicle.getChangeOwnerFlag(), "Y"))
			{
				adminFeeTypes.Add("CHO");
			}
			if (StringUtils.equalsIgnoreCase(newVehicle.getDistinctiveTagFlag(), "Y"))
			{
				adminFeeTypes.Add("HSF");
			}
			if (StringUtils.equalsIgnoreCase(newVehicle.getPersonalizedFlag(), "Y"))
			{
				adminFeeTypes.Add("PRS");
			}
			if (StringUtils.equalsIgnoreCase(newVehicle.getPenaltyFlag(), "Y"))
			{
				adminFeeTypes.Add("VHP");
			}
			if (StringUtils.equalsIgnoreCase(newVehicle.getReplaceTag(), "Y"))
			{
				adminFeeTypes.Add("REP");
			}
		}

		public override double roundFee(double r)
		{
			const int numberOfDigits = 2;

			// Rounding goes through decimal so halves round away from zero at two places: 2.345
			// gives 2.35 and -2.345 gives -2.35. The cast to decimal throws OverflowException for
			// NaN, infinity or values outside decimal's range.
			decimal rounded = decimal.Round((decimal)r, numberOfDigits, MidpointRounding.AwayFromZero);
			return (double)rounded;
		}

		/// <summary>
		/// Maps BS to the BF fee type and every other vehicle type, including null, to CF. The
		/// comparison is case-sensitive.
		/// </summary>
		public string getFeeType(VehicleBase vehicle)
		{
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.BF;
			}
			return FeeTypes.CF;
		}

		/// <summary>
		/// BS is matched case-sensitively while the other groups ignore case, so "bs" falls through
		/// to the final CF. Unlisted types also return CF.
		/// </summary>
		public string getFeeTypeForTag(VehicleBase vehicle)
		{
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.BF;
			}
			else if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.TR, VehicleTypes.TT, VehicleTypes.LIGHT_TRUCK))
			{
				return FeeTypes.CF;
			}
			else if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.L1, VehicleTypes.L2))
			{
				return FeeTypes.LF;
			}
			else if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.F1, VehicleTypes.F2, VehicleTypes.F3, VehicleTypes.F4))
			{
				return FeeTypes.FF;
			}
			return FeeTypes.CF;
		}

		/// <summary>
		/// Maps the country plate type to a weight. Buses only check Q1–Q6, and other vehicles only
		/// check X1–X9, L1, L2 and F1–F4. Anything unmatched returns 0. For example, a non-bus with
		/// X3 gives 33000, but a bus with X3 gives 0.
		/// </summary>
		public int getWeightForTag(VehicleBase vehicle)
		{
			int weight = 0;
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.Q1))
				{
					weight = 5;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.Q2))
				{
					weight = 10;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.Q3))
				{
					weight = 15;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.Q4))
				{
					weight = 20;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.Q5))
				{
					weight = 40;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.Q6))
				{
					weight = 999999;
				}
			}
			else
			{
				if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X1))
				{
					weight = 18000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X2))
				{
					weight = 26000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X3))
				{
					weight = 33000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X4))
				{
					weight = 42000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X5))
				{
					weight = 55000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X6))
				{
					weight = 64000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X7))
				{
					weight = 73280;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X8))
				{
					weight = 80000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.X9))
				{
					weight = 80001;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.L1))
				{
					weight = 30000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.L2))
				{
					weight = 42000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.F1))
				{
					weight = 30000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.F2))
				{
					weight = 42000;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.F3))
				{
					weight = 999999;
				}
				else if (StringUtils.equals(vehicle.getCountryPlateType(), CountryPlateTypes.F4))
				{
					weight = 999999;
				}
			}
			return weight;
		}

		/// <summary>
		/// Collapses every vehicle type to BS or AA. This value is the vehicle-type argument of
		/// both the rate key and the rate lookup.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle)
		{
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.BS;
			}
			return VehicleTypes.AA;
		}

		/// <summary>
		/// The three overrides below return fixed answers: no credit on delete, fleet-to-fleet
		/// transfer allowed, and no base-jurisdiction credit on fleet transfer.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}

		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugString = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugString);
			logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugString);
			logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugString);
			logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + debugString);
			logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugString);
			logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugString);

			/* Output newVehicleMaxGrossWeight */
			int newVehicleMaxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, newVehicleMaxGrossWeight.ToString());

			/* Output newFeeRateKey */
			response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsInService(vehicle, newVehicleMaxGrossWeight) + vehicle.getMonths() + true);

			/* Output newFeeRate */
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsInService(vehicle, newVehicleMaxGrossWeight), vehicle.getMonths(), true);
			// The rate lookup takes the same eleven arguments that were concatenated into
			// NEW_FEE_RATE_KEY just above, so the key records the lookup inputs. Note that the
			// trailing bool is rendered as "True" in the key.
			response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
			logger.Debug("feeRate = " + feeRate + debugString);

			/* Output newVehiclePercentTravel */
			double percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			/* Output newFeeCompute and newFeeBeforeRound */
			double newFees = feeRate * percentageTravel / 100;
			// The new fee is the rate times percent travel over 100, left unrounded. For example,
			// rate 1200 with percent travel 25 gives 300, recorded as "1200*0.25" and "300".
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*" + (percentageTravel / 100));
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees + debugString);
			logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debugString);
			logger.Debug("EXIT" + debugString);
		}

		/// <summary>
		/// Mirrors getNewFees but uses the old percent travel and the credit keys.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugString = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugString);
			logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugString);
			logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + debugString);
			logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugString);
			logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugString);
			double creditFees = 0;
			// When months is zero or negative, the weight, key, rate and compute entries are never
			// set and the credit stays 0.
			if (vehicle.getMonths() > 0)
			{
				/* Output oldVehicleMaxGrossWeight */
				int oldVehicleMaxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());


				System.Console.WriteLine("Response Onject:" + (response == null ? null : response.ToString()));
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, oldVehicleMaxGrossWeight.ToString());

				logger.Debug("MaximumGrossWeight = " + oldVehicleMaxGrossWeight + debugString);

				/* Output creditFeeRateKey */
				response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsInService(vehicle, oldVehicleMaxGrossWeight) + vehicle.getMonths() + true);

				/* Output creditFeeRate */
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsInService(vehicle, oldVehicleMaxGrossWeight), vehicle.getMonths(), true);
				response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());

				/* Output oldVehiclePercentTravel */
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				/* Output creditFeeCompute and creditFeeBeforeRound */
				creditFees = feeRate * percentageTravel / 100;
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*" + (percentageTravel / 100));


			}

			// CREDIT_FEE_BEFORE_ROUND is set on every call, holding 0 when the months branch was
			// skipped.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString());

			logger.Debug("creditFees = " + creditFees + debugString);
			logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debugString);
			logger.Debug("EXIT" + debugString);
		}

		/// <summary>
		/// The value passed in the lookup's service slot: seat count for BS, otherwise the max
		/// gross weight unchanged. For example, a 40-seat bus gives 40 and a tractor at 80000 gives
		/// 80000.
		/// </summary>
		protected int getYearsInService(VehicleBase v, int mgw)
		{
			if (VehicleTypes.BS.Equals(v.getVehicleType()))
			{
				return v.getSeats();
			}
			return mgw;
		}
	}
}
