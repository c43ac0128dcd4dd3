/*
 * Computes the new-vehicle fee and the credit for the old vehicle in a supplement. Each amount is
 * a registration fee plus a purchase-price tax, and every intermediate value, formula and rate key
 * is written into the VehicleFeeResponse alongside the result. getNewFees and getCreditFees follow
 * the same steps: look up the annual rate by weight and prorate it by days, apply the rounded
 * travel percentage and the optional exchange rate, then add the tax. Each method records its own
 * total in the response and returns nothing. Both read the old and new weight groups and vehicles
 * already held in the response, so these must be set before either method runs for an
 * amend-vehicle supplement.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.sk
{
   /// <summary>
   /// Overrides only the two fee methods of SaskatchewanFeeCalculator05012014. Lookups, rounding,
   /// day counts and debug keys come from that class or its ancestors.
   /// </summary>
   public class SaskatchewanFeeCalculator10012014 : SaskatchewanFeeCalculator05012014
   {
      private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator10012014));

      public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
      {

         // Built once and added to every log line, so all log entries for one vehicle and
         // jurisdiction can be matched up.
         string debugKeys = this.debugKey(vehicle, jurisdiction);

         logger.Debug("ENTRY" + debugKeys);
         logger.Debug("Query = " + query + debugKeys);
         logger.Debug("FleetBase = " + fleet + debugKeys);
         logger.Debug("Jurisdiction = " + jurisdiction + debugKeys);
         logger.Debug("WeightGroup = " + weightGroup + debugKeys);
         logger.Debug("VehicleBase = " + vehicle + debugKeys);

         // Effective date and day count are recorded before any rate lookup, so they appear in the
         // response even if a later step throws.
         response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy"));
         response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, this.getNumberOfDays(vehicle, fleet).ToString());
         // The maximum gross weight for this vehicle's weight group in this jurisdiction serves as
         // the fee-rate lookup value and as the input to the surcharge below.
         int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
         response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
         logger.Debug("MaximumGrossWeight = " + weight + debugKeys);

         // The same flag decides two things: whether the exchange rate is read from the query, and
         // which form the recorded fee formula takes.
         bool new_format_fee = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
         // Stays at 1 when the flag is off, so the later multiplications by exchangeRate leave the
         // fee unchanged.
         double exchangeRate = 1;
         if (new_format_fee)
         {
            exchangeRate = query.getExchangeRate();
            response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
         }
         logger.Debug("exchangeRate = " + exchangeRate);

         double purchasePrice = vehicle.getPurchasePriceCad();
         response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
         logger.Debug("purchasePrice = " + purchasePrice);

         // Counted from purchase to the fleet's effective date, plus 1, so a vehicle still in its
         // first year uses year 1 in the tax-rate lookup rather than 0.
         int yrsSincePurchased = (this.getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate())) + 1;
         logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
         response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString());

         // The raw percentage is stored before rounding, but every later formula and calculation
         // uses the rounded value from roundPercentageTravel.
         double mileagePercentage = jurisdiction.getPercentTravelNew();
         response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
         mileagePercentage = this.roundPercentageTravel(mileagePercentage);

         logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

         double annualFee = 0;
         string serviceType = query.getSupplementType();
         // Becomes true only for an amend-vehicle supplement whose weight differs from the old
         // vehicle's. It then suppresses the tax below.
         bool cond_weight = false;

         // Matches a direct amend-vehicle supplement, or a combined one whose response is
         // currently tagged amend-vehicle. Only these cases read the old weight group and old
         // vehicle from the response.
         if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) ||
              (StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
             )
         {
            // Compares the old vehicle's weight with this vehicle's weight, both looked up in the
            // same jurisdiction.
            int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
            if (oldWeight != weight)
            {
               cond_weight = true;
            }
         }

         // Vehicles of type BS take the seat-fee path, which adds a weight surcharge. Every other
         // type takes the plain weight-fee path.
         if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
         {
            int seats = vehicle.getSeats();

            // The recorded key is a concatenation of the same arguments passed to getFeeRate on
            // the next line. If either line changes, the other must change with it, or the
            // hand-calc key will no longer describe the lookup.
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + 12.ToString() + false.ToString());
            // An annual rate looked up by weight. The final false selects a fee rate rather than a
            // tax rate, which uses the same lookup with true.
            annualFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, annualFee.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, annualFee.ToString() + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + 365.ToString());
            // Prorates the annual rate over the days on the registration. For example, a rate of
            // 1825 over 73 days gives 1825 * 73 / 365 = 365.
            annualFee =
                    annualFee * this.getNumberOfDays(vehicle, fleet) / 365;
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, annualFee.ToString());
            response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, weight.ToString() + "/" + 2.205.ToString());
            // Converts the weight to the kilogram figure compared against 32000. The division by
            // 2.205 is also recorded as a formula above.
            double weightInKg = weight / 2.205;
            // At or below 32000 there is no surcharge, and only the else branch records a seat-fee
            // formula.
            if (weightInKg > 32000)
            {
               weightInKg = weightInKg - 32000;
               // Counts the excess weight in thousands of kilograms. For example, a weight of 80000
               // gives 36281.18 kg, an excess of 4281.18, 4.28118 and a surcharge of
               // 4.28118 * 75 = 321.09.
               string weightSubString = (weightInKg / 1000).ToString();
               weightInKg = Convert.ToDouble(weightSubString);
               weightInKg = weightInKg * 75;
               // The surcharge is added after proration, so it is not scaled by days, but the next
               // line scales it by the travel percentage. For example, a prorated 365 plus 321.09
               // gives 686.09, which at 50 percent becomes 343.045 before dollar rounding.
               annualFee = annualFee + weightInKg;
               // The travel percentage is applied before rounding to the dollar, and the exchange
               // rate after it.
               annualFee = this.roundtoNearestDollar(annualFee * mileagePercentage / 100) * exchangeRate;
            }
            else
            {
               // Records the formula with the exchange-rate factor only when the conversion flag
               // is on, to match the value computed below.
               if (new_format_fee)
               {
                  response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, annualFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
               }
               else
               {
                  response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, annualFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
               }
               // Same order as the surcharge case: percentage, rounding to the dollar, then
               // exchange rate.
               annualFee = this.roundtoNearestDollar(annualFee * mileagePercentage / 100) * exchangeRate;
            }
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, annualFee.ToString());
            // The unrounded value is stored first and the result of roundFee second, so both
            // appear in the response.
            annualFee = roundFee(annualFee);
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, annualFee.ToString());
         }
         else
         {
            // Same lookup-key construction as the seat path, but stored under the weight-fee key.
            // It must stay in step with the getFeeRate call below.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + 12.ToString() + false.ToString());
            annualFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, annualFee.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, annualFee.ToString() + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + 365.ToString());
            annualFee =
                    annualFee * this.getNumberOfDays(vehicle, fleet) / 365;
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, annualFee.ToString());
            if (new_format_fee)
            {
               response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, annualFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
            }
            else
            {
               response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, annualFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            }
            // The two steps split the seat path's one-line calculation but keep the same order:
            // percentage, rounding to the dollar, then exchange rate.
            annualFee = this.roundtoNearestDollar(annualFee * mileagePercentage / 100);
            annualFee = annualFee * exchangeRate;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, annualFee.ToString());
            annualFee = roundFee(annualFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, annualFee.ToString());
         }

         double taxAmount = 0;
         // No tax is added for a weight-change supplement or when cond_weight is set. taxAmount
         // then stays 0 and the total is the fee alone.
         if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && (!cond_weight))
         {
            // A tax-rate lookup: the years since purchase take the place of the weight, and the
            // final true selects the tax table.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yrsSincePurchased.ToString() + 12.ToString() + true.ToString());
            taxAmount = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxAmount.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePrice.ToString() + "*" + taxAmount.ToString() + "/1000" + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            // The rate is applied per 1000 of purchase price, then prorated by months and by
            // travel percentage. For example, a price of 100000 at rate 20 gives 2000, over 6
            // months gives 1000, and at 50 percent gives 500. The tax is not scaled by
            // exchangeRate.
            taxAmount = ((((purchasePrice * taxAmount) / 1000)) * vehicle.getMonths() / 12) * mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxAmount.ToString());
            taxAmount = roundFee(taxAmount);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxAmount.ToString());
         }
         // Records the sum as text with the tax first, matching the addition on the next line.
         response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxAmount.ToString() + "+" + annualFee.ToString());
         // This total is stored only as the before-round value. No rounding of the sum happens in
         // this method.
         double newFees = taxAmount + annualFee;
         response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
         logger.Debug("newFees = " + newFees + debugKeys);

         logger.Debug("VehicleFeeResponse = " + response + debugKeys);
         logger.Debug("EXIT" + debugKeys);
      }     

      /// <summary>
      /// Computes the amount credited back for the old registration of this vehicle, mirroring
      /// getNewFees but writing to the OLD_ and CREDIT_ keys. It also has more cases in which no
      /// tax is added.
      /// </summary>
      public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
      {

         String debugKeys = this.debugKey(vehicle, jurisdiction);

         logger.Debug("ENTRY" + debugKeys);
         logger.Debug("Query = " + query + debugKeys);
         logger.Debug("FleetBase = " + fleet + debugKeys);
         logger.Debug("Jurisdiction = " + jurisdiction + debugKeys);
         logger.Debug("WeightGroup = " + weightGroup + debugKeys);
         logger.Debug("VehicleBase = " + vehicle + debugKeys);

         double oldFees = 0;
         // With no months remaining, nothing is computed and the credit stays 0.
         // CREDIT_FEE_BEFORE_ROUND is still written below, so the key is always set.
         if (vehicle.getMonths() > 0)
         {
            response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy"));
            response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, this.getNumberOfDays(vehicle, fleet).ToString());
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
            logger.Debug("MaximumGrossWeight = " + weight + debugKeys);
            String serviceType = query.getSupplementType();
            // Unlike getNewFees, the exchange rate is logged only when the flag is on.
            bool new_format_fee = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (new_format_fee)
            {
               exchangeRate = query.getExchangeRate();
               response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
               logger.Debug("exchangeRate = " + exchangeRate);
            }
            double purchasePrice = vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
            logger.Debug("purchasePrice = " + purchasePrice);
            // Measured to the vehicle's fee computation date rather than the fleet's effective
            // date used in getNewFees, again plus 1 so the first year counts as 1.
            int yrsSincePurchased = (this.getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate())) + 1;
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString());

            // Uses the old travel percentage, where getNewFees uses the new one. It is rounded the
            // same way before use.
            double mileagePercentage = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
            mileagePercentage = this.roundPercentageTravel(mileagePercentage);

            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            double annualFee = 0;
            bool cond_weight = false;

            // Needs the response to carry both the new and the old weight group and vehicle
            // whenever the supplement is, or is tagged as, amend-vehicle.
            if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) ||
                 (StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
                )
            {
               // Compares the response's new vehicle with its old vehicle, instead of this vehicle
               // with the old one as getNewFees does.
               int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
               int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
               if (oldWeight != newWeight)
               {
                  cond_weight = true;
               }
            }


            // Same BS split as getNewFees, with the seat-fee and surcharge results written under
            // the OLD_ keys.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
               int seats = vehicle.getSeats();

               response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + 12.ToString() + false.ToString());
               annualFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
               response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, annualFee.ToString());
               response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, annualFee.ToString() + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + 365.ToString());
               annualFee =
                       annualFee * this.getNumberOfDays(vehicle, fleet) / 365;
               response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, annualFee.ToString());
               response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, weight.ToString() + "/" + 2.205.ToString());
               // Same 32000 threshold and 75-per-thousand surcharge as getNewFees, added after
               // proration.
               double weightInKg = weight / 2.205;
               if (weightInKg > 32000)
               {
                  weightInKg = weightInKg - 32000;
                  // Same count in thousands of kilograms as in getNewFees.
                  string weightSubString = Convert.ToString(weightInKg / 1000);
                  weightInKg = Convert.ToDouble(weightSubString);
                  weightInKg = weightInKg * 75;
                  // As in getNewFees, no seat-fee formula is recorded when the surcharge applies.
                  annualFee = annualFee + weightInKg;
                  annualFee = this.roundtoNearestDollar(annualFee * mileagePercentage / 100) * exchangeRate;
               }
               else 
               {
                  if (new_format_fee)
                  {
                     response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, annualFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
                  }
                  else
                  {
                     response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, annualFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                  }
                  annualFee = this.roundtoNearestDollar(annualFee * mileagePercentage / 100) * exchangeRate;
               }
               response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, annualFee.ToString());
               annualFee = roundFee(annualFee);
               response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, annualFee.ToString());
            }
            else
            {
               response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + 12.ToString() + false.ToString());
               annualFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
               response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, annualFee.ToString());
               response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, annualFee.ToString() + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + 365.ToString());
               // Day proration as in getNewFees, using the same day count that was recorded under
               // OLD_NUMBER_OF_DAYS.
               annualFee = annualFee * this.getNumberOfDays(vehicle, fleet) / 365;
               response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, annualFee.ToString());

               if (new_format_fee)
               {
                  response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, annualFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
               }
               else
               {
                  response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, annualFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
               }
               // Percentage, then rounding to the dollar, then exchange rate, so the credit is
               // rounded in the same order as the new fee.
               annualFee = this.roundtoNearestDollar(annualFee * mileagePercentage / 100);
               annualFee = annualFee * exchangeRate;
               response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, annualFee.ToString());
               annualFee = roundFee(annualFee);
               response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, annualFee.ToString());
            }

            double taxAmount = 0;
            // No tax is credited for weight-change or delete-vehicle supplements, a combined
            // supplement tagged delete-vehicle, a changed weight, or an add-with-transfer
            // supplement. In all of these the credit is the fee alone.
            if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.DELETE_VEHICLE) 
                && !(StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
                && !cond_weight && !StringUtils.equalsIgnoreCase(serviceType, (SupplementServiceTypes.ADD_WITH_TRANSFER)))
            {
               response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yrsSincePurchased.ToString() + 12.ToString() + true.ToString());
               taxAmount = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
               response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxAmount.ToString());
               response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice.ToString() + "*" + taxAmount.ToString() + "/1000" + "*" + vehicle.getMonths().ToString() + "/" + 12.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
               // Same per-1000 formula as the new tax, using the old vehicle's months and the old
               // travel percentage.
               taxAmount = ((((purchasePrice * taxAmount) / 1000)) * vehicle.getMonths() / 12) * mileagePercentage / 100;
               response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxAmount.ToString());
               taxAmount = roundFee(taxAmount);
               response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxAmount.ToString());
            }
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxAmount.ToString() + "+" + annualFee.ToString());
            // Assigned only inside the months check, so a vehicle with zero or negative months
            // gets a credit of 0.
            oldFees = taxAmount + annualFee;
         }
         // Written on every path, including the 0 case, so later steps can always read a
         // before-round credit.
         response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
         logger.Debug("oldFees = " + oldFees + debugKeys);

         logger.Debug("VehicleFeeResponse = " + response + debugKeys);
         logger.Debug("EXIT" + debugKeys);
      }
   }
}
