using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.nh
{
	/// <summary>
	/// handles hand calder for NH
	/// </summary>
	public abstract class NewHampshireFeeCalculator : VehicleFeeCalculator
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NewHampshireFeeCalculator));

		/// <summary>
		/// Computes NH fees for new and credit
		/// </summary>
		/// <param name="request"> </param>
		/// <param name="response"> </param>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		/// <summary>
		/// Rounds fee toe 2 decimal places
		/// </summary>
		/// <param name="amount"> </param>
		public override double roundFee(double amount)
		{
			const int precision = 2;
			// The amount is converted to decimal before rounding so that a double such as 2.675,
			// which is stored slightly below 2.675, can round half away from zero to 2.68.
			// Negative halves round away from zero too, so -1.005 gives -1.01.
			decimal value = decimal.Round((decimal) amount, precision, MidpointRounding.AwayFromZero);
			return (double) value;
		}

		/// <summary>
		/// Gets the fee type for this vehicle
		/// </summary>
		/// <param name="vehicle"> </param>
		/// <returns> feeType </returns>

		public string getFeeType(VehicleBase vehicle)
		{
			// NH always uses fee type CF, whatever the vehicle.
			return FeeTypes.CF;
		}

		/// <summary>
		/// Gets the vehicle type for this vehicle
		/// </summary>
		/// <param name="vehicle"> </param>
		/// <returns> vehicle type </returns>

		public string getVehicleType(VehicleBase vehicle)
		{
			// NH always uses vehicle type AA, so unlike NJ there is no separate seat-based branch.
			return VehicleTypes.AA;
		}

		/// <summary>
		/// Returns false if foreign state credit is not allowed for the base jurisdiction.
		/// Computation of the delete credit is done if the flag is true.
		/// </summary>
		/// <returns> </returns>
		public override bool isCreditAllowedOnDelete()
		{
			// True when the configured base jurisdiction is NH, compared ignoring case, or when
			// the setting for stored foreign credit is on.
			return (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NEW_HAMPSHIRE) || Settings.AllowForeignJurStoredCredit);
		}

		/// <summary>
		/// Return s false if fleet transfer is allowed for this jurisdiction
		/// (True by default)
		/// <br/>
		/// For example. If NH is a base jurisdiction, as a button jurisdiction
		/// <br/>
		/// does not see the affect of a fleet transfer as a "zero function".
		/// <br/>
		/// </summary>
		/// <returns> </returns>
		public override bool isFleetToFleetTransferAllowed()
		{
			// Always false for NH, whatever the settings.
			return false;
		}

		/// <summary>
		/// Does base jurisdiciton commands credit on fleet transfer (True by default).
		/// 
		/// For example. If NH is a base jurisdition, then field revenue agent
		/// commands a credit for the new fleet.
		/// 
		/// </summary>
		/// <returns> </returns>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

		/// <summary>
		/// Get the NEW fee for this vehicle
		/// </summary>
		/// <param name="query"> - includes the query OrigStateFees and the state passed if it was a CROrigStateLookup </param>
		/// <param name="fleet"> - </param>
		/// <param name="jurisdiction"> - </param>
		/// <param name="weightGroup"> - </param>
		/// <param name="vehicle"> - </param>
		/// <param name="response"> - </param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			String debugKeyStr = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKeyStr);
			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);

			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString() + debugKeyStr);

			// Key parts are joined with no separators and must stay in the same order as the
			// getFeeRate arguments below so the recorded key matches the lookup.
			response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_FEE_RATE, (feeRate.ToString() == null ? "" : feeRate.ToString()));
			logger.Debug("feeRate = " + feeRate.ToString() + debugKeyStr);

			double percentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravel.ToString() == null ? "" : percentTravel.ToString()));

			// The rounded value is used in both the recorded formula and the fee; only the raw
			// value is kept under NEW_VEHICLE_PERCENT_TRAVEL.
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
			// Example: a rate of 300.0 at 62.5 percent gives 187.5, stored before roundFee is
			// applied.
			double newFees = (feeRate * percentTravel / 100.0);

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() == null ? "" : newFees.ToString()));
			logger.Debug("newFees = " + newFees.ToString() + debugKeyStr);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}

		/// <summary>
		/// Get the credit fee for this vehicle.
		/// </summary>
		/// <param name="query"> - includes the query OrigStateFees and the state passed if it was a CROrigStateLookup </param>
		/// <param name="fleet"> </param>
		/// <param name="jurisdiction"> </param>
		/// <param name="weightGroup"> </param>
		/// <param name="vehicle"> </param>
		/// <param name="response"> </param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKeyStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);

			double creditFees = 0.0;

			// With zero or negative months the lookup is skipped and the credit stays 0.0.
			if (vehicle.getMonths() > 0)
			{
				int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
				logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString() + debugKeyStr);

				response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				double feeRateForOldFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.CREDIT_FEE_RATE, (feeRateForOldFees.ToString() == null ? "" : feeRateForOldFees.ToString()));
				logger.Debug("Credit Fee Rate = " + feeRateForOldFees.ToString() + debugKeyStr);

				// Unlike the new fee, the credit uses the old travel percentage.
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravel.ToString() == null ? "" : percentTravel.ToString()));

				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRateForOldFees.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
				// The credit applies the same formula as the new fee to the old travel share; the
				// months value still goes into the rate lookup.
				creditFees = (feeRateForOldFees * percentTravel / 100.0);
			}
			// This is written on every path, so a vehicle with no months still records a credit of
			// 0.0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (creditFees.ToString() == null ? "" : creditFees.ToString()));

			logger.Debug("creditFees = " + creditFees.ToString() + debugKeyStr);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}

	}

}
