/*
 * Computes the new-fee and credit-fee amounts for one vehicle in one jurisdiction, and picks the
 * flat fees that a Pellavel transaction carries. getNewFees and getCreditFees follow the same
 * path. They choose the weight the fees are looked up on, fetch rates through getFeeRate, add an
 * over-weight charge above 80,000 and build a county registration fee from a years-in-service
 * fraction of a price. They then scale each part by the rounded percent of travel and sum the
 * parts. The fleet's intrastate flag chooses between two rate sets, and results leave only through
 * the response object: getNewFees also adds back fees, and calculateBaseJurisFee sets the admin
 * fee map from a list of fee types.
 */
namespace com.welvidex.feecalc.juris.wy
{
	using System;
	using System.Collections.Generic;
	using Query = com.welvidex.feecalc.busobj.Query;
	using VehicleFeeRequest = com.welvidex.feecalc.dto.VehicleFeeRequest;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using ILog = com.welvidex.feecalc.util.ILog;
	using FeeComputationTypes = com.welvidex.feecalc.constants.FeeComputationTypes;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;
	using DateTimeUtil = com.welvidex.feecalc.util.DateTimeUtil;
	using ConfigManager = com.welvidex.feecalc.util.ConfigManager;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using FuelTypes = com.welvidex.feecalc.constants.FuelTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using TnRVehicleTypes = com.welvidex.feecalc.constants.TnRVehicleTypes;
	using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
	using AdminFeeTypesInFees = com.welvidex.feecalc.constants.AdminFeeTypesInFees;

