/*
 * Computes a vehicle's registration fees for this jurisdiction as up to five prorated components:
 * a CF rate, a TF rate stored as the ownership tax, an IF rate stored as the improvement fee, and
 * EF or HF rates stored as the electric or hybrid fee. Each rate is looked up through getFeeRate
 * and multiplied by the rounded percentage of travel. getNewFees prices the vehicle being
 * registered and getCreditFees prices the credit for the vehicle it replaces. Both write every
 * lookup key, raw rate and computation string into the VehicleFeeResponse, which is the only state
 * the methods share. getCreditFees reads the new IF, EF and HF rates that getNewFees stored, and
 * roundFinalFees reads all stored new and old rates back, so on one response getNewFees runs
 * first, then getCreditFees, then roundFinalFees.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.in1
{
	/// <summary>
	/// Overrides the new-fee, credit-fee and final-rounding steps of IndianaFeeCalculator01012018;
	/// the inherited getFeeRate, roundFee, roundPercentageTravel, roundToCents and debugKey do the
	/// lookups and rounding.
	/// </summary>
	public class IndianaFeeCalculator10012023 :IndianaFeeCalculator01012018
    {
	    private static readonly ILog logger = LogFactory.GetLogger(typeof(IndianaFeeCalculator10012023));

	    /// <summary>
	    /// Fills the NEW_* response entries for one vehicle and stores the unrounded total under
	    /// NEW_FEE_BEFORE_ROUND. A component stays 0 when its branch is skipped or its looked-up
	    /// rate is not positive, and only positive rates are prorated and listed in the compute
	    /// string.
	    /// </summary>
	    public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
           VehicleBase vehicle, VehicleFeeResponse response)
	    {
		    // The key is appended to every log line so entries for different vehicles and
		    // jurisdictions can be told apart.
		    string key = debugKey(vehicle, jurisdiction);
		    logger.Debug("ENTRY" + key);
		    logger.Debug("Query = " + query + key);
		    logger.Debug("FleetBase = " + fleet + key);
		    logger.Debug("Jurisdiction = " + jurisdiction + key);
		    logger.Debug("WeightGroup = " + weightGroup + key);
		    logger.Debug("VehicleBase = " + vehicle + key);
		    // These hold the raw looked-up rates; the final* variables hold the same rates after
		    // proration by percentTravel and roundFee.
		    double feeRate = 0.0;
		    double taxFeeRate = 0.0;
		    double improveFeeRate = 0.0;
		    double electricFeeRate = 0.0;
		    double hybridFeeRate = 0.0;
		    double finalFeeRate = 0.0;
		    double finalTaxFeeRate = 0.0;
		    double finalImproveFeeRate = 0.0;
		    double finalElectricFeeRate = 0.0;
		    double finalHybridFeeRate = 0.0;
		    double newFees;
		    // The weight group number is resolved to a registered weight for this jurisdiction;
		    // the 11000 and 26000 thresholds below are all tested against this value.
		    int maximumRegisteredWeight =
			    weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
		    // Like every response value it is stored as a string; getCreditFees records
		    // OLD_VEHICLE_MAX_GROSS_WEIGHT the same way.
		    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
		    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + key);
		    double percentTravel = jurisdiction.getPercentTravelNew();
		    // The raw percentage is recorded before rounding, so the response shows both values;
		    // all proration below uses the rounded one.
		    response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, $"{percentTravel}");
		    percentTravel = roundPercentageTravel(percentTravel);
		    logger.Debug("After rounding Mileage Percentage = " + percentTravel);
		    string supplementType = query.getSupplementType();
		    bool isWeightChangeNew = false;
		    if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
				      SupplementServiceTypes.AMEND_VEHICLE)
			      || (StringUtils.equalsIgnoreCase(query.getSupplementType(),
					      SupplementServiceTypes.COMBINED)
				      && StringUtils.equalsIgnoreCase(response.getServiceType(),
					      SupplementServiceTypes.AMEND_VEHICLE)))
		    {
			    int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),jurisdiction.getJurisdiction());
			    if (oldWeight != maximumRegisteredWeight)
			    {
				    isWeightChangeNew = true;
			    }
		    }
		    // Three exclusive paths choose the CF lookup: BS vehicles of PRIVATE carriers,
		    // vehicles with IsWrecker set, and all others, which are looked up under
		    // VehicleTypes.TT.
		    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) && CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
		    {
			    // A BS private vehicle at or under 11000 gets no CF or TF charge; feeRate stays 0
			    // and no CF or TF entry is written for it.
			    if (maximumRegisteredWeight > 11000)
			    {
				    // The key string concatenates the same arguments passed to getFeeRate, so the
				    // response shows what was looked up; the int literals append as "0" and "12",
				    // and true appends as "True".
				    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF
						    + VehicleTypes.BS + 0 + "P" + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + true);
				    // This path uses a fixed 12-month term whatever vehicle.getMonths() returns,
				    // and it looks up no TF rate.
				    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.BS, 0, "P",
						    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
				    response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                    if (feeRate > 0)
				    {
					    // Proration example: a rate of 200 at a rounded percentTravel of 50 gives
					    // roundFee(200 * 0.5), that is roundFee(100). The guard keeps zero and
					    // negative rates out of the total.
					    finalFeeRate = roundFee(feeRate * (percentTravel / 100));
					    response.set(HandCalcKeys.NEW_FEE_RATE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 +
							    ")=" + finalFeeRate);
				    }

				    logger.Debug("feeRate = " + feeRate + key);
			    }
		    }
		    else
		    {
			    if (vehicle.IsWrecker)
			    {
				    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF
						    + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
						     + maximumRegisteredWeight + vehicle.getMonths() + true);
				    // Vehicles with IsWrecker set use their own month count for both the CF and
				    // the TF lookup, unlike the other two paths.
				    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL,
						    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				    response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                    if (feeRate > 0)
				    {
					    finalFeeRate = roundFee(feeRate * (percentTravel / 100));
					    response.set(HandCalcKeys.NEW_FEE_RATE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 +
							    ")=" + finalFeeRate);
				    }

				    logger.Debug("feeRate = " + feeRate + key);

				    // At or under 11000 no TF lookup is made, and NEW_OWNERSHIP_TAX_FEE is left
				    // unset on this path.
				    if (maximumRegisteredWeight <= 11000)
				    {
					    taxFeeRate = 0;
				    }
				    else
				    {
					    // The TF key records vehicle.getMonths() because that is the term passed
					    // to the lookup below.
					    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY,jurisdiction.getJurisdiction()
							    + FeeTypes.TF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
							    maximumRegisteredWeight + vehicle.getMonths() + true);
					    taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0,
							    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
							    vehicle.getMonths(), true);
					    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, "" + taxFeeRate);
                        if (taxFeeRate > 0)
					    {
						    finalTaxFeeRate = roundFee(taxFeeRate * (percentTravel / 100));
						    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_COMPUTE, taxFeeRate + "*("
								    + percentTravel + "/" + 100 + ")=" + finalTaxFeeRate);
					    }

					    logger.Debug("taxFeeRate = " + taxFeeRate);
				    }
			    }
			    else
			    {
				    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF
						    + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
						    + maximumRegisteredWeight + (maximumRegisteredWeight <= 11000 ? 12 : vehicle.getMonths()) + true);
				    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.TT, 0, CarrierTypes.ALL,
						    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
						    maximumRegisteredWeight <= 11000 ? 12 : vehicle.getMonths(), true);
				    response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                    if (feeRate > 0)
				    {
					    finalFeeRate = roundFee(feeRate * (percentTravel / 100));
					    response.set(HandCalcKeys.NEW_FEE_RATE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 +
							    ")=" + finalFeeRate);
				    }

				    logger.Debug("feeRate = " + feeRate + key);

				    // BS reaches this path only for carriers other than PRIVATE; such vehicles get
				    // a CF charge but no TF charge.
				    if (maximumRegisteredWeight <= 11000 || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				    {
					    taxFeeRate = 0;
				    }
				    else
				    {
					    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction()
							    + FeeTypes.TF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
							    maximumRegisteredWeight + vehicle.getMonths() + true);
					    taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.TT, 0,
							    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
							    vehicle.getMonths(), true);
					    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, "" + taxFeeRate);
					    if (taxFeeRate > 0)
					    {
						    finalTaxFeeRate = roundFee(taxFeeRate * (percentTravel / 100));
						    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_COMPUTE, taxFeeRate + "*("
								    + percentTravel + "/" + 100 + ")=" + finalTaxFeeRate);
					    }

					    logger.Debug("taxFeeRate = " + taxFeeRate);
				    }
			    }
		    }
		    // weight comes from the same lookup as maximumRegisteredWeight. The IF charge applies
		    // only at or under 26000 and always uses a 12-month term under VehicleTypes.TT,
		    // whatever the vehicle type.
		    int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());
		    if (!(weight > 26000))
		    {
			    response.set(HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE_KEY,jurisdiction.getJurisdiction()
					    + FeeTypes.IF + VehicleTypes.TT + 0 + CarrierTypes.ALL+ CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
					    maximumRegisteredWeight + 12 + true);
			    improveFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.TT, 0, CarrierTypes.ALL,
					    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, true);
			    response.set(HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE, "" + improveFeeRate);
                if (improveFeeRate > 0)
			    {
				    finalImproveFeeRate = roundFee(improveFeeRate * (percentTravel / 100));
				    response.set(HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE_COMPUTE, improveFeeRate + "*("
						    + percentTravel + "/" + 100 + ")=" + finalImproveFeeRate);
			    }

			    logger.Debug("improveFeeRate = " + improveFeeRate + key);
		    }
            // Fuel types are matched here with ==, an exact case-sensitive comparison, while
            // getCreditFees later also uses the ignore-case helper. A vehicle that matches neither
            // test gets neither fee.
            if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
		    {
			    response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
					    + FeeTypes.EF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
					    maximumRegisteredWeight + 12 + true);
			    electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.TT, 0,
					    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12,
					    true);
			    response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, "" + electricFeeRate);
			    if (electricFeeRate > 0)
			    {
				    finalElectricFeeRate = roundFee(electricFeeRate * (percentTravel / 100));
				    response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE, electricFeeRate + "*("
						    + percentTravel + "/" + 100 + ")=" + finalElectricFeeRate);
			    }

			    logger.Debug("electricFeeRate = " + electricFeeRate + key);
		    }
            // The hybrid fee is looked up for HYBRID_ELECTRIC_GASOLINE or the literal "I". Like
            // the electric fee, it uses VehicleTypes.TT and 12 months.
            if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE || vehicle.getFuelType() == "I")
		    {
			    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
					    + FeeTypes.HF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
					    maximumRegisteredWeight + 12 + true);
			    hybridFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.TT, 0,
					    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12,
					    true);
			    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + hybridFeeRate);
			    if (hybridFeeRate > 0)
			    {
				    finalHybridFeeRate = roundFee(hybridFeeRate * (percentTravel / 100));
				    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, hybridFeeRate + "*("
						    + percentTravel + "/" + 100 + ")=" + finalHybridFeeRate);
			    }

			    logger.Debug("hybridFeeRate = " + hybridFeeRate + key);
		    }
		    // Only components whose raw rate is positive become addends, in CF, TF, IF, EF, HF
		    // order; e.g. prorated parts of 100 and 25 give "100+25=125".
		    string compute = "";
		    List<string> computes = new List<string>();
		    if (feeRate > 0)
		    {
			    computes.Add(Convert.ToString(finalFeeRate));
		    }
		    if (taxFeeRate > 0)
		    {
			    computes.Add(Convert.ToString(finalTaxFeeRate));
		    }
		    if (improveFeeRate > 0)
		    {
			    computes.Add(Convert.ToString(finalImproveFeeRate));
		    }
		    if (electricFeeRate > 0)
		    {
			    computes.Add(Convert.ToString(finalElectricFeeRate));
		    } 
		    if (hybridFeeRate > 0)
		    {
			    computes.Add(Convert.ToString(finalHybridFeeRate));
		    }
		    string[] computeAddendArray = computes.ToArray();
		    compute = StringUtils.join(computeAddendArray, "+");
		    // Skipped components keep their initial 0, so this sum equals the sum of the listed
		    // addends.
		    newFees = finalFeeRate + finalTaxFeeRate + finalImproveFeeRate + finalElectricFeeRate + finalHybridFeeRate;
		    // With a single addend only the total is shown, avoiding a string such as "100=100".
		    response.set(HandCalcKeys.NEW_FEE_COMPUTE, computes.Count == 1? Convert.ToString(newFees) : compute + "=" + $"{newFees}");
		    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
		    logger.Debug("newFees = " + newFees + key);
		    logger.Debug("VehicleFeeResponse = " + response + key);
		    logger.Debug("EXIT" + key);
	    }

	    /// <summary>
	    /// Fills the CREDIT_* and OLD_* entries for the vehicle being credited, prorating by
	    /// getPercentTravelOld, and stores the unrounded credit under CREDIT_FEE_BEFORE_ROUND. When
	    /// vehicle.getMonths() is zero or negative nothing is priced and none of these entries are
	    /// set, so roundFinalFees keeps the creditFees it was passed.
	    /// </summary>
	    public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
           VehicleBase vehicle, VehicleFeeResponse response)
	    {
		    string key = debugKey(vehicle, jurisdiction);
		    logger.Debug("ENTRY" + key);
		    logger.Debug("Query = " + query + key);
		    logger.Debug("FleetBase = " + fleet + key);
		    logger.Debug("Jurisdiction = " + jurisdiction + key);
		    logger.Debug("WeightGroup = " + weightGroup + key);
		    logger.Debug("VehicleBase = " + vehicle + key);
		    double oldFees = 0.0;
		    if (vehicle.getMonths() > 0)
		    {
			    double feeRate = 0.0;
			    double taxFeeRate = 0.0;
			    double improveFeeRate = 0.0;
			    double electricFeeRate = 0.0;
			    double hybridFeeRate = 0.0;
			    double finalFeeRate = 0.0;
			    double finalTaxFeeRate = 0.0;
			    double finalImproveFeeRate = 0.0;
			    double finalElectricFeeRate = 0.0;
			    double finalHybridFeeRate = 0.0;
			    int maximumRegisteredWeight =
				    weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
			    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + key);
			    // The credit is prorated by the old travel percentage, while roundFinalFees later
			    // prorates its differences by the new one.
			    double percentTravel = jurisdiction.getPercentTravelOld();
			    response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
			    percentTravel = roundPercentageTravel(percentTravel);
			    logger.Debug("After rounding Mileage Percentage = " + percentTravel);
			    string supplementType = query.getSupplementType();
			    bool isWeightChangeNew = false;
			    if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
					      SupplementServiceTypes.AMEND_VEHICLE)
				      || (StringUtils.equalsIgnoreCase(query.getSupplementType(),
						      SupplementServiceTypes.COMBINED)
					      && StringUtils.equalsIgnoreCase(response.getServiceType(),
						      SupplementServiceTypes.AMEND_VEHICLE)))
			    {
				    int oldWeight =
					    response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(),
						    jurisdiction.getJurisdiction());
				    int newWeight =
					    response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),
						    jurisdiction.getJurisdiction());
				    if (newWeight != oldWeight)
				    {
					    isWeightChangeNew = true;
				    }
			    }
			    // This uses the same three-path choice as getNewFees. Here, though, the BS private
			    // path records CREDIT_FEE_RATE and OLD_OWNERSHIP_TAX_FEE even at 11000 or less,
			    // with the value 0.
			    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) && CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
			    {
				    if (maximumRegisteredWeight > 11000)
				    {
					    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF
							    + VehicleTypes.BS + 0 + "P" + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
							    maximumRegisteredWeight + 12 + true);
					    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.BS, 0, "P",
							    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12,
							    true);
				    }

				    response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + feeRate);
				    if (feeRate > 0)
				    {
					    finalFeeRate = roundFee(feeRate * (percentTravel / 100));
					    response.set(HandCalcKeys.CREDIT_FEE_RATE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 +
							    ")=" + finalFeeRate);
				    }

				    logger.Debug("feeRate = " + feeRate + key);
				    // No TF lookup is made on this path, so taxFeeRate is still 0 and
				    // OLD_OWNERSHIP_TAX_FEE is recorded as 0.
				    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, "" + taxFeeRate);
				    if (taxFeeRate > 0)
				    {
					    finalTaxFeeRate = roundFee(taxFeeRate * (percentTravel / 100));
					    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_COMPUTE, taxFeeRate + "*("
							    + percentTravel + "/" + 100 + ")=" + finalTaxFeeRate);
				    }

				    logger.Debug("taxFeeRate = " + taxFeeRate);
			    }
			    else
			    {
				    if (vehicle.IsWrecker)
				    {
					    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF
							    + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
							    + maximumRegisteredWeight + vehicle.getMonths() + true);
					    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0,
							    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
							    vehicle.getMonths(), true);
					    response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + feeRate);
					    if (feeRate > 0)
					    {
						    finalFeeRate = roundFee(feeRate * (percentTravel / 100));
						    response.set(HandCalcKeys.CREDIT_FEE_RATE_COMPUTE, feeRate + "*(" + percentTravel + "/"
								    + 100 + ")=" + finalFeeRate);
					    }

					    logger.Debug("feeRate = " + feeRate + key);

					    // Unlike getNewFees, the zero TF rate is written explicitly, so
					    // OLD_OWNERSHIP_TAX_FEE is present on every branch of this path.
					    if (maximumRegisteredWeight <= 11000)
					    {
						    taxFeeRate = 0;
						    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, "" + taxFeeRate);
					    }
					    else
					    {
						    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY,jurisdiction.getJurisdiction()
								    + FeeTypes.TF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
								    + maximumRegisteredWeight + vehicle.getMonths() + true);
						    taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0,
								    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
								    maximumRegisteredWeight, vehicle.getMonths(), true);
						    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, "" + taxFeeRate);
						    if (taxFeeRate > 0)
						    {
							    finalTaxFeeRate = roundFee(taxFeeRate * (percentTravel / 100));
							    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_COMPUTE, taxFeeRate + "*("
									    + percentTravel + "/" + 100 + ")=" + finalTaxFeeRate);
						    }

						    logger.Debug("taxFeeRate = " + taxFeeRate);
					    }
				    }
				    else
				    {
					    // The same term rule as getNewFees applies: at or under 11000 the lookup
					    // uses 12 months, otherwise vehicle.getMonths().
					    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction()
							    + FeeTypes.CF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
							    maximumRegisteredWeight + (maximumRegisteredWeight <= 11000 ? 12 : vehicle.getMonths())
							    + true);
					    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.TT, 0,
							    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
							    maximumRegisteredWeight <= 11000 ? 12 : vehicle.getMonths(), true);
					    response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + feeRate);
					    if (feeRate > 0)
					    {
						    finalFeeRate = roundFee(feeRate * (percentTravel / 100));
						    response.set(HandCalcKeys.CREDIT_FEE_RATE_COMPUTE, feeRate + "*(" + percentTravel + "/"
								    + 100 + ")=" + finalFeeRate);
					    }

					    logger.Debug("feeRate = " + feeRate + key);

					    if (maximumRegisteredWeight <= 11000 || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					    {
						    taxFeeRate = 0;
						    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, "" + taxFeeRate);
					    }
					    else
					    {
						    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction()
								    + FeeTypes.TF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
								    + maximumRegisteredWeight + vehicle.getMonths() + true);
						    taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.TT, 0,
								    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
								    vehicle.getMonths(), true);
						    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, "" + taxFeeRate);
						    if (taxFeeRate > 0)
						    {
							    finalTaxFeeRate = roundFee(taxFeeRate * (percentTravel / 100));
							    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_COMPUTE, taxFeeRate + "*("
									    + percentTravel + "/" + 100 + ")=" + finalTaxFeeRate);
						    }

						    logger.Debug("taxFeeRate = " + taxFeeRate);
					    }
				    }
			    }

			    // The IF credit depends on the new IF rate read back from the response. It is
			    // given only when getNewFees stored a positive IF rate in the same response.
			    double newImproveRate = 0;
			    string newImproveRateStr = response.get(HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE);
			    if (!StringUtils.isEmpty(newImproveRateStr))
			    {
				    newImproveRate = Convert.ToDouble(newImproveRateStr);
			    }
			    // This flag is true for a COMBINED supplement whose business service is
			    // PLATE_TRANSFER. It widens the set of supplement types that receive IF and
			    // electric or hybrid credit below.
			    bool UC_16286_income = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
					      SupplementServiceTypes.COMBINED)
				      && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(),
					      ServiceTypes.PLATE_TRANSFER);
                if (newImproveRate > 0)
			    {
				    // IF credit is computed only for amend, weight change and add-with-transfer
				    // supplements, for the flag above, or for a combined supplement whose service
				    // type is amend. Every other case records a 0 IF credit. The single |
				    // evaluates both operands but gives the same result as ||.
				    if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
						      SupplementServiceTypes.AMEND_VEHICLE,
						      SupplementServiceTypes.WEIGHT_CHANGE,
						      SupplementServiceTypes.ADD_WITH_TRANSFER) | UC_16286_income
					    || (StringUtils.equalsIgnoreCase(query.getSupplementType(),
							      SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(
						      response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				    {
					    int oldWeight = 0;
					    // For amend supplements the old weight comes from the old vehicle and old
					    // weight group held in the response. For the other qualifying types, this
					    // vehicle's own registered weight is used.
					    if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
							      SupplementServiceTypes.AMEND_VEHICLE)
						    || (StringUtils.equalsIgnoreCase(query.getSupplementType(),
								    SupplementServiceTypes.COMBINED)
							    && StringUtils.equalsIgnoreCase(response.getServiceType(),
								    SupplementServiceTypes.AMEND_VEHICLE)))
				    {
					    oldWeight =
						    response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),
							    jurisdiction.getJurisdiction());
				    }
				    else
				    {
					    oldWeight = maximumRegisteredWeight;
				    }

				    // This mirrors the 26000 limit in getNewFees: an old weight above it records a
				    // 0 IF credit, because improveFeeRate is still 0 at this point.
				    if (oldWeight > 26000)
					    {
						    response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE, "" + improveFeeRate);
						    logger.Debug("taxFeeRate = " + improveFeeRate);
					    }
					    else
					    {
						    response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE_KEY,jurisdiction.getJurisdiction()
								    + FeeTypes.IF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
								    oldWeight + 12 + true);
						    // The rate is looked up at oldWeight, the same weight the key
						    // string records.
						    improveFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.IF, VehicleTypes.TT,
								    0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), oldWeight,
								    12, true);
						    response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE, "" + improveFeeRate);
						    if (improveFeeRate > 0)
						    {
							    // e.g. an IF rate of 40 at percentTravel 75 gives roundFee(40 *
							    // 0.75), that is roundFee(30).
							    finalImproveFeeRate = roundFee(improveFeeRate * (percentTravel / 100));
							    response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE_COMPUTE, improveFeeRate + "*("
									    + percentTravel + "/" + 100 + ")=" + finalImproveFeeRate);
						    }

						    logger.Debug("improveFeeRate = " + improveFeeRate + key);
					    }
				    }
				    else
				    {
					    response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE, "" + improveFeeRate);
					    logger.Debug("taxFeeRate = " + improveFeeRate);
				    }
			    }
			    else
			    {
				    response.set(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE, "" + improveFeeRate);
				    logger.Debug("taxFeeRate = " + improveFeeRate);
			    }

			    // Electric and hybrid credit uses the same supplement test as the IF credit; for
			    // any other supplement type the OLD_ELECTRIC and OLD_HYBRID entries are left
			    // unset.
			    if (StringUtils.equalsIgnoreCaseOr(supplementType,
					    SupplementServiceTypes.ADD_WITH_TRANSFER,
					    SupplementServiceTypes.AMEND_VEHICLE,
					    SupplementServiceTypes.WEIGHT_CHANGE) | UC_16286_income
				    || (StringUtils.equalsIgnoreCase(query.getSupplementType(),
						    SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(
					    response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			    {
				    // If both new rates are present, the hybrid rate overwrites the electric one,
				    // so a single cap value serves both fuel types.
				    double newElectricHybridRate = 0;
				    string newElectricFeeRate = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
				    if (!StringUtils.isEmpty(newElectricFeeRate))
				    {
					    newElectricHybridRate = Convert.ToDouble(newElectricFeeRate);
				    }
				    string newHybridRate = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);
				    if (!StringUtils.isEmpty(newHybridRate))
				    {
					    newElectricHybridRate = Convert.ToDouble(newHybridRate);
				    }

                    // Without a positive new electric or hybrid rate no credit is looked up, and
                    // the OLD_ electric and hybrid entries stay unset.
                    if (newElectricHybridRate > 0)
				    {
					    if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
					    {
						    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
								    + FeeTypes.EF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
								    maximumRegisteredWeight + 12 + true);
						    electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.TT, 0,
								    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
								    12, true);
						    // The old rate is capped at the new rate, so this credit never exceeds
						    // the new charge; e.g. an old rate of 150 against a new rate of 100
						    // gives a credit rate of 100 before proration.
						    if (electricFeeRate > newElectricHybridRate)
						    {
							    electricFeeRate = newElectricHybridRate;
						    }

						    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + electricFeeRate);
						    if (electricFeeRate > 0)
						    {
							    finalElectricFeeRate = roundFee(electricFeeRate * (percentTravel / 100));
							    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, electricFeeRate + "*("
									    + percentTravel + "/" + 100 + ")=" + finalElectricFeeRate);
						    }

						    // Both OLD_ entries are written so that roundFinalFees finds a value
						    // for each; the hybrid one is 0 on this branch.
						    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + hybridFeeRate);
						    logger.Debug("electricFeeRate = " + electricFeeRate + key);
					    }

					    if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE || vehicle.getFuelType() == "I")
					    {
						    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
								    + FeeTypes.HF + VehicleTypes.TT + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
								    maximumRegisteredWeight + 12 + true);
						    hybridFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.TT, 0,
								    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
								    12, true);
						    if (hybridFeeRate > newElectricHybridRate)
						    {
							    hybridFeeRate = newElectricHybridRate;
						    }

						    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + hybridFeeRate);
						    if (hybridFeeRate > 0)
						    {
							    finalHybridFeeRate = roundFee(hybridFeeRate * (percentTravel / 100));
							    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, hybridFeeRate + "*("
									    + percentTravel + "/" + 100 + ")=" + finalHybridFeeRate);
						    }

						    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + electricFeeRate);
						    logger.Debug("hybridFeeRate = " + hybridFeeRate + key);
					    }

					    // For any other fuel type both OLD_ entries are recorded as 0. This test
					    // ignores case, unlike the two == tests above it.
					    if (!StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE,
							      FuelTypes.ELECTRIC, "I"))
					    {
						    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + hybridFeeRate);
						    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + electricFeeRate);
						    logger.Debug("hybridFeeRate = " + hybridFeeRate + key);
					    }
				    }
			    }

			    // The assembly is the same as in getNewFees: only positive raw rates become
			    // addends, and a single addend shows just the total.
			    string compute = "";
			    List<string> computes = new List<string>();
			    if (feeRate > 0)
			    {
				    computes.Add(Convert.ToString(finalFeeRate));
			    }
			    if (taxFeeRate > 0)
			    {
				    computes.Add(Convert.ToString(finalTaxFeeRate));
			    }
			    if (improveFeeRate > 0)
			    {
				    computes.Add(Convert.ToString(finalImproveFeeRate));
			    }
			    if (electricFeeRate > 0)
			    {
				    computes.Add(Convert.ToString(finalElectricFeeRate));
			    }
			    if (hybridFeeRate > 0)
			    {
				    computes.Add(Convert.ToString(finalHybridFeeRate));
			    }
			    string[] computeAddendArray = computes.ToArray();
			    compute = StringUtils.join(computeAddendArray, "+");
			    // The credit total is stored without any cap against the new fees; roundFinalFees
			    // applies that cap.
			    oldFees = finalFeeRate + finalTaxFeeRate + finalImproveFeeRate + finalElectricFeeRate +
			              finalHybridFeeRate;
			    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
				    computes.Count == 1? Convert.ToString(oldFees) : compute + "=" + $"{oldFees}");
			    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			    logger.Debug("oldFees = " + oldFees + key);
		    }

		    logger.Debug("VehicleFeeResponse = " + response + key);
		    logger.Debug("EXIT" + key);
	    }

	    /// <summary>
	    /// Turns the stored new and old rates into net charges per component. Each is roundFee((new
	    /// rate - old rate) * rounded new percentTravel), and the final, credit and excess entries
	    /// are then set through setExistingValue. creditFees is replaced by CREDIT_FEE_BEFORE_ROUND
	    /// when that entry exists. The reassigned parameters are value copies, so results reach the
	    /// caller only through the response.
	    /// </summary>
	    public override void roundFinalFees(double newFees, double creditFees, double finalFees, double excessCreditFees,
           Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
	    {
		    double creditFeesD = 0.0;
		    double newFeesD = 0.0;
		    double newTaxFees = 0.0;
		    double newImproveFee = 0.0;
		    double newElectricFee = 0.0;
		    double newHybridFee = 0.0;

		    string newFeesStr = response.get(HandCalcKeys.NEW_FEE_RATE);
		    string newTaxFeesStr = response.get(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE);
		    string newImproveFeesStr = response.get(HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE);
		    string newElectricFeesStr = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
		    string newHybridFeesStr = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);
		    string oldFeesStr = response.get(HandCalcKeys.CREDIT_FEE_RATE);
		    string oldTaxFeesStr = response.get(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE);
		    string oldImproveFeesStr = response.get(HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE);
		    string oldElectricFeesStr = response.get(HandCalcKeys.OLD_ELECTRIC_FEE_RATE);
		    string oldHybridFeesStr = response.get(HandCalcKeys.OLD_HYBRID_FEE_RATE);
		    string oldFeesBefRound = response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND);
		    double newFinalFees = 0;
		    double finalTaxFees = 0;
		    double finalImproveFees = 0;
		    double finalElectric = 0.0;
		    double finalHybrid = 0.0;
		    double finalElectricHybrid = 0.0;
		    double finalFeeRate = 0.0;
		    double finalTaxFeeRate = 0.0;
		    double finalImproveFeeRate = 0.0;
		    double finalElectricFeeRate = 0.0;
		    // The new percentage is applied to both sides of each difference, so the old travel
		    // percentage used in getCreditFees plays no part in these component figures.
		    double percentTravel = jurisdiction.getPercentTravelNew();
		    percentTravel = roundPercentageTravel(percentTravel);
		    // The credit is capped at newFees and the overflow is kept as excessCreditFees; e.g. a
		    // stored credit of 120 against newFees of 100 gives creditFees 100 and an excess of
		    // 20.
		    if (!StringUtils.isEmpty(oldFeesBefRound))
		    {
			    creditFeesD = Convert.ToDouble(oldFeesBefRound);
			    creditFees = creditFeesD;
			    if (creditFees > newFees)
			    {
				    excessCreditFees = creditFees - newFees;
				    creditFees = newFees;
			    }
		    }

		    // Keeps the capped credit for the excess calculation at the end of the
		    // credit-supplement path.
		    double creditFeesBefRound = creditFees;

		    // As in getCreditFees, a present hybrid rate overrides the electric rate. The result
		    // is the cap applied below to the old electric and hybrid rates.
		    if (!StringUtils.isEmpty(newElectricFeesStr))
		    {
			    finalElectricHybrid = Convert.ToDouble(newElectricFeesStr);
		    }

		    if (!StringUtils.isEmpty(newHybridFeesStr))
		    {
			    finalElectricHybrid = Convert.ToDouble(newHybridFeesStr);
		    }

		    // newFinalFees receives the old CF rate from CREDIT_FEE_RATE and is subtracted from
		    // the new CF rate below.
		    if (!StringUtils.isEmpty(oldFeesStr))
		    {
			    newFinalFees = Convert.ToDouble(oldFeesStr);
		    }

		    if (!StringUtils.isEmpty(newFeesStr))
		    {
			    newFeesD = Convert.ToDouble(newFeesStr);
		    }

		    // Example: a new CF rate of 200, an old rate of 80 and percentTravel 50 give
		    // roundFee((200 - 80) * 0.5), that is roundFee(60). A missing entry on either side
		    // counts as 0, and a negative difference stays negative.
		    finalFeeRate = roundFee((newFeesD - newFinalFees) * (percentTravel / 100));
		    response.set(HandCalcKeys.FINAL_NEW_FEE_RATE_COMPUTE, "(" + newFeesD + "-" +
		                                                          newFinalFees + ")*(" + percentTravel + "/" + 100 + ")=" +
		                                                          displayFeeAmount(finalFeeRate));

		    if (!StringUtils.isEmpty(oldTaxFeesStr))
		    {
			    finalTaxFees = Convert.ToDouble(oldTaxFeesStr);
		    }

		    if (!StringUtils.isEmpty(newTaxFeesStr))
		    {
			    newTaxFees = Convert.ToDouble(newTaxFeesStr);
		    }

		    // The TF component follows the same difference rule. A new rate below the old one
		    // gives a negative component, which displayFeeAmount shows in parentheses.
		    finalTaxFeeRate = roundFee((newTaxFees - finalTaxFees) * (percentTravel / 100));
		    response.set(HandCalcKeys.FINAL_OWNERSHIP_TAX_FEE_COMPUTE, "(" + newTaxFees + "-" +
		                                                               finalTaxFees + ")*(" + percentTravel + "/" + 100 + ")=" +
		                                                               displayFeeAmount(finalTaxFeeRate));

		    if (!StringUtils.isEmpty(oldImproveFeesStr))
		    {
			    finalImproveFees = Convert.ToDouble(oldImproveFeesStr);
		    }

		    if (!StringUtils.isEmpty(newImproveFeesStr))
		    {
			    newImproveFee = Convert.ToDouble(newImproveFeesStr);
		    }

		    finalImproveFeeRate = roundFee((newImproveFee - finalImproveFees) * (percentTravel / 100));
		    response.set(HandCalcKeys.FINAL_IMPROVEMENT_FEE_RATE_COMPUTE, "(" + newImproveFee + "-" +
		                                                                  finalImproveFees + ")*(" + percentTravel + "/" + 100 +
		                                                                  ")=" + displayFeeAmount(finalImproveFeeRate));

		    if (!StringUtils.isEmpty(oldElectricFeesStr))
		    {
			    finalElectric = Convert.ToDouble(oldElectricFeesStr);
		    }

		    // Old electric and hybrid rates are capped at the new electric or hybrid rate, as in
		    // getCreditFees.
		    if (finalElectric > finalElectricHybrid)
		    {
			    finalElectric = finalElectricHybrid;
		    }

		    if (!StringUtils.isEmpty(oldHybridFeesStr))
		    {
			    finalHybrid = Convert.ToDouble(oldHybridFeesStr);
		    }

		    if (finalHybrid > finalElectricHybrid)
		    {
			    finalHybrid = finalElectricHybrid;
		    }

		    // temp is the single old rate subtracted from the new electric or hybrid rate; the
		    // hybrid value wins when both are positive.
		    double temp = 0;
		    if (finalHybrid > 0 || finalElectric > 0)
		    {
			    temp = finalHybrid > 0 ? finalHybrid : finalElectric;
		    }

		    // The electric difference is computed only when a new electric rate exists. A present
		    // new hybrid rate then overwrites it, because both share finalElectricFeeRate and the
		    // same compute key.
		    if (!StringUtils.isEmpty(newElectricFeesStr))
		    {
			    newElectricFee = Convert.ToDouble(newElectricFeesStr);
			    finalElectricFeeRate = roundFee((newElectricFee - temp) * (percentTravel / 100));
			    response.set(HandCalcKeys.FINAL_ELECTRIC_HYBRID_FEE_RATE_COMPUTE, "(" + newElectricFee +
			                                                                      "-" + temp + ")*(" + percentTravel + "/" + 100 + ")=" +
			                                                                      displayFeeAmount(finalElectricFeeRate));
		    }

		    if (!StringUtils.isEmpty(newHybridFeesStr))
		    {
			    newHybridFee = Convert.ToDouble(newHybridFeesStr);
			    finalElectricFeeRate = roundFee((newHybridFee - temp) * (percentTravel / 100));
			    response.set(HandCalcKeys.FINAL_ELECTRIC_HYBRID_FEE_RATE_COMPUTE, "(" + newHybridFee +
			                                                                      "-" + temp + ")*(" + percentTravel + "/" + 100 + ")=" +
			                                                                      displayFeeAmount(finalElectricFeeRate));
		    }

		    // For a deleted vehicle the final figure is the capped credit alone, and
		    // CREDIT_FINAL_FEE is reset to 0.
		    if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
		    {
			    finalFees = creditFees;
			    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, "" + 0);
			    // Outside the base jurisdiction, and only with
			    // Settings.AllowForeignJurStoredCredit on, a positive credit is moved to
			    // CREDIT_EXCESS_FEE and the after-round credit becomes 0.
			    if (!request.getJurisdiction().getJurisdiction().Equals(request.getQuery().getBaseJurisdiction()) && Settings.AllowForeignJurStoredCredit)
			    {
				    if (finalFees > 0)
				    {
					    response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, "" + finalFees);
					    finalFees = 0;
				    }
			    }
			    response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, "" + finalFees);
		    }
		    else
		    {
			    // Hybrid differences are carried in finalElectricFeeRate, so these four terms
			    // cover all five components.
			    finalFees = finalFeeRate + finalTaxFeeRate + finalImproveFeeRate + finalElectricFeeRate;
			    double finalFeesNotZeroed = finalFees;
			    // A negative net is floored at 0 and the credit becomes the whole of newFees; the
			    // compute string still shows the unfloored sum.
			    if (finalFees < 0)
			    {
				    finalFees = 0;
				    creditFees = newFees;
			    }
			    response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, displayFeeAmount(finalFeeRate) + "+" + displayFeeAmount(finalTaxFeeRate) + "+"
					    + displayFeeAmount(finalImproveFeeRate) + "+" + displayFeeAmount(finalElectricFeeRate) + "=" + displayFeeAmount(finalFeesNotZeroed));
			    response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, "" + finalFees);
			    finalFees = roundFee(finalFees);
			    response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, "" + finalFees);
			    response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, "" + finalFees);
                // For a credit supplement, the credit is whatever is left of newFees after the
                // final charge; e.g. newFees 100 and finalFees 30 give creditFees 70.
                if (creditSupplement)
			    {
				    response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, "" + newFees);
				    creditFees = newFees - finalFees;
				    // If the final charge exceeds newFees, the shortfall is added to newFees and
				    // the credit becomes 0; e.g. newFees 50 and finalFees 60 give creditFees -10,
				    // then newFees 60 and creditFees 0.
				    if (creditFees < 0)
				    {
					    newFees -= creditFees;
					    creditFees -= creditFees;
					    response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, "" + newFees);
				    }
				    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, "" + creditFees);
				    response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, displayFeeAmount(finalFeeRate) + "+" + displayFeeAmount(finalTaxFeeRate) + "+"
						    + displayFeeAmount(finalImproveFeeRate) + "+" + displayFeeAmount(finalElectricFeeRate) + "=" + displayFeeAmount(finalFeesNotZeroed));
				    // The excess is recomputed against the restored uncapped credit. With a stored
				    // credit of 120, newFees 100 and finalFees 30, creditFeesBefRound becomes 100
				    // + 20 = 120 and the excess becomes roundToCents(120 - 70) = 50.
				    if (excessCreditFees > 0)
				    {
					    creditFeesBefRound += excessCreditFees;
					    excessCreditFees = roundToCents(creditFeesBefRound - creditFees);
					    response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE,
							    "" + excessCreditFees);
				    }
			    }
		    }
	    }

	    /// <summary>
	    /// Wraps negative amounts in parentheses and keeps the minus sign, so -12.5 shows as
	    /// "(-12.5)"; zero and positive values are shown unchanged.
	    /// </summary>
	    private string displayFeeAmount(double feeAmount)
	    {
		    string display = feeAmount >= 0 ? "" + feeAmount : "(" + feeAmount + ")";
		    return display;
	    }
	}
}
