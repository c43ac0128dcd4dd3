/*
 * Overrides the inherited New Hampshire new-fee and credit-fee computations so that each adds a
 * second rate, looked up under fee type "SF", to the regular rate before prorating by percent of
 * travel. Both methods take the weight from the weight group for every vehicle. They record each
 * lookup key, rate, weight and percentage in the response under HandCalcKeys, and leave the fee
 * unrounded. The credit is computed only when the vehicle's months value is positive; all other
 * behaviour comes from NewHampshireFeeCalculator01012000.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;


namespace com.welvidex.feecalc.juris.nh
{
	public class NewHampshireFeeCalculator09012009 : NewHampshireFeeCalculator01012000
	{

    /// <summary>
    /// Separate logger for this type, so its entries are reported under this class rather than the
    /// inherited one.
    /// </summary>
    private static readonly com.welvidex.feecalc.util.ILog logger = com.welvidex.feecalc.util.LogFactory.GetLogger(typeof(NewHampshireFeeCalculator09012009));

    /// <summary>
    /// Every vehicle uses the weight-group weight here; there is no per-type weight rule, and the
    /// unrounded result goes to NEW_FEE_BEFORE_ROUND.
    /// </summary>
    public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
      double tempVariable = 0;
			double surchargeFeeRate = 0;

			string jurisCode = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY"+jurisCode);
			logger.Debug("Query = " + query + jurisCode);
			logger.Debug("FleetBase = " + fleet + jurisCode);
			logger.Debug("Jurisdiction = " + jurisdiction + jurisCode);
			logger.Debug("WeightGroup = " + weightGroup + jurisCode);
			logger.Debug("VehicleBase = " + vehicle + jurisCode);

			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + weight);
			logger.Debug("MaximumGrossWeight = " + weight + jurisCode);

			// Fee and vehicle types come from getFeeType(vehicle) and getVehicleType(vehicle); the
			// key string repeats the lookup arguments without separators.
			response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + "" + true);
      double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
			logger.Debug("feeRate = " + feeRate + jurisCode);
			response.set(HandCalcKeys.NEW_VEHICLE_SURCHARGE_FEE_KEY, jurisdiction.getJurisdiction() + "SF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
      // Second lookup with the same weight, date and months but fee type "SF"; its result is the
      // surcharge rate added below.
      tempVariable = getFeeRate(jurisdiction.getJurisdiction(), "SF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
      surchargeFeeRate = tempVariable;
			response.set(HandCalcKeys.NEW_VEHICLE_SURCHARGE_FEE, "" + tempVariable);
			logger.Debug("SurchargeFee = " + tempVariable + jurisCode);

			double newTravelPercent = jurisdiction.getPercentTravelNew();

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + newTravelPercent);

			// The raw percent was already recorded, so the response shows the unrounded value
			// while the fee uses the rounded one.
			newTravelPercent = roundPercentageTravel(newTravelPercent);

			logger.Debug("After rounding Mileage Percentage = " + newTravelPercent);
      response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + feeRate + "+" + surchargeFeeRate + "*(" + newTravelPercent + "/" + 100 + ")");//COMPUTE added
      // Rate and surcharge are summed before proration: 300 plus 20 at 50 percent gives 320 * 50 /
      // 100 = 160, left unrounded.
      feeRate = feeRate + surchargeFeeRate;
			double newFees = feeRate * newTravelPercent / 100.0;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + jurisCode);

			logger.Debug("VehicleFeeResponse = " + response + jurisCode);
			logger.Debug("EXIT"+jurisCode);
		}

    /// <summary>
    /// Credit counterpart of getNewFees using the old-vehicle percent of travel; when months is not
    /// positive, no lookups or rate keys are written and the credit is 0.
    /// </summary>
    public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
      double tempVariable = 0;
			double surchargeFeeRate = 0;
			string jurisCode = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY"+jurisCode);
			logger.Debug("FleetBase = " + fleet + jurisCode);
			logger.Debug("Jurisdiction = " + jurisdiction + jurisCode);
			logger.Debug("WeightGroup = " + weightGroup + jurisCode);
			logger.Debug("VehicleBase = " + vehicle + jurisCode);

			double creditFees = 0.0;
			if (vehicle.getMonths() > 0)
			{

				int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + weight);
				logger.Debug("MaximumGrossWeight = " + weight + jurisCode);

          response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + "" + true);
        double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
					vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + feeRate);
				logger.Debug("Credit Fee Rate = " + feeRate + jurisCode);

				response.set(HandCalcKeys.OLD_VEHICLE_SURCHARGE_FEE_KEY, jurisdiction.getJurisdiction() + "SF" + getVehicleType(vehicle) + 0 +
						CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
        // Surcharge for the old vehicle, looked up with the same arguments as the regular rate
        // except the "SF" fee type.
        tempVariable = getFeeRate(jurisdiction.getJurisdiction(), "SF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
					vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
        surchargeFeeRate = tempVariable;
				response.set(HandCalcKeys.OLD_VEHICLE_SURCHARGE_FEE, "" + tempVariable);
				logger.Debug("SurchargeFee = " + tempVariable + jurisCode);

				double travelPercent = jurisdiction.getPercentTravelOld();

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + travelPercent);

				travelPercent = roundPercentageTravel(travelPercent);

				logger.Debug("After rounding Mileage Percentage = " + travelPercent);

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, ""+feeRate+"+"+surchargeFeeRate+"*("+travelPercent+"/"+100+")");//COMPUTE added
        // Same summing as for new fees, so the credit is (rate + surcharge) times the rounded
        // percent divided by 100.
        feeRate = feeRate+surchargeFeeRate;
				creditFees = feeRate * travelPercent / 100.0;
			}

			// Written in every case, as 0.0 when months is not positive.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
			logger.Debug("creditFees = " + creditFees + jurisCode);

			logger.Debug("VehicleFeeResponse = " + response + jurisCode);
			logger.Debug("EXIT"+jurisCode);
		}
	}

}
