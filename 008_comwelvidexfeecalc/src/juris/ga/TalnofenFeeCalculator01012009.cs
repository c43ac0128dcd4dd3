/*
 * Works out a vehicle's new registration fee and the credit for its earlier registration in one
 * jurisdiction, writing each intermediate value into the response under a HandCalcKeys entry. Both
 * fee methods follow the same path. They look up the maximum registered weight, take the travel
 * percentage and round it with the inherited roundPercentageTravel, then fetch a rate through
 * getFeeRate and scale it by percent over 100. BS vehicles query the rate with CarrierTypes.ALL
 * and a false last argument, and all other vehicles use the fleet's carrier type and true.
 * roundFee rounds to cents, and calculateInterest returns zero.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System.Runtime.CompilerServices;
using System.Data.Common;

namespace com.welvidex.feecalc.juris.ga
{
	/// <summary>
	/// Overrides the new-fee and credit-fee steps of TalnofenFeeCalculator01012000; other behaviour
	/// comes from that base class.
	/// </summary>
	public class TalnofenFeeCalculator01012009 : TalnofenFeeCalculator01012000
	{

        private static readonly ILog logger = LogFactory.GetLogger(typeof(TalnofenFeeCalculator01012009));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Appended to every debug line so that output from many vehicles and jurisdictions
			// interleaved in one log can be told apart.
			string logKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + logKey);
			logger.Debug("Query = " + Convert.ToString(query) + logKey);
			logger.Debug("FleetBase = " + Convert.ToString(fleet) + logKey);
			logger.Debug("Jurisdiction = " + Convert.ToString(jurisdiction) + logKey);
			logger.Debug("WeightGroup = " + Convert.ToString(weightGroup) + logKey);
			logger.Debug("VehicleBase = " + Convert.ToString(vehicle) + logKey);
			// The weight is found by the vehicle's weight group number within this jurisdiction,
			// so the same group number can give different weights in different jurisdictions.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + logKey);
			double travelPercentage = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding, while the fee below is computed with
			// the rounded value; the response therefore shows both.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, travelPercentage.ToString());
			travelPercentage = roundPercentageTravel(travelPercentage);
			logger.Debug("After rounding Mileage Percentage = " + travelPercentage.ToString());
			// Only the BS vehicle type takes the else branch; any other value, including null from
			// getVehicleType, takes this one.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFee = (double)0;
				// The key joins the same values, in the same order, that getFeeRate receives on
				// the next line, so a hand check can see which rate was asked for; the zeros print
				// as "0" and the flag as "True".
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + getCareerType(fleet) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + (true).ToString());
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), (double)0, getCareerType(fleet), CommadityClasses.A, (double)0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
				logger.Debug("feeRate = " + weightFee.ToString() + logKey);
				// Human-readable formula, for example "120*(50/100)" for a rate of 120 and a
				// rounded travel of 50.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFee.ToString() + "*(" + travelPercentage.ToString() + "/" + (100).ToString() + ")");
				// With weightFee 120 and travelPercentage 50 this gives 60; no rounding is applied
				// here, hence the BEFORE_ROUND key.
				double newFees = weightFee * travelPercentage / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees.ToString() + logKey);
                logger.Debug("VehicleFeeResponse = " + Convert.ToString(response) + logKey);
				logger.Debug("EXIT" + logKey);
			}
			else
			{
				// For BS vehicles the fleet's carrier type is not consulted: CarrierTypes.ALL and
				// false are used both in the key and in the rate lookup.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + (false).ToString());
				double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), (double)0, CarrierTypes.ALL, CommadityClasses.A, (double)0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), false);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
				logger.Debug("feeRate = " + weightFee.ToString() + logKey);
				// newFees briefly holds the unscaled rate only for the log and the formula text,
				// then is overwritten with the same rate times percent over 100 that the other
				// branch computes.
				var newFees = weightFee;
				logger.Debug("weightFee = " + newFees.ToString());
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, newFees.ToString() + "*(" + travelPercentage.ToString() + "/" + (100).ToString() + ")");
				newFees = weightFee * travelPercentage / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees.ToString() + logKey);
				logger.Debug("VehicleFeeResponse = " + Convert.ToString(response) + logKey);
				logger.Debug("EXIT" + logKey);
			}
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string logKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + logKey);
			logger.Debug("Query = " + Convert.ToString(query) + logKey);
			logger.Debug("FleetBase = " + Convert.ToString(fleet) + logKey);
			logger.Debug("Jurisdiction = " + Convert.ToString(jurisdiction) + logKey);
			logger.Debug("WeightGroup = " + Convert.ToString(weightGroup) + logKey);
			logger.Debug("VehicleBase = " + Convert.ToString(vehicle) + logKey);
			// The credit is only computed when months is positive; for zero or negative months
			// nothing is written to the response and only the entry logs appear.
			if (vehicle.getMonths() > 0)
			{
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + logKey);
				// The credit uses the old travel percentage and the OLD_ and CREDIT_ keys, but
				// otherwise mirrors getNewFees step for step.
				double travelPercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, travelPercentage.ToString());
				travelPercentage = roundPercentageTravel(travelPercentage);
				logger.Debug("After rounding Mileage Percentage = " + travelPercentage.ToString());
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					double weightFee = (double)0;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + getCareerType(fleet) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + (true).ToString());
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), (double)0, getCareerType(fleet), CommadityClasses.A, (double)0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
					logger.Debug("feeRate = " + weightFee.ToString() + logKey);
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFee.ToString() + "*(" + travelPercentage.ToString() + "/" + (100).ToString() + ")");
					// For a rate of 200 and a rounded old travel of 25 the credit before rounding
					// is 50.
					double oldFees = weightFee * travelPercentage / 100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
					logger.Debug("oldFees = " + oldFees.ToString() + logKey);
					logger.Debug("VehicleFeeResponse = " + Convert.ToString(response) + logKey);
					logger.Debug("EXIT" + logKey);
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + (false).ToString());
					double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), (double)0, CarrierTypes.ALL, CommadityClasses.A, (double)0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
					logger.Debug("feeRate = " + weightFee.ToString() + logKey);
					var oldFees = weightFee;
					logger.Debug("weightFee = " + oldFees.ToString());
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, oldFees.ToString() + "*(" + travelPercentage.ToString() + "/" + (100).ToString() + ")");
					oldFees = weightFee * travelPercentage / 100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
					logger.Debug("oldFees = " + oldFees.ToString() + logKey);
					logger.Debug("VehicleFeeResponse = " + Convert.ToString(response) + logKey);
					logger.Debug("EXIT" + logKey);
				}
			}
		}

        /// <summary>
        /// Rounds through decimal to two places with ties away from zero, so 2.345 becomes 2.35 and
        /// -2.345 becomes -2.35; the cast to decimal throws OverflowException for NaN, infinity or
        /// values outside decimal's range.
        /// </summary>
        public double roundFee(double r)
        {
            int decimals = 2;
            decimal dr = decimal.Round((decimal)r, decimals, MidpointRounding.AwayFromZero);
            double rr = (double)dr;
            return rr;
        }
        /// <summary>
        /// Returns zero for every input; none of the arguments are read.
        /// </summary>
        public double calculateInterest(InterestReateObj[] interestReateObj, double totalDueCalc, DateTime startDate, DateTime endDate)
        {
            return 0;
        }
    }
}
