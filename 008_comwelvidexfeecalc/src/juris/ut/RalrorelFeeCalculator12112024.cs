/*
 * Works out the fee parts of a supplement for one vehicle in one jurisdiction: the charge for the
 * new vehicle, the credit for the vehicle it replaces, and the final amount due. getNewFees and
 * getCreditFees each look up a weight fee, an electric or hybrid-class fee chosen by fuel type,
 * and in some cases a tax rate. Each rate is scaled by the rounded travel percentage, and the
 * lookup keys and worked sums are written into the response under NEW_ or OLD_ keys.
 * roundFinalFees reads those recorded rates back as strings, so both other methods must run on the
 * same response before it. It then takes new minus old for each part and scales the result by the
 * new travel percentage.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.ut
{ 
  /// <summary>
  /// Overrides the new-fee, credit-fee and final-rounding steps of RalrorelFeeCalculator02012024.
  /// The rate lookup, rounding, years-in-service and vehicle/fee/career type helpers called through
  /// this are inherited. displayFeeAmount is the only member added here.
  /// </summary>
  public class RalrorelFeeCalculator12112024:RalrorelFeeCalculator02012024 
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalrorelFeeCalculator12112024));

        /// <summary>
        /// Writes every result into response rather than returning one. The total before rounding
        /// ends up under NEW_FEE_BEFORE_ROUND, and the per-part rates under NEW_VEHICLE_WEIGHT_FEE,
        /// NEW_ELECTRIC_FEE_RATE, NEW_HYBRID_FEE_RATE and NEW_VEHICLE_TAX_RATE, which
        /// roundFinalFees later parses.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // debugKey builds a suffix that is appended to every debug line. Lines logged for
            // different vehicles and jurisdictions can then be told apart.
            string methodName = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + methodName);
            logger.Debug("Query = " + query + methodName);
            logger.Debug("FleetBase = " + fleet + methodName);
            logger.Debug("Jurisdiction = " + jurisdiction + methodName);
            logger.Debug("WeightGroup = " + weightGroup + methodName);
            logger.Debug("VehicleBase = " + vehicle + methodName);

            //code change for UT fee supplement 
            if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
          {
                // Only "y" in any case is recorded as "Y"; every other value of the indicator,
                // including an empty one, is recorded as "N".
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "Y");
            }
            else
          {
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "N");
            }
            if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
          {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "Y");
            }
            else
                {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "N");
            }
            // The unrounded percentage goes into the response for display, but from here on every
            // proration uses the value returned by roundPercentageTravel.
            double percentTravelNew = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew + "");
            percentTravelNew = roundPercentageTravel(percentTravelNew);
            logger.Debug("After rounding Mileage Percentage = " + percentTravelNew);

            // Each part starts at zero. A part that does not apply to this vehicle stays zero,
            // adds nothing to newFees and is left out of the summary string.
            double weightFee = 0;
            double electricFee = 0;
            double hybridFee = 0;
            double weightFeeComputed = 0;
            double electricFeeComputed = 0;
            double hybridFeeComputed = 0;

            // This weight drives the vehicle type and is one of the rate lookup arguments. It also
            // chooses the light-vehicle rules (12000 or less) for the month cap and the tax rate.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + methodName);

            // The recorded key is the lookup arguments of the next getFeeRate call joined in the
            // same order with no separators, so a change to one call must be copied to the other.
            // Months are capped at 12 only for light vehicles: weight 10000 with 18 months uses
            // 12, while weight 26000 with 18 months uses 18.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(false)
                + this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator())
                + 0 + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                + (maximumGrossWeight <= 12000 ? vehicle.getMonths() > 12 ? 12 : vehicle.getMonths() : vehicle.getMonths() )+ true);


            // Uses the non-tax fee type and vehicle type (false). The count argument and the
            // commodity class are fixed at 0 and CommadityClasses.A, exactly as in the key above.
            weightFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(false),
                this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                0, this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                maximumGrossWeight <= 12000 ? vehicle.getMonths() > 12 ? 12 : vehicle.getMonths() : vehicle.getMonths(), true);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");

            // Only a positive rate is prorated. A zero rate leaves weightFeeComputed at 0 and
            // writes no COMPUTE entry. Example: rate 200 at 40 percent gives
            // roundFee(200*(40/100)) = 80, recorded as "200*(40/100)=80".
            if (weightFee > 0)
          {
                weightFeeComputed = roundFee(weightFee * (percentTravelNew / 100));
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, weightFee + "*(" + percentTravelNew + "/" + 100 + ")=" + weightFeeComputed);
            }

            // The == operator on strings is an ordinal, case-sensitive match. The
            // HYBRID_ELECTRIC_NON_GASOLINE test below uses equalsIgnoreCase instead, so the fuel
            // type branches differ in case handling.
            if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
          {
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF +
                    this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0
                    + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + maximumGrossWeight + vehicle.getMonths() + true);

                electricFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF,
                    this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0,
                    this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    maximumGrossWeight, vehicle.getMonths(), true);
            }
            // A hybrid gasoline vehicle from an Elreria base jurisdiction gets no PF rate. Only
            // GASOLINE_ELECTRIC from an Elreria base falls into the HF branch below, and only
            // BUTANE from an Elreria base falls into the OF branch.
            if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE && !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
          {
                // The PF rate is written to the same key and variable as the HF and OF branches,
                // so all three feed the single hybrid part.
                response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.PF +
                    this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0
                    + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + maximumGrossWeight + vehicle.getMonths() + true);

                hybridFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.PF,
                    this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0,
                    this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    maximumGrossWeight, vehicle.getMonths(), true);
            }

            // The && binds tighter than ||, so this reads as NON_GASOLINE, or GASOLINE_ELECTRIC
            // with an Elreria base. If this branch and another hybrid branch both matched, the
            // later one would overwrite hybridFee and the rate key.
            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE) ||
                StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) &&
                vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC
            )
          {
                response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.HF +
                    this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0
                    + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + maximumGrossWeight + vehicle.getMonths() + true);

                hybridFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF,
                    this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0,
                    this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    maximumGrossWeight, vehicle.getMonths(), true);
            }
            // Same grouping as above: OTHER on its own, or BUTANE only with an Elreria base
            // jurisdiction.
            if (vehicle.getFuelType() == FuelTypes.OTHER ||
                StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) &&
                vehicle.getFuelType() == FuelTypes.BUTANE
               )
          {
                response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.OF +
                    this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0
                    + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + maximumGrossWeight + vehicle.getMonths() + true);

                hybridFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.OF,
                    this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0,
                    this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    maximumGrossWeight, vehicle.getMonths(), true);
            }

            // Recorded even when zero, so NEW_ELECTRIC_FEE_RATE is always present for
            // roundFinalFees. In getCreditFees the old electric rate is written only in certain
            // fuel type branches.
            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFee + "");

            if (electricFee > 0)
          {
                electricFeeComputed = roundFee(electricFee * (percentTravelNew / 100));
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE, electricFee + "*(" + percentTravelNew + "/" + 100 + ")=" + electricFeeComputed);
            }

            // Holds whichever of the PF, HF or OF rates was looked up, or 0 when no hybrid branch
            // matched.
            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, hybridFee + "");

            if (hybridFee > 0)
          {
                hybridFeeComputed = roundFee(hybridFee * (percentTravelNew / 100));
                response.set(HandCalcKeys.NEW_HYBRID_FEE_COMPUTE, hybridFee + "*(" + percentTravelNew + "/" + 100 + ")=" + hybridFeeComputed);
            }

            // In this method taxRateOld holds the prorated new tax amount, not a rate of the old
            // vehicle. taxRateNew is the looked-up rate.
            double taxRateNew = 0;
            double taxRateOld = 0;
            bool vehicleWeightChange = false;
            // A weight change is detected only for an amend-vehicle supplement, or for a combined
            // supplement whose service type is amend vehicle. The one-element array makes
            // equalsIgnoreCaseOr equivalent to a single equalsIgnoreCase test.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE }) ||
                    (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                        && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
               )
          {

                // Despite its name, weightFeeOld is the old vehicle's gross weight. It comes from
                // the old weight group and old vehicle held on the response, which must be set
                // whenever this branch runs.
                int weightFeeOld = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (weightFeeOld != maximumGrossWeight)
              {
                    vehicleWeightChange = true;
                }

            }

            // The tax rate is skipped when an MCO is provided, for a WEIGHT_CHANGE supplement, or
            // when an amend changed the weight. Equals is called on the supplement type directly
            // and is case-sensitive. A null supplement type throws here unless the MCO test has
            // already short-circuited.
            if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y")
                 && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE)
                 && !vehicleWeightChange)
          {

                // Light vehicles are taxed by years in service over a fixed 12 months; heavier
                // ones by gross weight and the vehicle's own months. Example: weight 8000 and 5
                // years looks up with 5 and 12, while weight 20000 and 9 months looks up with
                // 20000 and 9.
                if (maximumGrossWeight <= 12000)
              {
                    // Years are derived from the model year and the fleet's effective date rather
                    // than the fee computation date.
                    int yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                    logger.Debug("yrsInService = " + yearsInService);
                    response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService + "");
                    // The tax lookups use the tax variants of fee type and career type (true).
                    // They pass null as the vehicle type indicator, so the special truck flag has
                    // no effect on the tax rate.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(true)
                        + this.getVehicleType(maximumGrossWeight, true, null) + 0 + this.getCareerType(vehicle, true)
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService
                        + 12 + true);

                    taxRateNew = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(true),
                        this.getVehicleType(maximumGrossWeight, true, null), 0, this.getCareerType(vehicle, true),
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService,
                        12, true);

                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRateNew + "");
                }
                else
                {
              response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(true)
                        + this.getVehicleType(maximumGrossWeight, true, null) + 0 + this.getCareerType(vehicle, true)
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                        + vehicle.getMonths() + true);

                    taxRateNew = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(true),
                        this.getVehicleType(maximumGrossWeight, true, null), 0, this.getCareerType(vehicle, true),
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                        vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRateNew + "");
                }

              // Prorated the same way as the other parts: rate 60 at 40 percent gives roundFee(24)
              // into taxRateOld.
              if (taxRateNew > 0)
              {
                    taxRateOld = roundFee(taxRateNew * (percentTravelNew / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_COMPUTE, taxRateNew + "*(" + percentTravelNew + "/" + 100 + ")=" + taxRateOld);
                }
            }

            // Collects only the nonzero parts, always in the order weight, electric, hybrid, tax.
            // This order fixes how the summary string reads.
            List<string> newFeesCompute = new List<string>();
            if(weightFeeComputed > 0)
            newFeesCompute.Add(weightFeeComputed.ToString());
            if(electricFeeComputed > 0)
            newFeesCompute.Add(electricFeeComputed.ToString());
            if (hybridFeeComputed > 0)
            newFeesCompute.Add(hybridFeeComputed.ToString());
            if (taxRateOld > 0)
            newFeesCompute.Add(taxRateOld.ToString());
            string newFeesComputeString = String.Empty;
            if (newFeesCompute.Count > 0)
          {
                newFeesComputeString = StringUtils.join(newFeesCompute.ToArray(), "+");

            }

          // Zero parts add nothing, so the total always matches the list built above.
          double newFees = weightFeeComputed + electricFeeComputed + hybridFeeComputed + taxRateOld;

          // With exactly one part only the total is shown. With several, the parts are joined, for
          // example "80+12.5=92.5". With none the list is empty and the text becomes "=0".
          response.set(HandCalcKeys.NEW_FEE_COMPUTE, newFeesCompute.Count == 1 ? newFees.ToString() : newFeesComputeString + "=" + newFees.ToString());
          response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
          logger.Debug("newFees = " + newFees + methodName);
          logger.Debug("VehicleFeeResponse = " + response + methodName);
          logger.Debug("EXIT" + methodName);
        }

        /// <summary>
        /// Mirrors getNewFees for the vehicle being credited, writing OLD_ keys, and totals the
        /// credit under CREDIT_FEE_BEFORE_ROUND. When months is zero or less nothing at all is
        /// written, and roundFinalFees then finds those keys empty and uses 0 for them.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string methodName = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + methodName);
            logger.Debug("Query = " + query + methodName);
            logger.Debug("FleetBase = " + fleet + methodName);
            logger.Debug("Jurisdiction = " + jurisdiction + methodName);
            logger.Debug("WeightGroup = " + weightGroup + methodName);
            logger.Debug("VehicleBase = " + vehicle + methodName);

            if (vehicle.getMonths() > 0)
          {

                //code change for UT fee supplement 
                if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
              {
                    // Same Y/N recording as for the new vehicle, under the OLD_ key.
                    response.set(HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "N");
                }
                if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
              {
                    response.set(HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "N");
                }
                // Uses the old travel percentage for every credit proration. roundFinalFees later
                // uses only the new percentage on the rate differences.
                double percentTravelOld = jurisdiction.getPercentTravelOld(); ;
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld + "");
                percentTravelOld = roundPercentageTravel(percentTravelOld);
                logger.Debug("After rounding Mileage Percentage = " + percentTravelOld);

                double weightFee = 0;
                double electricFee = 0;
                double hybridFee = 0;

                double oldWeightFeeCompute = 0;
                double oldElectricFeeCompute = 0;
                double oldHybridFeeCompute = 0;
                double oldTaxRateCompute = 0;

                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + methodName);

                // Key and lookup follow the same rules as the new weight fee, including the
                // 12-month cap for vehicles of 12000 or less.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(false)
                    + this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator())
                    + 0 + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                    + (maximumGrossWeight <= 12000 ? vehicle.getMonths() > 12 ? 12 : vehicle.getMonths() : vehicle.getMonths()) + true);


                weightFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(false),
                                this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator())
                                , 0, this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                            maximumGrossWeight, maximumGrossWeight <= 12000 ? vehicle.getMonths() > 12 ? 12 : vehicle.getMonths() : vehicle.getMonths(), true);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");

                if (weightFee > 0)
              {
                    oldWeightFeeCompute = roundFee(weightFee * (percentTravelOld / 100));
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, weightFee + "*(" + percentTravelOld + "/" + 100 + ")=" + oldWeightFeeCompute);
                }

                // For an electric vehicle the old hybrid rate is forced to "0", so roundFinalFees
                // cannot pick up a hybrid rate left from an earlier run on this response.
                if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
              {
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF +
                        this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0
                        + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + maximumGrossWeight + vehicle.getMonths() + true);

                    electricFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF,
                        this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0,
                        this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumGrossWeight, vehicle.getMonths(), true);
                    // Written inside the electric branch. For other fuel types
                    // OLD_ELECTRIC_FEE_RATE is set to 0 by the checks after the hybrid branches.
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFee + "");

                    if (electricFee > 0)
                {
                        oldElectricFeeCompute = roundFee(electricFee * (percentTravelOld / 100));
                        response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, electricFee + "*(" + percentTravelOld + "/" + 100 + ")=" + oldElectricFeeCompute);
                    }
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, 0 + "");
                }

                if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE && !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
              {
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.PF +
                        this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0
                        + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + maximumGrossWeight + vehicle.getMonths() + true);

                    hybridFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.PF,
                        this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0,
                        this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, hybridFee + "");
                }

                if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE) ||
                                StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) &&
                                vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC
                )
              {
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.HF +
                            this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0
                            + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + maximumGrossWeight + vehicle.getMonths() + true);

                    hybridFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF,
                            this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0,
                            this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            maximumGrossWeight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, hybridFee + "");
                }
                if (vehicle.getFuelType() == FuelTypes.OTHER ||
                StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) &&
                vehicle.getFuelType() == FuelTypes.BUTANE
               )
              {
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.OF +
                            this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0
                            + this.getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + maximumGrossWeight + vehicle.getMonths() + true);

                    hybridFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.OF,
                            this.getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0,
                            this.getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            maximumGrossWeight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, hybridFee + "");
                }

                // Prorated once, after all three hybrid branches, using whichever rate was
                // assigned last, or nothing when hybridFee is still 0.
                if (hybridFee > 0)
                {
                    oldHybridFeeCompute = roundFee(hybridFee * (percentTravelOld / 100));
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_COMPUTE, hybridFee + "*(" + percentTravelOld + "/" + 100 + ")=" + oldHybridFeeCompute);
                }
            //Set Electric and Hybrid Fee to 0
            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new string[] { FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE }))
            {
                    // Both hybrid-electric fuel types get an explicit zero old electric rate,
                    // since the electric branch did not run for them.
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, 0 + "");
                    
            }
            // For any fuel type other than the three electric ones, the electric rate is zeroed
            // and the hybrid rate is rewritten. The rewritten rate is 0 unless the HF or OF branch
            // matched, for example OTHER, or BUTANE with an Elreria base.
            if (!StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new string[] { FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE }))
            {
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, 0 + "");
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, hybridFee + "");
            }
            // Names are the reverse of getNewFees: here taxRateOld is the looked-up rate and
            // oldTaxRateCompute is the prorated amount.
            double taxRateOld = 0;
                double taxRateNew = 0;
                bool vehicleWeightChange = false;
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE }) ||
                    (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                    && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
                   )
              {

                    // Unlike getNewFees, both weights are read from the response's own new and old
                    // vehicles and weight groups. The weightGroup and vehicle arguments are not
                    // used for this test.
                    int weightFeeNew = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int weightFeeOld = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (weightFeeOld != weightFeeNew)
                  {
                        vehicleWeightChange = true;
                    }

                }
                // A plate transfer inside a combined supplement counts as a weight-fee transfer,
                // which removes the tax rate from the credit.
                bool ralrorelWeightFeeTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.COMBINED })
                                            && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new string[] { ServiceTypes.PLATE_TRANSFER });
                // The credit has two more exclusions than the new charge: ADD_WITH_TRANSFER and
                // the plate transfer case. In those cases the new side can carry a tax rate while
                // the credit has none. The case-sensitive Equals calls throw on a null supplement
                // type once the MCO test passes.
                if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) && !vehicleWeightChange
                    &&!query.getSupplementType().Equals(SupplementServiceTypes.ADD_WITH_TRANSFER) && !ralrorelWeightFeeTransfer)
              {

                    // Same split as the new-vehicle tax: light vehicles by years in service over
                    // 12 months, heavier ones by weight and months.
                    if (maximumGrossWeight <= 12000)
                  {
                        int yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                        logger.Debug("yrsInService = " + yearsInService);
                        response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService + "");

                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(true)
                            + this.getVehicleType(maximumGrossWeight, true, null) + 0 + this.getCareerType(vehicle, true)
                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService
                            + 12 + true);

                        taxRateOld = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(true),
                            this.getVehicleType(maximumGrossWeight, true, null), 0, this.getCareerType(vehicle, true),
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService,
                            12, true);

                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRateOld + "");
                    }
                    else
                  {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(true)
                            + this.getVehicleType(maximumGrossWeight, true, null) + 0 + this.getCareerType(vehicle, true)
                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                            + vehicle.getMonths() + true);

                        taxRateOld = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(true),
                            this.getVehicleType(maximumGrossWeight, true, null), 0, this.getCareerType(vehicle, true),
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                            vehicle.getMonths(), true);

                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRateOld + "");
                    }
                    // Example: old rate 60 at an old percentage of 25 gives roundFee(15) into
                    // oldTaxRateCompute.
                    if (taxRateOld > 0)
                  {
                        oldTaxRateCompute = roundFee(taxRateOld * (percentTravelOld / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_COMPUTE, taxRateOld + "*(" + percentTravelOld + "/" + 100 + ")=" + oldTaxRateCompute);
                    }
                }

                // Same summary rules as the new fees. The total written under
                // CREDIT_FEE_BEFORE_ROUND is what roundFinalFees uses as the credit.
                List<string> oldFeesCompute = new List<string>();
                if (oldWeightFeeCompute > 0)
                    oldFeesCompute.Add(oldWeightFeeCompute.ToString());
                if (oldElectricFeeCompute > 0)
                    oldFeesCompute.Add(oldElectricFeeCompute.ToString());
                if (oldHybridFeeCompute > 0)
                    oldFeesCompute.Add(oldHybridFeeCompute.ToString());
                if (oldTaxRateCompute > 0)
                    oldFeesCompute.Add(oldTaxRateCompute.ToString());
                string oldFeesComputeString = String.Empty;
                if (oldFeesCompute.Count > 0)
              {
                    oldFeesComputeString = StringUtils.join(oldFeesCompute.ToArray(), "+");
                }

                double oldFees = oldWeightFeeCompute + oldElectricFeeCompute + oldHybridFeeCompute + oldTaxRateCompute;
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, oldFeesCompute.Count == 1 ? oldFees.ToString() : oldFeesComputeString + "=" + oldFees.ToString());
                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
                logger.Debug("oldFees = " + oldFees + methodName);
            }
        }

        /// <summary>
        /// The double arguments are passed by value, so the changes to newFees, creditFees,
        /// finalFees and excessCreditFees stay local. Results reach the caller only through the
        /// response entries written here. The incoming finalFees is always replaced before it is
        /// used.
        /// </summary>
        public override void roundFinalFees(double newFees, double creditFees, double finalFees, double excessCreditFees
                                                     , Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
        {

            // Only the new percentage is used below, for each difference between unprorated rates.
            // Example: new rate 300, old rate 200 at 50 percent gives (300-200)*(50/100) = 50.
            double percentTravelNew = jurisdiction.getPercentTravelNew();
            percentTravelNew = roundPercentageTravel(percentTravelNew);

            // These are the rate strings recorded by getNewFees and getCreditFees. Each one that
            // is empty stays 0 in the parsing below.
            string newVehicleweightFee = response.get(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE);
            string newElectricFee = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
            string newHybridFee = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);
            string newTaxRate = response.get(HandCalcKeys.NEW_VEHICLE_TAX_RATE);

            string oldVehicleweightFee = response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE);
            string oldElectricFee = response.get(HandCalcKeys.OLD_ELECTRIC_FEE_RATE);
            string oldHybridFee = response.get(HandCalcKeys.OLD_HYBRID_FEE_RATE);
            string oldTaxRate = response.get(HandCalcKeys.OLD_VEHICLE_TAX_RATE);

            string creditCompute = response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND);

            double newWeightFee = 0, newElectricFee1 = 0, newHybridFee1 = 0, newTaxRateFinal = 0;

            double oldWeightFee = 0, oldElectricFee1 = 0, oldHybridFee1 = 0, oldTaxRateFinal = 0;

            double creditFeeBeforeRound = 0;
            double EVHybridFeesNew = 0;
            double EVHybridFeesOld = 0;
            double finalWeightFee = 0, finalEVHybridFeesWeightFee = 0, finalTaxRate = 0;

            if (!StringUtils.isEmpty(newVehicleweightFee))
          {
                newWeightFee = StringUtils.ConvertToDouble(newVehicleweightFee);
            }
            if (!StringUtils.isEmpty(oldVehicleweightFee))
          {
                oldWeightFee = StringUtils.ConvertToDouble(oldVehicleweightFee);
            }


            // The difference can be negative when the old rate is higher. Example:
            // (150-200)*(50/100) = -25, displayed as "(-25)".
            finalWeightFee = roundFee((newWeightFee - oldWeightFee) * (percentTravelNew / 100));
            response.set(HandCalcKeys.FINAL_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + newWeightFee + "-" + oldWeightFee + ")*(" + percentTravelNew + "/" + 100 + ")=" + displayFeeAmount(finalWeightFee));

            if (!StringUtils.isEmpty(newElectricFee))
          {
                newElectricFee1 = StringUtils.ConvertToDouble(newElectricFee);
            }
            if (!StringUtils.isEmpty(oldElectricFee))
          {
                oldElectricFee1 = StringUtils.ConvertToDouble(oldElectricFee);
            }
            if (!StringUtils.isEmpty(newHybridFee))
          {
                newHybridFee1 = StringUtils.ConvertToDouble(newHybridFee);
            }
            if (!StringUtils.isEmpty(oldHybridFee))
          {
                oldHybridFee1 = StringUtils.ConvertToDouble(oldHybridFee);
            }
            // Electric and hybrid are one combined part, and a positive electric rate takes
            // priority over the hybrid rate. Example: new electric 0 and hybrid 40 give 40; old
            // electric 30 gives 30; the difference is 10 before proration.
            if (newElectricFee1 > 0 || newHybridFee1 > 0)
          {
                EVHybridFeesNew = newElectricFee1 > 0 ? newElectricFee1 : newHybridFee1;              
          }
          if (oldElectricFee1 > 0 || oldHybridFee1 > 0)
          {
            EVHybridFeesOld = oldElectricFee1 > 0 ? oldElectricFee1 : oldHybridFee1;              
          }
          finalEVHybridFeesWeightFee = roundFee((EVHybridFeesNew - EVHybridFeesOld) * (percentTravelNew / 100));
          response.set(HandCalcKeys.FINAL_ELECTRIC_HYBRID_FEE_COMPUTE, "(" + EVHybridFeesNew + "-" + EVHybridFeesOld + ")*(" + percentTravelNew + "/" + 100 + ")=" + displayFeeAmount(finalEVHybridFeesWeightFee));

          if (!StringUtils.isEmpty(newTaxRate))
          {
                newTaxRateFinal = StringUtils.ConvertToDouble(newTaxRate);
            }
            if (!StringUtils.isEmpty(oldTaxRate))
          {
                oldTaxRateFinal = StringUtils.ConvertToDouble(oldTaxRate);
            }

            finalTaxRate = roundFee((newTaxRateFinal - oldTaxRateFinal) * (percentTravelNew / 100));
            response.set(HandCalcKeys.FINAL_VEHICLE_TAX_RATE_COMPUTE, "(" + newTaxRateFinal + "-" + oldTaxRateFinal + ")*(" + percentTravelNew + "/" + 100 + ")=" + displayFeeAmount(finalTaxRate));


            // The credit comes from the recorded credit total, not from the creditFees argument,
            // and is capped at newFees. Example: credit 120 against new fees 100 leaves creditFees
            // 100 and excessCreditFees 20. The excess is never written to the response.
            if (!StringUtils.isEmpty(creditCompute))
          {
                creditFeeBeforeRound = StringUtils.ConvertToDouble(creditCompute);
                creditFees = creditFeeBeforeRound;
                if (creditFees > newFees)
              {
                    excessCreditFees = creditFees - newFees;
                    creditFees = newFees;
                }
            }

            // When deleting a vehicle the final amount is the credit itself. CREDIT_FINAL_FEE is
            // written as 0 and CREDIT_FEE_AFTER_ROUND as that credit.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new string[] { SupplementServiceTypes.DELETE_VEHICLE }))
          {
                finalFees = creditFees;
                response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, 0 + "");
                response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, finalFees + "");
            }
            else
          {
                // decimalFees keeps the sum before clamping, so the display still shows a negative
                // total even when the amount due is clamped to 0.
                finalFees = finalWeightFee + finalEVHybridFeesWeightFee + finalTaxRate;
                double decimalFees = finalFees;
                // A negative sum means nothing is due: finalFees becomes 0 and the credit equals
                // newFees. Example: parts 10, -5 and -20 give -15, shown as "...=(-15)", with
                // FINAL_FEE_BEFORE_ROUND 0.
                if (finalFees < 0)
              {
                    finalFees = 0;
                    creditFees = newFees;
                }
                response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, displayFeeAmount(finalWeightFee) + "+" + displayFeeAmount(finalEVHybridFeesWeightFee) + "+" + displayFeeAmount(finalTaxRate) + "=" + displayFeeAmount(decimalFees));
                response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFees + "");
                // Rounded only after clamping, so a negative sum can never round to a negative
                // fee. NEW_FEE_AFTER_ROUND is set to the same value unless a credit supplement
                // replaces it below.
                finalFees = roundFee(finalFees);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalFees + "");
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, finalFees + "");
                // For a credit supplement the credit is newFees minus the final amount. If that is
                // negative, newFees is raised to the final amount and the credit set to 0.
                // Example: newFees 80 and final 100 give -20, so newFees becomes 80-(-20) = 100
                // and the credit 0.
                if (creditSupplement)
              {
                    response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees + "");
                    creditFees = newFees - finalFees;
                    if (creditFees < 0)
                  {
                        newFees = newFees - creditFees;
                        creditFees = creditFees - creditFees;
                        response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees + "");
                    }
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFees + "");
                    // Rewrites the same summary text as above, from the unchanged part values and
                    // decimalFees.
                    response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, displayFeeAmount(finalWeightFee) + "+" + displayFeeAmount(finalEVHybridFeesWeightFee) + "+" + displayFeeAmount(finalTaxRate) + "=" + displayFeeAmount(decimalFees));

                }
            }
        }

        /// <summary>
        /// Negative amounts keep their minus sign and are wrapped in parentheses, so -25 shows as
        /// "(-25)". Zero and positive amounts use plain ToString.
        /// </summary>
        private string displayFeeAmount(double feeAmount)
        {
            string finalFee = feeAmount >= 0 ? feeAmount.ToString() : "(" + feeAmount + ")";
            return finalFee;
        }
    }
}
