/*
 * Works out the Rhode Island fee for a vehicle being added and the credit for a vehicle being
 * replaced or removed, and records each step of both in a VehicleFeeResponse so the figure can be
 * checked by hand. Both methods follow the same path: read and round the travel percentage, look
 * up a base rate by seat count for buses or by maximum gross weight for other vehicles, then for
 * non-buses pick an electric or hybrid surcharge rate from the base jurisdiction and fuel type.
 * The total is (base rate + surcharge) × percent / 100, stored before rounding. Neither method
 * returns a value; every result lands in the response passed in.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.ri
{
    /// <summary>
    /// Replaces only the new-fee and credit-fee steps of RhodeIslandFeeCalculator01012000, so rate
    /// lookup, rounding, key building helpers and any other fee step come from that base class.
    /// </summary>
    public class RhodeIslandFeeCalculator03172026 : RhodeIslandFeeCalculator01012000
    {
        /// <summary>
        /// One logger per class; every debug line it writes ends with the debugKey text so entries
        /// for one vehicle and jurisdiction can be grouped.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RhodeIslandFeeCalculator03172026));


        //this method is for a new vehicle.
        //Override electric fee related handlings.
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // debugInfo is built once from the vehicle and jurisdiction and appended to every log
            // line in this call, including the ENTRY and EXIT markers.
            string debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY"+ debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = "+vehicle + debugInfo);
            // The new-vehicle calculation uses the jurisdiction's new travel percentage;
            // getCreditFees reads the old percentage instead.
            double percentTravel = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding, so the response shows both the value
            // as given and, through the compute strings below, the rounded value actually used.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
            // From here on only the rounded percentage is used, in every compute string and in the
            // final total.
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel); 
            
            double weightRate = 0;
            double electricRate = 0;
            // The maximum gross weight comes from the vehicle's weight group number for this
            // jurisdiction. It is read before the bus test but is only used as the lookup value in
            // the non-bus branch.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // Buses are rated by seat count instead of weight, and this branch performs no
            // electric or hybrid lookup, so electricRate stays 0 for them.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int noOfSeat = vehicle.getSeats();
                logger.Debug("noOfSeat = " + noOfSeat);
                // The key string joins, in the same order, the arguments passed to getFeeRate on
                // the next line, so the response shows exactly which rate row was looked up. Keep
                // the two in step when changing either.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + noOfSeat +vehicle.getMonths()+true);
                // The seat count takes the place that maximumGrossWeight has in the weight lookup;
                // the fee type and vehicle type come from the vehicle through the inherited
                // helpers.
                weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), noOfSeat, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightRate.ToString() ?? "");
                
                // A compute string is written only for a positive rate, so a zero or missing rate
                // leaves the _COMPUTE key unset while the rate key itself is still written as 0.
                if(weightRate>0)
                {
                    double newfee=roundFee(weightRate * (percentTravel / 100.0));
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_COMPUTE, weightRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                }         
            }
            else
            {

                // Non-bus vehicles record the maximum gross weight, because it is the value the
                // rate lookup and every surcharge lookup below key on.
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugInfo);
                // Same key-building rule as the seat branch, with maximumGrossWeight in the seat
                // count's place.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + maximumGrossWeight+vehicle.getMonths()+true);
                // The base weight rate becomes weightRate; any surcharge found below is added to
                // it, not used instead of it.
                weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightRate.ToString() ?? "");
                
                if(weightRate>0)
                {
                    double newfee=roundFee(weightRate * (percentTravel / 100.0));
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, weightRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                }

                // The base jurisdiction decides which fuel types carry a surcharge and which fee
                // type applies. Elreria, Dalvaro and all other bases each have their own mapping.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
                {
                    // equalsIgnoreCaseOr is called here with a single candidate, so it acts like
                    // equalsIgnoreCase on the fuel type.
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                    {
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + 
                                  vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                        electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricRate.ToString() ?? "");
                        
                        if(electricRate>0)
                        {
                            double newfee=roundFee(electricRate * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.NON_GASOLINE_ELECTRIC,
                        FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.GASOLINE_ELECTRIC))
                    {
                        // For an Elreria base the hybrid list is NON_GASOLINE_ELECTRIC,
                        // HYBRID_ELECTRIC_NON_GASOLINE and GASOLINE_ELECTRIC.
                        // HYBRID_ELECTRIC_GASOLINE is in neither Elreria list, so it gets no
                        // surcharge under this base.
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                  vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                        // The hybrid rate is stored in electricRate as well. Only one branch of
                        // the chain can run, so the variable holds at most one surcharge, whether
                        // electric, hybrid or PF.
                        electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                            vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, electricRate.ToString() ?? "");
                        
                        if(electricRate>0)
                        {
                            double newfee=roundFee(electricRate * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                        }
                    }
                }else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO))
                {
                    // For a Dalvaro base, a gasoline hybrid is rated under PF, not HF.
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                    {
                        // The result is still written under the NEW_HYBRID_FEE_RATE keys even
                        // though the fee type is PF, so the response shows a PF rate as the hybrid
                        // rate.
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.PF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + 
                                  vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                        electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.PF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                            vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, electricRate.ToString() ?? "");
                        
                        if(electricRate>0)
                        {
                            double newfee=roundFee(electricRate * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        // In the Dalvaro chain only HYBRID_ELECTRIC_NON_GASOLINE is rated under
                        // HF; NON_GASOLINE_ELECTRIC and GASOLINE_ELECTRIC match none of the three
                        // tests here and get no surcharge.
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                  vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                        electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                            vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, electricRate.ToString() ?? "");
                        
                        if(electricRate>0)
                        {
                            double newfee=roundFee(electricRate * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                    {
                        // The Dalvaro base tests the electric case last; the three fuel-type tests
                        // do not overlap, so the order does not change which branch runs.
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                  vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                        electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            maximumGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricRate.ToString() ?? "");
                        
                        if(electricRate>0)
                        {
                            double newfee=roundFee(electricRate * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                        }
                    }
                }else
                {
                    // This branch covers any base other than Elreria or Dalvaro, including a null
                    // or unmatched base. A fuel type that matches none of the tests gets no
                    // surcharge, and electricRate stays 0.
                    if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                    {
                        // Surcharge lookups always use the FeeTypes EF, HF or PF code with the
                        // fixed VehicleTypes.AA value, not the vehicle's own fee type and vehicle
                        // type, together with the same weight, date and months as the base lookup.
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + 
                                  vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                        electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricRate.ToString() ?? "");
                        
                        if(electricRate>0)
                        {
                            double newfee=roundFee(electricRate * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                        }
                    }else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        // Outside Elreria and Dalvaro both gasoline and non-gasoline hybrids share
                        // the HF rate, unlike the Dalvaro split between PF and HF.
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + 
                                  vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                        electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                            vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, electricRate.ToString() ?? "");
                        
                        if(electricRate>0)
                        {
                            double newfee=roundFee(electricRate * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                        }
                    }
                }
            }
            // The formula text uses the unrounded rates and the rounded percentage, for example
            // (1200+150) * (25/100).
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "("+weightRate+"+"+electricRate+") * ("+percentTravel+"/"+(100)+")");
            // Total fee: base rate plus the surcharge (0 if none), scaled by the rounded travel
            // percentage. With 1200, 150 and 25 this gives 1350 × 0.25 = 337.5.
            double newFees = (weightRate + electricRate) * (percentTravel / 100.0);
            // Only the total before rounding is stored here; no rounded total is written to the
            // response in this method.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees + debugInfo);
            logger.Debug("VehicleFeeResponse = "+response + debugInfo);
            logger.Debug("EXIT"+ debugInfo);
        }


        //Override electric fee related handlings.
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Computes the credit for the vehicle's old registration with the same structure as
            // getNewFees, but with the old travel percentage, OLD_ and CREDIT_ keys, and explicit
            // "0" surcharge values when no surcharge applies. Nothing is recorded unless the
            // vehicle has a positive month count.
            string debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY"+ debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = "+vehicle + debugInfo);
            // oldFees keeps 0 when the month test fails and is only copied into the response
            // inside the block.
            double oldFees = 0;
            // With zero or negative months no percentage, rate or credit key is written at all, so
            // a caller reading CREDIT_FEE_BEFORE_ROUND gets whatever the response already held.
            if (vehicle.getMonths() > 0)
            {
                // The credit uses the jurisdiction's old travel percentage, recorded unrounded
                // before roundPercentageTravel is applied.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,percentTravel.ToString() ?? "");

                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);

                double weightRate = 0;
                double electricRate = 0;
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                // As in getNewFees, buses are rated by seat count and receive no surcharge lookup.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int noOfSeat = vehicle.getSeats();
                    logger.Debug("noOfSeat = " + noOfSeat);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + noOfSeat
                        +vehicle.getMonths()+true);
                    weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), noOfSeat,vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightRate.ToString() ?? "");
                    
                    if(weightRate>0)
                    {
                        double newfee=roundFee(weightRate * (percentTravel / 100.0));
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_COMPUTE, weightRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                    }         
                    // For buses both old surcharge rates are written as the string "0", so the
                    // response always carries those keys on the credit side, unlike the new-fee
                    // side for buses.
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "0");
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "0");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugInfo);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + maximumGrossWeight+vehicle.getMonths()+true);
                    weightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumGrossWeight,vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightRate.ToString() ?? "");
                    
                    if(weightRate>0)
                    {
                        double newfee=roundFee(weightRate * (percentTravel / 100.0));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, weightRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                    }
                    // The surcharge is dropped only when the supplement type is DELETE_VEHICLE or
                    // COMBINED and this response's own service type is DELETE_VEHICLE. For
                    // example, a COMBINED supplement whose response is for a deleted vehicle
                    // credits the weight fee alone.
                    if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), 
                            SupplementServiceTypes.DELETE_VEHICLE, 
                            SupplementServiceTypes.COMBINED)
                        && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), 
                            SupplementServiceTypes.DELETE_VEHICLE))
                    {
                        response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "0");
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "0");
                    }else
                    {                        
                        // Each base jurisdiction's fuel-type mapping repeats the one used in
                        // getNewFees for the same base, so a surcharge charged as EF, HF or PF is
                        // credited under the same fee type.
                        if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
                        {
                            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                            {
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY,
                                    jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                    + maximumGrossWeight+vehicle.getMonths()+true);
                                electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumGrossWeight, vehicle.getMonths(),true);
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricRate.ToString() ?? "");
                                
                                if(electricRate>0)
                                {
                                    double newfee=roundFee(electricRate * (percentTravel / 100.0));
                                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                                }
                            }
                            else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.NON_GASOLINE_ELECTRIC,
                                FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.GASOLINE_ELECTRIC))
                            {
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                                    jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                    vehicle.getFeeComputationDate() + maximumGrossWeight+vehicle.getMonths()+true);
                                electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA,
                                    0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumGrossWeight, vehicle.getMonths(),true);
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, electricRate.ToString() ?? "");
                                
                                if(electricRate>0)
                                {
                                    double newfee=roundFee(electricRate * (percentTravel / 100.0));
                                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                                }
                            }
                            else
                            {
                                // An Elreria vehicle whose fuel type matches neither list, such as
                                // HYBRID_ELECTRIC_GASOLINE, gets both old surcharge rates written
                                // as "0".
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "0");
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "0");
                            }
                        }else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO))
                        {
                            // The credit mirrors the Dalvaro mapping of getNewFees, so the same fee
                            // type is credited as was charged: PF for gasoline hybrids, HF for
                            // non-gasoline hybrids and EF for electric.
                            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                            {
                                // As on the new-fee side, the PF rate is written under the
                                // OLD_HYBRID_FEE_RATE keys.
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                                    jurisdiction.getJurisdiction() + FeeTypes.PF + VehicleTypes.AA
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                    + maximumGrossWeight+vehicle.getMonths()+true);
                                electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.PF, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumGrossWeight, vehicle.getMonths(),true);
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, electricRate.ToString() ?? "");
                                
                                if(electricRate>0)
                                {
                                    double newfee=roundFee(electricRate * (percentTravel / 100.0));
                                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                                }
                            }
                            else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                            {
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                                    jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                    + maximumGrossWeight+vehicle.getMonths()+true);
                                electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumGrossWeight,vehicle.getMonths(), true);
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, electricRate.ToString() ?? "");
                                
                                if(electricRate>0)
                                {
                                    double newfee=roundFee(electricRate * (percentTravel / 100.0));
                                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                                }
                            }
                            else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                            {
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY,
                                    jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA
                                    + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                    + maximumGrossWeight+vehicle.getMonths()+true);
                                electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumGrossWeight,vehicle.getMonths(),true);
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricRate.ToString() ?? "");
                                
                                if(electricRate>0)
                                {
                                    double newfee=roundFee(electricRate * (percentTravel / 100.0));
                                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                                }
                            }
                            else
                            {
                                // Dalvaro fuel types that match none of the three tests, including
                                // NON_GASOLINE_ELECTRIC and GASOLINE_ELECTRIC, get explicit "0"
                                // surcharge rates.
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "0");
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "0");
                            }
                        }else
                        {
                            // For any base other than Elreria or Dalvaro, including a null or
                            // unmatched one, electric vehicles are credited the EF rate.
                            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                            {
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY,
                                    jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA
                                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight+vehicle.getMonths()+true);
                                electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricRate.ToString() ?? "");
                                
                                if(electricRate>0)
                                {
                                    double newfee=roundFee(electricRate * (percentTravel / 100.0));
                                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                                }
                            }
                            else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                            {
                                // Gasoline and non-gasoline hybrids share the HF rate here,
                                // mirroring the matching branch of getNewFees.
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                                    jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA
                                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight+vehicle.getMonths()+true);
                                electricRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                                    vehicle.getMonths(), true);
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, electricRate.ToString() ?? "");
                                
                                if(electricRate>0)
                                {
                                    double newfee=roundFee(electricRate * (percentTravel / 100.0));
                                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, electricRate+"*("+percentTravel+"/"+(100)+")="+newfee);
                                }
                            }
                            else
                            {
                                // Fuel types with no surcharge still get both old rate keys set to
                                // "0" so the hand-calculation record is complete.
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "0");
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "0");
                            }

                        }
                    }
                }
                // Same formula text as NEW_FEE_COMPUTE, built from the old percentage and the
                // credit-side rates.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "("+weightRate+"+"+electricRate+") * ("+percentTravel+"/"+(100)+")");
                // Credit total: base rate plus any surcharge, times the rounded old percentage. A
                // weight rate of 800 with no surcharge at 50 percent gives 800 × 0.5 = 400.
                oldFees = (weightRate + electricRate) * (percentTravel / 100.0);
                // As on the new-fee side, only the unrounded credit is stored; the rounded
                // per-component amounts in the _COMPUTE strings are not summed into it.
                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                logger.Debug("oldFees = " + oldFees + debugInfo);
                logger.Debug("VehicleFeeResponse = " + response + debugInfo);
                logger.Debug("EXIT" + debugInfo);
            }
        }
    }
}