	/// <summary>
	/// Pellavel apportioned fee calculator. It overrides the new-fee, credit-fee and
	/// base-jurisdiction fee steps of PellavelFeeCalculator03072025. Every intermediate value is
	/// also written to the response under a HandCalcKeys entry, so a hand calculation can be
	/// checked step by step.
	/// </summary>
	public class PellavelFeeCalculator07022025 : PellavelFeeCalculator03072025
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator07022025));

		/// <summary>
		/// Computes the new-vehicle fee total and writes it to NEW_FEE_BEFORE_ROUND, returning
		/// nothing. The parts are weight fee, highway fee (intrastate flag "N" only), per-unit and
		/// county registration fee (flag "Y" only) and electric fee. A Pellavel base also gets back
		/// fees, which are added after the percent-of-travel scaling rather than scaled by it.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{


				string supplementType = query.getSupplementType();
				// The service type is taken from the response, not the query, and only gates the
				// back-fee block further down.
				string serviceType = response.getServiceType();

				// debugSuffix is appended to every debug line so messages from different vehicles
				// and jurisdictions can be told apart in one log.
				string debugSuffix = debugKey(vehicle, jurisdiction);

				logger.Debug("ENTRY" + debugSuffix);
				logger.Debug("Query = " + query + debugSuffix);
				logger.Debug("FleetBase = " + fleet + debugSuffix);
				logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
				logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
				logger.Debug("VehicleBase = " + vehicle + debugSuffix);

				// Any value other than "Y" records "N" here. The fee branches below test "N" and
				// "Y" separately, so a flag that is neither leaves weight, highway and
				// registration fees at 0.
				if (fleet.getWyIntraStF().Equals("Y"))
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
				}

				// The maximum registered weight comes from the weight group table for this
				// vehicle's group number in this jurisdiction. It is also the weight used for the
				// electric fee lookup whatever the body style.
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugSuffix);

				double percentageTravel = jurisdiction.getPercentTravelNew();
				response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

				// The raw percentage is recorded first; only the rounded value is used in every
				// percent-of-travel product below.
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				double purchasePrice = vehicle.getPurchasePrice();
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);

				logger.Debug("purchasePrice = " + purchasePrice);

				// Years in service come from model year, purchase year and fleet effective date,
				// then pass through addOneToYearInService with the query. The result is recorded
				// and otherwise only drives the county fee fraction in the intrastate branch.
				int yrsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());

				yrsInService = addOneToYearInService(query,yrsInService);

				response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);

				logger.Debug("yrsInService :: " + yrsInService);


				int vehicleUnLadenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + vehicleUnLadenWeight);

				logger.Debug("VehicleUnlaedenWeight = " + vehicleUnLadenWeight);

				// Every part starts at 0, so a branch that does not run adds nothing to the sums
				// at the end, which always run.
				double weightFeeCompute = 0;
				double overWeightFee = 0;
				double cntyRegistrationFeeCompute = 0;
				double hwyFeeCompute = 0;
				double electricFeeRateComputed = 0;
				// exchangeRate starts at 1.0 so the factory price is unchanged unless the Manitoba
				// rule below replaces the rate.
				double exchangeRate = 1.0;
				double electricFeeRate = 0;

				int calculateFeeOnWeight = 0;

				// Tow and pick body styles, wreckers and IsMobileHomeTotor vehicles are charged on
				// unladen weight; every other vehicle on maximum registered weight. Example: a
				// truck with maximum 80,000 and unladen 30,000 is looked up at 80,000, and a
				// wrecker with the same weights at 30,000.
				if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle,TnRVehicleTypes.TOW,TnRVehicleTypes.PICK))
				{
					if (!vehicle.IsWrecker && !vehicle.IsMobileHomeTotor)
					{
						calculateFeeOnWeight = maximumRegisteredWeight;
					}
					else
					{
						calculateFeeOnWeight = vehicleUnLadenWeight;
					}
				}
				else
				{
					calculateFeeOnWeight = vehicleUnLadenWeight;
				}

				// Flag "N" uses the fee type from getFeeType(false) for the weight fee and "TF"
				// for the highway fee. Both are looked up at calculateFeeOnWeight for the
				// vehicle's months, and the over-weight rate is 75.
				if ("N".Equals(fleet.getWyIntraStF()))
				{
					// Each _KEY entry is the plain concatenation of the arguments passed to the
					// getFeeRate call after it, so the response shows exactly which rate row was
					// requested.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + calculateFeeOnWeight + vehicle.getMonths() + true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'
					weightFeeCompute = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), calculateFeeOnWeight, vehicle.getMonths(), true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFeeCompute);
					logger.Debug("weightFee = " + weightFeeCompute + debugSuffix);

					response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + calculateFeeOnWeight + vehicle.getMonths() + true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'
					hwyFeeCompute = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), calculateFeeOnWeight, vehicle.getMonths(), true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'
					response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, "" + hwyFeeCompute);
					logger.Debug("hwyFee = " + hwyFeeCompute + debugSuffix);

					// The over-weight charge counts whole 2,000 steps above 80,001, so nothing is
					// charged up to 82,000. Example: 84,500 gives floor((84,500 - 80,001) / 2,000)
					// = floor(2.2495) = 2 steps. That count passes through roundFee1 and is
					// multiplied by 75 and by months / 12, so for 6 months it is roundFee1(2) * 75
					// * 6 / 12.
					if (calculateFeeOnWeight > 80000)
					{
						response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + calculateFeeOnWeight + "-" + (80001) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
						overWeightFee = roundFee1(Math.Floor((double)(calculateFeeOnWeight - 80000 - 1)/2000))*75*vehicle.getMonths() / 12;
						response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
					}
				}

				double countyRegFeeStIntraFleet = 0;
				double backCountyRegFeeStIntraFleet = 0;
				double backPerUnitRegFee = 0;
				double backCountyRegFee = 0;
				double feeStateRegSum = 0;
				double feeCountyRegSum = 0;

				// Flag "Y" takes the weight fee from the "AF" rate, uses the over-weight rate 25
				// and adds a registration fee. No highway fee is looked up here, so hwyFeeCompute
				// stays 0.
				if ("Y".Equals(fleet.getWyIntraStF()))
				{

					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + calculateFeeOnWeight + vehicle.getMonths() + true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'
					weightFeeCompute = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), calculateFeeOnWeight, vehicle.getMonths(), true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFeeCompute);
					logger.Debug("weightFee = " + weightFeeCompute + debugSuffix);

					if (calculateFeeOnWeight > 80000)
					{
						response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + calculateFeeOnWeight + "-" + (80001) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
						overWeightFee = roundFee1(Math.Floor((double)(calculateFeeOnWeight - 80000 - 1)/2000))*25*vehicle.getMonths() / 12;
						response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
					}

					// The per-unit "RF" lookup passes the fixed weight 999999 instead of
					// calculateFeeOnWeight, so this rate does not follow the vehicle's weight.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'
					countyRegFeeStIntraFleet = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'

					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + countyRegFeeStIntraFleet);
					logger.Debug("regFees = " + countyRegFeeStIntraFleet + debugSuffix);

					// The county fee is a years-in-service fraction of a price. A Pellavel base
					// uses the MSRP. Other bases use the factory price, which is multiplied by the
					// query's exchange rate only when the base is Manitoba and
					// calc-canadian-fee-in-us-dollar is off.
					double feePercentVar = PellavelFeeCalculator08012017.getFractionForCalculation(yrsInService);
					double feeAmtVar = 0;

					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
					{
						response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, countyRegFeeStIntraFleet + "+(" + feePercentVar + "*" + vehicle.getMsrpPrice() + ")");
						feeAmtVar = vehicle.getMsrpPrice();
					}
					else
					{
						feeAmtVar = vehicle.getFactoryPrice();

						 if(!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,"calc-canadian-fee-in-us-dollar")) 
						 {	
						   if(StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(),Jurisdictions.MANITOBA)) {
							   exchangeRate = query.getExchangeRate();
							   logger.Debug("exchangeRate = "+exchangeRate);
							   feeAmtVar = feeAmtVar * exchangeRate;
						   }
						 }
						response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, countyRegFeeStIntraFleet + "+(" + feePercentVar + "*" + feeAmtVar + ")");
					}
					// The unprorated county fee is the fraction times the chosen price, raised to
					// at least 5. Example: a fraction of 0.02 on a price of 200 gives 4, which
					// becomes 5; on a price of 30,000 it gives 600.
					feeCountyRegSum = feePercentVar * feeAmtVar;
					if (feeCountyRegSum < 5)
					{
						feeCountyRegSum = 5;
					}
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_BEFORE, "" + feeCountyRegSum);
					// For a Pellavel base, exchangeRate is reused to hold the unprorated county
					// fee. The back county fee below prorates that value over the back-fee months.
					// For other bases it keeps the exchange rate, 1.0 unless Manitoba replaced it.
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.PELLAVEL))
					{
						exchangeRate = feeCountyRegSum;
					}
					// calculateProrate turns the unprorated county fee into the amount for the
					// vehicle's months, and the result replaces feeCountyRegSum.
					double vehicleTravelPercent = PellavelFeeCalculator08012017.calculateProrate(feeCountyRegSum, vehicle.getMonths());

					feeCountyRegSum = vehicleTravelPercent;
					// feeStateRegSum is the per-unit rate plus the prorated county fee, and it is
					// scaled by percent of travel later. It overwrites the earlier
					// NEW_VEHICLE_REGISTRATION_FEE value, which held only the per-unit rate.
					feeStateRegSum = countyRegFeeStIntraFleet + feeCountyRegSum;
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + feeStateRegSum);

					// Back fees apply only to a Pellavel-base fleet. The service must be add
					// vehicle, new registrant, NFL or TRF, or an error-correction add vehicle.
					// Nothing is added unless the back-fee month count is greater than 0.
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.PELLAVEL) && (StringUtils.equalsIgnoreCaseOr(serviceType,SupplementServiceTypes.ADD_VEHICLE,SupplementServiceTypes.NEW_REGISTRANT,SupplementServiceTypes.NFL,SupplementServiceTypes.TRF) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(),FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType,SupplementServiceTypes.ADD_VEHICLE))))
					{
						// The back-fee weight and month count come from the vehicle and are
						// recorded even when the month count is 0.
						int backFeeWeight = vehicle.getBackFeeWeight();
						response.set(HandCalcKeys.NEW_BACK_FEE_WEIGHT, "" + backFeeWeight);
						response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
						logger.Debug("NEW_BACK_FEE_WEIGHT = " + backFeeWeight + debugSuffix );

						if (vehicle.getBackFeeMonth() > 0)
						{
							response.set(HandCalcKeys.NEW_BACK_FEE_RATE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + backFeeWeight + vehicle.getBackFeeMonth() + true);
							// The back weight fee uses the same "AF" lookup as the current weight
							// fee, but at the back-fee weight and back-fee months.
							backCountyRegFeeStIntraFleet = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), backFeeWeight, vehicle.getBackFeeMonth(), true);
							response.set(HandCalcKeys.NEW_BACK_FEE_RATE_TEMP, "" + backCountyRegFeeStIntraFleet);

							// Back-fee over-weight follows the same step rule at rate 25, using
							// the back-fee months. It is added into backCountyRegFeeStIntraFleet,
							// which ends up in the weight fee sum, not the registration sum.
							if (backFeeWeight > 80000)
							{
								response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + backFeeWeight + "-" + (80001) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getBackFeeMonth() + "/" + 12);
								double dcntyRegFeeOverWeightFactorIntraFleet = roundFee1(Math.Floor((double)(backFeeWeight - 80000 - 1)/2000))*25*vehicle.getBackFeeMonth() / 12;
								response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FEE, "" + dcntyRegFeeOverWeightFactorIntraFleet);
								backCountyRegFeeStIntraFleet += dcntyRegFeeOverWeightFactorIntraFleet;
							}
							response.set(HandCalcKeys.NEW_BACK_FEE_RATE, "" + backCountyRegFeeStIntraFleet);

							// The back per-unit registration rate again uses the fixed weight
							// 999999, now with the back-fee months.
							response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getBackFeeMonth() + true); //IGNORING BACK WEIGHT
							// VEHICLE REG FEE PER UNIT
							backPerUnitRegFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getBackFeeMonth(), true);
							response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE, "" + backPerUnitRegFee);

							logger.Debug("regFees = " + backPerUnitRegFee + debugSuffix);


							// COUNTY REG FEE
							backCountyRegFee = PellavelFeeCalculator08012017.calculateProrate(exchangeRate, vehicle.getBackFeeMonth());
							// backCountyRegFee, set just above, prorates exchangeRate over the
							// back-fee months. Because this block needs a Pellavel base,
							// exchangeRate here always holds the unprorated county fee and never a
							// currency rate.
							response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE, "" + backCountyRegFee);
						}
					}
				}

				// The electric fee applies to the electric fuel type under either intrastate flag.
				// It always uses fee type EF, vehicle type AA and the maximum registered weight,
				// not calculateFeeOnWeight.
				if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
				{
					response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true); //IGNORING BACK WEIGHT
					electricFeeRateComputed = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true); //IGNORING BACK WEIGHT HARD CODED COMMODITY 'A'
					response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFeeRateComputed);
					electricFeeRate = electricFeeRateComputed;
				}

				// Fees Modifications

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFeeCompute + "+" + overWeightFee + ")*(" + percentageTravel + "/" + 100 + ") + " + backCountyRegFeeStIntraFleet);
				// Only the current-period fees are scaled by percent of travel, and the back
				// weight fee is added unscaled. Example: weight fee 1,000, over-weight 75, 40
				// percent and back fee 50 give 1,075 * 0.40 + 50 = 480.
				double weightFeeComputed = (weightFeeCompute + overWeightFee) * (percentageTravel / 100) + backCountyRegFeeStIntraFleet;
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFeeComputed);
				logger.Debug("weightFeeComputed = " + weightFeeComputed + debugSuffix);

				response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + hwyFeeCompute + ")*(" + percentageTravel + "/" + 100 + ")");
				// With flag "Y" the highway rate is 0, so this part is 0.
				double hwyFeeComputed = hwyFeeCompute * (percentageTravel / 100);
				response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, "" + hwyFeeComputed);
				logger.Debug("highwayFeeeComputed = " + hwyFeeComputed + debugSuffix);

				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE, electricFeeRateComputed + "*(" + percentageTravel + "/" + 100 + ")");
				double electricFeeComputed = electricFeeRateComputed * (percentageTravel / 100);
				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, "" + electricFeeComputed);
				logger.Debug("electricFeeRateComputed = " + electricFeeComputed + debugSuffix);

				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, "(" + feeStateRegSum + ")*(" + percentageTravel + "/" + 100 + ") + Back County Fee + " + (backCountyRegFee + backPerUnitRegFee));
				// Registration is scaled the same way, then the back county and back per-unit fees
				// are added unscaled. Both back parts stay 0 unless the back-fee block ran with a
				// month count above 0.
				cntyRegistrationFeeCompute = feeStateRegSum * (percentageTravel / 100);

				cntyRegistrationFeeCompute = cntyRegistrationFeeCompute + backCountyRegFee + backPerUnitRegFee;
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + cntyRegistrationFeeCompute);
				logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + debugSuffix);


				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeCompute + "+" + hwyFeeCompute + "+" + overWeightFee + "+" + feeStateRegSum + "+" + electricFeeRate + ")*(" + percentageTravel + "/" + 100 + ") + Total Back Fee Penalty + " + (backCountyRegFeeStIntraFleet + backCountyRegFee + backPerUnitRegFee));
				// The total is the sum of the four scaled parts. The NEW_FEE_COMPUTE string shows
				// the same amount written as one percent product over all current parts plus the
				// three back fees.
				double newFees = weightFeeComputed + hwyFeeComputed + cntyRegistrationFeeCompute + electricFeeComputed;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
				logger.Debug("newFees = " + newFees + debugSuffix);

				logger.Debug("VehicleFeeResponse = " + response + debugSuffix);

				logger.Debug("EXIT" + debugSuffix);
		}

		/// <summary>
		/// Computes the old vehicle's credit the same way getNewFees computes the new fee and
		/// writes it to CREDIT_FEE_BEFORE_ROUND. It differs in three ways: it uses the old percent
		/// of travel, it adds no back fees, and it records only 0 when the vehicle's months are 0
		/// or less.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{


				string debugSuffix = debugKey(vehicle, jurisdiction);

				logger.Debug("ENTRY" + debugSuffix);
				logger.Debug("Query = " + query + debugSuffix);
				logger.Debug("FleetBase = " + fleet + debugSuffix);
				logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
				logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
				logger.Debug("VehicleBase = " + vehicle + debugSuffix);

				// oldFees stays 0 unless the months check below passes.
				double oldFees = 0; // Unique credit fee.
				double hwyFee = 0;
				double electricFeeRate = 0;
				double electricFeeRateComputed = 0;
				double overWeightFee = 0;
				double hwyFeeCompute = 0;

				double weightFeeComputed = 0;
				double hwyFeeComputed = 0;
				double electricFeeComputed = 0;
				double cntyRegistrationFeeCompute = 0;

			if (vehicle.getMonths() > 0)
			{

				if (fleet.getWyIntraStF().Equals("Y"))
				{

					response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
				}


				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				int vehicleUnLadenWeight = vehicle.getUnladenWeight();
				// This block only chooses which weight to record in the response, and it tests the
				// wrecker flag alone. The weight actually used for lookups is chosen further down,
				// with the IsMobileHomeTotor test as well.
				if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
				{
					if (!vehicle.IsWrecker)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
						logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugSuffix);
					}
					else
					{

						response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + vehicleUnLadenWeight);
						logger.Debug("VehicleUnlaedenWeight = " + vehicleUnLadenWeight);
					}
				}
				else
				{

					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + vehicleUnLadenWeight);
					logger.Debug("VehicleUnlaedenWeight = " + vehicleUnLadenWeight);
				}

				// The old percent of travel is used here, recorded raw and then rounded like the
				// new-fee value.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				double purchasePrice = vehicle.getPurchasePrice();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);

				logger.Debug("purchasePrice = " + purchasePrice);

				int yrsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());

				yrsInService = addOneToYearInService(query,yrsInService);

				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);

				logger.Debug("yrsInService :: " + yrsInService);

				int calculateFeeOnWeight = 0;

				// This is the same weight choice as in getNewFees: unladen weight for tow and pick
				// body styles, wreckers and IsMobileHomeTotor vehicles, and maximum registered
				// weight otherwise.
				if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
				{
					if (!vehicle.IsWrecker && !vehicle.IsMobileHomeTotor)
					{
						calculateFeeOnWeight = maximumRegisteredWeight;
					}
					else
					{
						calculateFeeOnWeight = vehicleUnLadenWeight;
					}
				}
				else
				{
					calculateFeeOnWeight = vehicleUnLadenWeight;
				}

				// In this method hwyFeeCompute holds the weight-fee rate and hwyFee holds the "TF"
				// highway rate. The final sums use them in those roles.
				if ("N".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + calculateFeeOnWeight + vehicle.getMonths() + true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					hwyFeeCompute = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), calculateFeeOnWeight, vehicle.getMonths(), true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + hwyFeeCompute);
					logger.Debug("weightFee = " + hwyFeeCompute + debugSuffix);

					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + calculateFeeOnWeight + vehicle.getMonths() + true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), calculateFeeOnWeight, vehicle.getMonths(), true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, "" + hwyFee);
					logger.Debug("hwyFee = " + hwyFee + debugSuffix);

					if (calculateFeeOnWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + calculateFeeOnWeight + "-" + (80001) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
						overWeightFee = roundFee1(Math.Floor((double)(calculateFeeOnWeight - 80000 - 1)/2000))*75*vehicle.getMonths() / 12;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
					}
				}

				double countyRegFeeStIntraFleet = 0;
				double feeStateRegSum = 0;
				double feeCountyRegSum = 0;



				// Flag "Y" mirrors getNewFees: "AF" weight rate, over-weight at 25, "RF" per-unit
				// rate at the fixed weight 999999, and a county fee from the years-in-service
				// fraction.
				if ("Y".Equals(fleet.getWyIntraStF()))
				{

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + calculateFeeOnWeight + vehicle.getMonths() + true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					hwyFeeCompute = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), calculateFeeOnWeight, vehicle.getMonths(), true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + hwyFeeCompute);
					logger.Debug("weightFee = " + hwyFeeCompute + debugSuffix);

					if (calculateFeeOnWeight > 80000)
					{

						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + calculateFeeOnWeight + "-" + (80001) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
						overWeightFee = roundFee1(Math.Floor((double)(calculateFeeOnWeight - 80000 - 1)/2000))*25*vehicle.getMonths() / 12;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
					}

					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					countyRegFeeStIntraFleet = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true); //IGNORING BACK WEIGHT Hardcoded Commodity type A

					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + countyRegFeeStIntraFleet);
					logger.Debug("regFees = " + countyRegFeeStIntraFleet + debugSuffix);


					double feePercentVar = PellavelFeeCalculator08012017.getFractionForCalculation(yrsInService);
					double feeAmtVar = 0;

					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.PELLAVEL))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, countyRegFeeStIntraFleet + "+(" + feePercentVar + "*" + vehicle.getMsrpPrice() + ")");
						feeAmtVar = vehicle.getMsrpPrice();
					}
					else
					{
						// As in getNewFees, a non-Pellavel base uses the factory price. It is
						// multiplied by the query's exchange rate only for a Manitoba base when
						// calc-canadian-fee-in-us-dollar is off, and here that rate stays local to
						// the block.
						feeAmtVar = vehicle.getFactoryPrice();

						 if(!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,"calc-canadian-fee-in-us-dollar")) 
						 {
						   
						   if(StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(),Jurisdictions.MANITOBA)) {
							   double exchangeRate = query.getExchangeRate();
							   logger.Debug("exchangeRate = "+exchangeRate);
							   feeAmtVar = feeAmtVar * exchangeRate;
						   }
						 }
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, countyRegFeeStIntraFleet + "+(" + feePercentVar + "*" + feeAmtVar + ")");						
					}
					// Vehicle Registration Fee
					feeCountyRegSum = feePercentVar * feeAmtVar;
					// The same floor of 5 applies before proration, so even a price of 0 yields a
					// county fee of 5, prorated by months.
					if (feeCountyRegSum < 5)
					{
						feeCountyRegSum = 5;
					}

					// The prorated county fee plus the per-unit rate overwrites
					// OLD_VEHICLE_REGISTRATION_FEE, which until now held only the per-unit rate.
					feeCountyRegSum = PellavelFeeCalculator08012017.calculateProrate(feeCountyRegSum, vehicle.getMonths());
					feeStateRegSum = countyRegFeeStIntraFleet + feeCountyRegSum;
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + feeStateRegSum);
				}

				// The electric credit uses the same fixed EF, AA and maximum-registered-weight
				// lookup as the new fee.
				if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
				{
					response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					electricFeeRateComputed = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true); //IGNORING BACK WEIGHT Hardcoded Commodity type A
					response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFeeRateComputed);
					electricFeeRate = electricFeeRateComputed;
				}


				// Fees Modifications

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + hwyFeeCompute + "+" + overWeightFee + ")*(" + percentageTravel + "/" + 100 + ")");
				// Weight and over-weight are scaled together by percent of travel with nothing
				// added after, since credits carry no back fee. Example: 1,000 + 75 at 40 percent
				// gives 430.
				weightFeeComputed = (hwyFeeCompute + overWeightFee) * (percentageTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFeeComputed);

				logger.Debug("weightFeeComputed = " + weightFeeComputed + debugSuffix);

				response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + hwyFee + ")*(" + percentageTravel + "/" + 100 + ")");
				hwyFeeComputed = hwyFee * (percentageTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, "" + hwyFeeComputed);
				logger.Debug("highwayFeeeComputed = " + hwyFeeComputed + debugSuffix);

				electricFeeComputed = electricFeeRateComputed * (percentageTravel / 100);
				response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, electricFeeRateComputed + "*(" + percentageTravel + "/" + 100 + ")");

				response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, "" + electricFeeComputed);
				logger.Debug("ElectricFeeComputed = " + electricFeeComputed + debugSuffix);

				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_COMPUTE, "(" + feeStateRegSum + ")*(" + percentageTravel + "/" + 100 + ")");
				cntyRegistrationFeeCompute = feeStateRegSum * (percentageTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + cntyRegistrationFeeCompute);

				logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + debugSuffix);

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + hwyFeeCompute + "+" + hwyFee + "+" + overWeightFee + "+" + feeStateRegSum + "+" + electricFeeRate + ")*(" + percentageTravel + "/" + 100 + ")");
				// This is the same four-part sum as the new fee, built from the old-vehicle parts.
				oldFees = weightFeeComputed + hwyFeeComputed + cntyRegistrationFeeCompute + electricFeeComputed;
			}
				// This line runs whether or not the months check passed, so
				// CREDIT_FEE_BEFORE_ROUND is always written, as 0 when months are 0 or less.
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
				logger.Debug("oldFees = " + oldFees + debugSuffix);


				logger.Debug("VehicleFeeResponse = " + response + debugSuffix);

				logger.Debug("EXIT" + debugSuffix);
		}

		/// <summary>
		/// Decides which flat fees (admin, cab card, plate and sticker) apply to the transaction.
		/// It looks them up for Pellavel using the bill receipt year and month, and stores them as
		/// the response's admin fee map.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{

			// Each fee below is decided the same way. A default holds when any listed exception
			// matches, and only when none match does the innermost assignment decide from the
			// remaining conditions.
			logger.Debug("ENTRY");

			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
			VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
			FleetBase newFleet = request.getFleetFee().getNewFleet();

			// Fee types are collected in the order admin, cab card, plate, sticker. An empty list
			// means no admin fee map is set.
			List<string> adminFeeTypes = new List<string>();

			Query query = request.getQuery();
			bool isTear = request.getQuery().TearFlag;
			bool isPlateRenewal = false;

			// A renewal counts as a plate renewal when the query's renewal plate year equals its
			// registration year.
			if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL))
			{
				if (query.RenewalPlateCCYY == request.getQuery().getRegYear())
				{
					isPlateRenewal = true;
				}
			}

			// The admin fee stays charged in these cases: a plate renewal with a new plate, a
			// renewal with add, renewal or amend service, a new registrant, NFL or add-vehicle
			// supplement, a combined supplement with add service, and a fleet transfer or
			// add-with-transfer. Otherwise it is charged only for an error-correction add vehicle.
			bool chargeAdminFee = true;
			if (!isPlateRenewal || !(newVehicle.NewPlateF == "Y"))
			{

				if (!StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) || !StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE))
				{

					if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE))
					{

						if (!StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
						{

							// These transfer checks use ==, which is case-sensitive, unlike the
							// StringUtils comparisons around them.
							if (!(supplementType == SupplementServiceTypes.FLEET_TRANSFER) && !(supplementType == SupplementServiceTypes.ADD_WITH_TRANSFER))
							{
								chargeAdminFee = StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE);
							}
						}
					}
				}
			}

			if (chargeAdminFee)
			{
				// Whatever the decision above, a delete-vehicle service never gets the admin fee.
				if (!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
				{
					// Vehicle Transaction Processing default administrative Fee
					adminFeeTypes.Add(AdminFeeTypesInFees.AdminFee);
				}
			}

			// The cab card stays charged for the listed supplements: amend, AME, carrier-type
			// change, duplicate plate or cab card, weight change, VINCOR, name change and fleet
			// transfer. It also stays for a combined supplement with an amend service. Otherwise
			// it is charged only for a renewal with an amend service, a new plate and no plate
			// renewal.
			bool chargeCabCard = true;
			if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.FLEET_TRANSFER))
			{

				if (!StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
				{
					chargeCabCard = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE) && newVehicle.NewPlateF == "Y" && !isPlateRenewal;
				}
			}

			if (chargeCabCard)
			{
				// This delete check uses the case-sensitive != operator, unlike the one for the
				// admin fee.
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
				{
					// Vehicle Transaction Processing default administrative Fee
					adminFeeTypes.Add(AdminFeeTypesInFees.CabCard);
				}
			}

			// A plate fee needs a new plate. It is then kept for duplicate plate,
			// add-with-transfer, amend and AME supplements, for a combined supplement with an
			// amend service, and for an error correction with TRF service. Otherwise it is kept
			// only for a renewal with an amend service that is not a plate renewal.
			bool chargePlateFee = false;
			if (newVehicle.NewPlateF == "Y")
			{
				chargePlateFee = true;

				if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
				{

					if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
					{

						if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !(serviceType == SupplementServiceTypes.TRF))
						{
							chargePlateFee = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE) && !isPlateRenewal;
						}
					}
				}
			}

			if (chargePlateFee)
			{
				// Vehicle Transaction Processing default Plate Fee .
				adminFeeTypes.Add(AdminFeeTypesInFees.PlateFee);
			}

			// A sticker fee needs a new plate or a new sticker. It is then kept for duplicate
			// plate, sticker or cab card, add-with-transfer, amend and AME supplements. It is also
			// kept for a combined supplement with an amend service and for an error correction
			// with TRF service and a new plate. Otherwise it is kept only for a renewal with an
			// amend service, a new plate and no plate renewal.
			bool chargeStickerFee = false;
			if ((newVehicle.NewPlateF == "Y") || (newVehicle.NewStickerFlag == "Y"))
			{
				chargeStickerFee = true;

				if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.DUPLICATE_CAB_CARD))
				{

					if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
					{

						if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !(newVehicle.NewPlateF == "Y") || !(serviceType == SupplementServiceTypes.TRF))
						{
							// Example: a renewal with amend service that has only a new sticker
							// and no new plate reaches this line and gets no sticker fee, because
							// the test needs a new plate.
							chargeStickerFee = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE) && newVehicle.NewPlateF == "Y" && !isPlateRenewal;
						}
					}
				}
			}

			if (chargeStickerFee)
			{
				// Vehicle Transaction Processing default Sticker Fee .
				adminFeeTypes.Add(AdminFeeTypesInFees.StickerFee);
			}



			// The map is fetched only when at least one fee type was collected; otherwise the
			// response's admin fee map is left as it was.
			if ((adminFeeTypes != null) && (!adminFeeTypes.Equals("")) && (adminFeeTypes.Count != 0))
			{
				// Amounts are looked up for Pellavel whatever the base jurisdiction, keyed by the
				// bill receipt date in year-month form.
				Dictionary<string, decimal> adminFeesMap = getAdminFees(adminFeeTypes, Jurisdictions.PELLAVEL, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
				logger.Debug("AdminFeeMap = " + adminFeesMap);
				response.setAdminFeeMap(adminFeesMap);
			}
		}
	}

}
