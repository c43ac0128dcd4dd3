using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ab
{
    using System;

    /// <summary>
    /// Fee Calculator for Velvania.
    /// </summary>
    public abstract class VelvaniaFeeCalculator : VehicleFeeCalculator
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VelvaniaFeeCalculator));

        /// <summary>
        /// Round Logic for Velvania
        /// This rounds the money to a dollar.
        /// </summary>
        /// <param name="r"> </param>
        /// <returns> double </returns>
        public override double roundFee(double r)
        {
            int scale = 0;
            // Rounds to whole dollars with halves going away from zero, so 12.5 becomes 13 and
            // -12.5 becomes -13. Going through decimal avoids banker's rounding, which would turn
            // 12.5 into 12.
            decimal fact = decimal.Round((decimal) r, scale, MidpointRounding.AwayFromZero);
            return (double) fact;
        }


        //this method can stay here until the other sub-classes of VelvaniaFeeCalculator start overriding it
        public string getFeeType(VehicleBase vehicle)
        {
            // Every vehicle type other than BS gets the CF fee type, and only BS gets BF.
            string type = FeeTypes.CF;
            if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                type = FeeTypes.BF;
            }

            return type;
        }

        //this method can stay here until the other sub-classes of VelvaniaFeeCalculator start overriding it
        public string getVehicleType(VehicleBase vehicle)
        {
            // This collapses every non-BS type to AA, so the rate lookup only ever sees the BS or
            // AA vehicle type.
            string type = VehicleTypes.BS;
            if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                type = VehicleTypes.AA;
            }

            return type;

        }

        /// <summary>
        /// Allow credit on delete when the base jurisdiction is Velvania
        /// or foreign jurisdiction stored credit is allowed.
        /// </summary>
        /// <returns> true when crediting is allowed </returns>
        public override bool isCreditAllowedOnDelete()
        {
            // The base jurisdiction is compared without regard to case, and either condition alone
            // is enough to allow the credit.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.VELVANIA) ||
                Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // The Fee Calculator also allows override for isFleetToFleetTransferAllowed and isBaseJurisAllowCreditOnFleetTransfer
        // Here when there are no fees vtr history for AB, PMT processing crashes, thus to avoid this scenario - 
        // when transferring vehicle to AB fleet, skipping the lookups, and setting this to false
        public override bool isFleetToFleetTransferAllowed()
        {
            // This always returns false, so transfers into an Velvania fleet skip the fee history
            // lookups that fail when no Velvania history exists.
            return false;
        }

        /// <summary>
        /// This always returns false, so a fleet transfer gives no base jurisdiction credit here.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        /// <summary>
        /// The new Fees Calculated for Vehicle.
        /// </summary>
        /// <param name="query"> = Incoming Query </param>
        /// <param name="fleet"> = Fleet the vehicle is processing </param>
        /// <param name="jurisdiction"> = has all the rate table entries for Velvania loaded </param>
        /// <param name="weightGroup"> = the weight bucket for vehicle </param>
        /// <param name="vehicle"> = has properties for vehicle.  </param>
        /// <param name="response"> = for showing vehicle fees computed</param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The weight comes from the vehicle's weight group for this jurisdiction. It is
            // recorded for the hand calculation even for BS vehicles, whose rate lookup ignores
            // it.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());

            logger.Debug("MaximumGrossWeight = " + weight + debugKey);

            // When the flag is off, the exchange rate stays at 1 and is not recorded, so the fee
            // remains in the rate table's currency.
            bool calcCadFeeInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (calcCadFeeInUsd)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            
            double mileagePercentage = jurisdiction.getPercentTravelNew();

            // The unrounded percentage is recorded, but the rounded value is the one used in the
            // formula and the computed fee.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());


            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            double feeRate = 0;
            if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {

                // This key records the lookup arguments in the same order as the getFeeRate call
                // below, so a change to either call must be made in both.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + vehicle.getMonths().ToString() + true.ToString()); 
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());

                logger.Debug("feeRate = " + feeRate + debugKey);
            } 
            else
            {

                // BS vehicles use the registration fee table with weight passed as 0, so the rate
                // does not depend on gross weight.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + vehicle.getMonths().ToString() + true.ToString()); 


                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, feeRate.ToString());

                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            
            // The formula text uses the rounded percentage, so it matches the value computed
            // below.
            if(calcCadFeeInUsd)
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
            else
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

            // For example, a rate of 1000 at 45 percent with an exchange rate of 0.75 gives 1000 *
            // 45 / 100 * 0.75 = 337.5. This value is stored before rounding, and nothing in this
            // method rounds it.
            double newFees = feeRate * mileagePercentage / 100.0 * exchangeRate;

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());

            logger.Debug("newFees = " + newFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// The  Fees Calculated for Vehicle.
        /// </summary>
        /// <param name="query"> = Incoming Query </param>
        /// <param name="fleet"> = Fleet the vehicle is processing </param>
        /// <param name="jurisdiction"> = has all the rate table entries for Velvania loaded </param>
        /// <param name="weightGroup"> = the weight bucket for vehicle </param>
        /// <param name="vehicle"> = has properties for vehicle.  </param>
        /// <param name="response"> = for showing vehicle fees computed</param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
            logger.Debug("MaximumGrossWeight = " + weight + debugKey);

            bool calcCadFeeInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (calcCadFeeInUsd)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double oldFees = 0;
            // With zero or negative months there is no credit: oldFees stays 0, and no rate or
            // percentage is recorded.
            if (vehicle.getMonths() > 0)
            {
                // Credit uses the old travel percentage, while the rate lookup still uses the
                // current fee computation date and weight, the same as the new fee.
                double mileagePercentage = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());

                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

                double feeRate = 0;
                if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
                {

                    // This key has to stay in step with the getFeeRate arguments on the next call.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + vehicle.getMonths().ToString() + true.ToString()); 


                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());

                    logger.Debug("feeRate = " + feeRate + debugKey);
                } 
                else
                {
                    
                    // As with the new fee, BS looks up the registration rate with weight 0.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + vehicle.getMonths().ToString() + true.ToString()); 

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, feeRate.ToString());

                    logger.Debug("feeRate = " + feeRate + debugKey);
                }

                if (calcCadFeeInUsd)
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
                else
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

                // This records the full rate before the percentage and exchange rate are applied.
                response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, feeRate.ToString());
                oldFees = feeRate * mileagePercentage / 100.0 * exchangeRate;
            }
            
            // This is always set, even when it is 0 because there were no months.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("oldFees = " + oldFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);
        }

    }
}
