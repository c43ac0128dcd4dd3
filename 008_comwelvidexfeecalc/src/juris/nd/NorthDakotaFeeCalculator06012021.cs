/*
 * Computes North Dakota fees and credits from an age- and weight-based rate table, always rounding
 * the travel-scaled result up to whole dollars. getNewFees and getCreditFees share one path: they
 * round the travel percentage, take the weight group's maximum registered weight, derive a vehicle
 * type from that weight and an age bracket from getyrs, look up a rate with getFeeRate, scale it
 * by the percentage and pass it through roundtoNearestDollar. getNewFees flags the response for an
 * add-with-transfer or a combined plate transfer, and getCreditFees uses that same test to decide
 * whether the current month is dropped from the refund term.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.nd
{
    public class NorthDakotaFeeCalculator06012021 : NorthDakotaFeeCalculator01012020
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NorthDakotaFeeCalculator01012020));
        /// <summary>
        /// Hides rather than overrides the inherited method, so only calls made through this type
        /// or a subclass reach it; 20000 or less gives LIGHT_TRUCK, anything heavier TT.
        /// </summary>
        public new string getVehicleType(VehicleBase vehicle, FleetBase fleet, int maxRegWt) 
        {
          if (maxRegWt <= 20000)
              return VehicleTypes.LIGHT_TRUCK;
          else
              return VehicleTypes.TT;
        }
        public override int getyrs(VehicleBase vehicle, FleetBase fleet, int maxRegWt, string type)
        {
          int yearsInService = 0;

          // The case-sensitive value "new" measures age up to the fleet's effective date; any
          // other value measures up to the vehicle's fee computation date, and a null type throws
          // NullReferenceException.
          if(type.Equals("new"))
          {
              yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
          }
          else
          {
              yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
          }

          // Age is mapped to the upper edge of its bracket, which is used as the age argument to
          // getFeeRate: 8 years at 26000 lb gives 12, and at 15000 lb gives 9; exactly 20000 lb
          // uses the lighter brackets.
          if (maxRegWt <= 20000)
          {
              if (yearsInService < 6)
                  return 6;
              else if (yearsInService < 9)
                  return 9;
              else if (yearsInService < 12)
                  return 12;
              else
                  return 19;
          }
          else
          {
              if (yearsInService < 7)
                  return 7;
              else if (yearsInService < 12)
                  return 12;
              else
                  return 99;
          }
        }

        // Latest ND fee logic dictates always round up the ND fee 
        public double roundtoNearestDollar(double r) {
            decimal newFee  = 0;
            // Anything above 0.99 rounds up, so 12.01 becomes 13 and 1.0 stays 1; 0.99 and below,
            // negatives included, returns 0.
            if (r > 0.99)
                newFee  = Math.Ceiling((decimal)r);
            return (double)newFee;
        }
      
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
         WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
          string key = debugKey(vehicle, jurisdiction);
          logger.Debug("ENTRY" + key);
          logger.Debug("Query = " + query + key);
          logger.Debug("FleetBase = " + fleet + key);
          logger.Debug("Jurisdiction = " + jurisdiction + key);
          logger.Debug("WeightGroup = " + weightGroup + key);
          logger.Debug("VehicleBase = " + vehicle + key);
          
          double feeRate = 0;
          double percetageTravel = jurisdiction.getPercentTravelNew();
          response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percetageTravel.ToString() ?? "");
          percetageTravel = roundPercentageTravel(percetageTravel);
          logger.Debug("After rounding Mileage Percentage = " + percetageTravel.ToString());
          // The maximum registered weight drives the vehicle type, the bracket limits and the rate
          // lookup.
          int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
          response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
          logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);
          // getyrs is called again for the key and for the lookup, each time with "new", so all
          // three give the same bracket.
          response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "new").ToString() ?? "");
          logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "new").ToString());
          response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + 0 + getCareerType()
              + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
          feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0,
              getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
          response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRate.ToString() ?? "");
          logger.Debug("feeRate = " + feeRate.ToString() + key);
          response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percetageTravel + "/" + 100 + ")");
          // Rounded up before storage, so NEW_FEE_BEFORE_ROUND already holds whole dollars: a rate
          // of 250 at 33 percent gives 82.5, which is stored as 83.
          double newFees = roundtoNearestDollar(feeRate * percetageTravel / 100);
          response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
          logger.Debug("newFees = " + newFees.ToString() + key);
          logger.Debug("VehicleFeeResponse = " + response + key);
          logger.Debug("EXIT" + key);
            // && binds tighter than ||, so the flag is set for an add-with-transfer, or for a
            // combined supplement whose business service is plate transfer.
            if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType())
                    || StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER))
            {
                response.set(HandCalcKeys.CALC_CREDIT_FEE_FOR_OLD_EFF, "Yes");
            }
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
         WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
          string key = debugKey(vehicle, jurisdiction);
          logger.Debug("ENTRY" + key);
          logger.Debug("Query = " + query + key);
          logger.Debug("FleetBase = " + fleet + key);
          logger.Debug("Jurisdiction = " + jurisdiction + key);
          logger.Debug("WeightGroup = " + weightGroup + key);
          logger.Debug("VehicleBase = " + vehicle + key);
          int monthsEligibleForRefund;
          double feeRate = 0;
          double finalFee = 0;
          bool isPlateTransferService = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                  && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
          // When the purchase-date-change calculation is marked as affected, the old-calculation
          // credit flag is also set if the purchase dates differ or the fuel type read from the
          // new vehicle is electric or hybrid electric.
          if (StringUtils.equalsIgnoreCase(response.get(HandCalcKeys.ND_PURCHASE_DATE_CHANGE_CALC_AFFECTED), "Yes"))
          {
              DateTime newPurchaseDate = response.getNewVehicle().getPurchaseDate();
              DateTime oldPurchaseDate = response.getOldVehicle().getPurchaseDate();
              string oldfuelType = response.getNewVehicle().getFuelType();
              if (!Equals(newPurchaseDate, oldPurchaseDate) || StringUtils.equalsIgnoreCaseOr(oldfuelType, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
              {
                  response.set(HandCalcKeys.ND_PURCHASE_DATE_CHANGE_OLD_CALC_CREDIT, "Yes");
              }
          }
          if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType())
                  || isPlateTransferService)
          {
              // Takes the last day of the fleet's expiry month and steps back months-1 months to
              // the term's first month, so expiry month 6 with a 4-month term gives month 3.
              DateTime monthOfExpiration = new DateTime((int)fleet.getFleetExpiryYear(), (int)fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));
              DateTime feeComputationDate = monthOfExpiration.AddMonths((vehicle.getMonths()-1) * -1);

              // Compared with the local clock: a start month after the current month, or in a
              // later year, refunds the full term, otherwise the current month is dropped; a start
              // in month 3 refunds 4 months if the current month is 2, and 3 months if it is 3.
              if ((feeComputationDate.Month > DateTime.Now.Month && feeComputationDate.Year == DateTime.Now.Year) || feeComputationDate.Year > DateTime.Now.Year)
              {
                  monthsEligibleForRefund = vehicle.getMonths();
              }
              else
              {
                  monthsEligibleForRefund = vehicle.getMonths() - 1;
              }
          }
          else
          {
              // Every other supplement type refunds the full term.
              monthsEligibleForRefund = vehicle.getMonths();
          }

          // A refund term of zero or less skips the lookup and leaves finalFee at 0, which is
          // still written.
          if (monthsEligibleForRefund > 0)
          {
              double percetageTravel = jurisdiction.getPercentTravelOld();
              response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percetageTravel.ToString() ?? "");
              percetageTravel = roundPercentageTravel(percetageTravel);
              logger.Debug("After rounding Mileage Percentage = " + percetageTravel.ToString());
              int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
              response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
              logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);
              // The "old" bracket is measured up to the fee computation date, so it can differ
              // from the bracket for the new vehicle.
              response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "old").ToString() ?? "");
              logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "old").ToString());
              // Both the key and the lookup use the refund month count, not the vehicle's term.
              response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + 0 + getCareerType()
                  + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + monthsEligibleForRefund + true);
              feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0,getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, monthsEligibleForRefund, true);
              response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRate.ToString() ?? "");
              logger.Debug("feeRate = " + feeRate.ToString() + key);
              response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percetageTravel + "/" + 100 + ")");
              // Rounded up like the new fee, so a credit of 0.99 or less becomes 0.
              finalFee = roundtoNearestDollar(feeRate * percetageTravel / 100);
          }
          response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, finalFee.ToString() ?? "");
          logger.Debug("oldFees = " + finalFee.ToString() + key);
          logger.Debug("VehicleFeeResponse = " + response + key);
          logger.Debug("EXIT" + key);
        }
    }
}
