/*
 * Supplies the District of Columbia behaviour on top of VehicleFeeCalculator.
 * calculateBaseJurisFee decides which administrative fee types a supplement incurs, from the
 * supplement type, service type, vehicle flags and query settings. It then fetches all their rates
 * in one getAdminFees call and stores the map on the response. getNewFees and getCreditFees price
 * the new and old registration the same way: a CF weight-fee rate scaled by the rounded percent of
 * travel, with each intermediate value written to the response under HandCalc keys. The other
 * overrides fix rounding to two decimals and answer policy questions from Settings or the
 * configured base jurisdiction.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.dc
{
    /// <summary>
    /// The class is abstract, so instances come from dated subclasses such as
    /// DistOfColumbiaFeeCalculator01012000, which inherit every method here unless they override
    /// it.
    /// </summary>
    public abstract class DistOfColumbiaFeeCalculator : VehicleFeeCalculator
    {
        static readonly ILog logger = LogFactory.GetLogger(typeof(DistOfColumbiaFeeCalculator));
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            String supplementType = request.getSupplementType();
            String serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            // OldVehicle holds the request's new vehicle base, and every vehicle flag read below
            // comes from it.
            VehicleBase OldVehicle = request.getVehicleFee().getNewVehicleBase();
            VehicleBase oldRegVehicle = request.getVehicleFee().getOldVehicleBase();
            FleetBase OldFleet = request.getFleetFee().getNewFleet();
            WeightGroupBase OldWeightGroup = request.getWeightGroup().getNewWeightGroup();
            Jurisdiction jur = request.getJurisdiction();
            // Fee types collected in this list are priced together in one getAdminFees call at the
            // end.
            List<String> adminFeeTypes = new List<String>();
            Query query = request.getQuery();
            bool tearFlag = request.getQuery().TearFlag ;

            bool amendFlag = false;
            bool newPlateF = false;
            bool cabCardFlag = false; ;

            // An amend is either an AME or AMEND_VEHICLE supplement, or a COMBINED supplement
            // whose service type is an amend; these comparisons ignore case.
            if (StringUtils.equalsIgnoreCaseOr(supplementType,
                            SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE))
            {
                amendFlag = true;
            }
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                        StringUtils.equalsIgnoreCaseOr(serviceType,
                                SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))
            {
                amendFlag = true;
            }

            // Only the exact string "Y" sets the new-plate flag, so "y" or null leave it false.
            if (OldVehicle.NewPlateF == "Y")
            {
                newPlateF = true;
            }

            // cabCardFlag is read only by the TA fee check below. It marks supplements that add a
            // vehicle or registrant, plus COMBINED or RENEWAL supplements whose service type is
            // ADD_VEHICLE.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
                            SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE,
                            SupplementServiceTypes.ADD_WITH_TRANSFER))
            {
                cabCardFlag = true;
            }
            else if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED,
                SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
            {
                cabCardFlag = true;
            }
            // A cab card fee applies to an amend without a new plate or to the listed supplement
            // types. It is added only when the service type is not DELETE_VEHICLE and the vehicle
            // has no cab card issue date yet (DateTime.MinValue).
            if ((amendFlag && !newPlateF)
                            || StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE,
                                            SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.WEIGHT_CHANGE,
                                            SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE,
                                            SupplementServiceTypes.FLEET_TRANSFER))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && OldVehicle.getCabCardIssueDt() == DateTime.MinValue)
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.CabCard);
                }
            }
            // A plate fee needs a new plate plus an add-with-transfer, duplicate cab card,
            // duplicate plate, amend or renewal-with-amend request.
            if (newPlateF)
            {
                if (StringUtils.equalsIgnoreCaseOr(supplementType
                                , SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE) || amendFlag ||
                                (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)))
                {
                    // Error corrections at the "Distance" EOD level skip the plate, sticker and TA
                    // fees, but not the cab card fee.
                    if (!(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                        StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                    {
                        adminFeeTypes.Add(AdminFeeTypesInFees.PlateFee);
                    }
                }
            }
            // A DUPLICATE_STICKER supplement adds the sticker fee, subject to the same
            // error-correction exception.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_STICKER))
            {
                if (!(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                        StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.StickerFee);
                }
            }
            // TA fees need a tear marker on the vehicle or the query, no TA override, a service
            // type other than DELETE_VEHICLE, and cabCardFlag set. For example, an ADD_VEHICLE
            // supplement with TearInd "Y" and OverrideTAFee "N" adds TAFees.
            if (OldVehicle.TearInd == "Y" || request.getQuery().TearFlag) {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && OldVehicle.OverrideTAFee != "Y" && cabCardFlag) {
                    if (!(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                        StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))) {
                        adminFeeTypes.Add(AdminFeeTypesInFees.TAFees);
                    }
                }

            }
            // With no fee types collected, the response's admin fee map is left untouched rather
            // than set to an empty map.
            if (adminFeeTypes == null || adminFeeTypes.Equals("") || adminFeeTypes.Count == 0)
            {
                // do nothing
            }
            else
            {
                // Rates are looked up under Jurisdictions.PELLAVEL, keyed by the bill receipt date
                // as year and month.
                Dictionary<String, decimal> adminFieldMap = getAdminFees(adminFeeTypes, Jurisdictions.PELLAVEL,
                                        DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + adminFieldMap);
                response.setAdminFeeMap(adminFieldMap);
            }
        }
        /// <summary>
        /// Rounds half away from zero at two places through decimal, so 2.125 becomes 2.13 rather
        /// than the banker's-rounding 2.12.
        /// </summary>
        public override double roundFee(double r)
        {
            int precision = 2;
            decimal d = decimal.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
            return (double)d;
        }

        /// <summary>
        /// Returns the Settings.AllowForeignJurStoredCredit flag as is.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Reads BASE_JURISDICTION from the driver config on every call and compares it to
        /// DISTRICT_OF_COLUMBIA, ignoring case; any other value yields false.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            String baseJurisdiction = ConfigManager.getProperty(ConfigManager.DRIVER_CONFIG, "BASE_JURISDICTION");
            if (StringUtils.equalsIgnoreCase(baseJurisdiction, Jurisdictions.DISTRICT_OF_COLUMBIA))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same rule as isFleetToFleetTransferAllowed: true only when the configured base
        /// jurisdiction is DISTRICT_OF_COLUMBIA.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            String baseJurisdiction = ConfigManager.getProperty(ConfigManager.DRIVER_CONFIG, "BASE_JURISDICTION");
            if (StringUtils.equalsIgnoreCase(baseJurisdiction, Jurisdictions.DISTRICT_OF_COLUMBIA))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Looks up the CF rate for the vehicle's weight-group weight and months, then scales it by
        /// the rounded new percent of travel; for example, a 500 rate at 40 percent gives 500 * (40
        /// / 100) = 200. The result is written to the response only as text, under
        /// NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response)
        {
            String testKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + testKey);
            logger.Debug("Query = " + query + testKey);
            logger.Debug("FleetBase = " + fleet + testKey);
            logger.Debug("Jurisdiction = " + jurisdiction + testKey);
            logger.Debug("WeightGroup = " + weightGroup + testKey);
            logger.Debug("VehicleBase = " + vehicle + testKey);
            double percentTravel = jurisdiction.getPercentTravelNew();
            // Outputs - for Handcalc display
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
            // The display shows the unrounded percent, while the fee uses the value
            // roundPercentageTravel returns.
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);
            // The weight comes from the weight group for this vehicle's group number within this
            // jurisdiction.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // Outputs - for Handcalc display
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
            logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + testKey);
            // Outputs - for Handcalc display
            response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF +
                        VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight + vehicle.getMonths() + true);
            // These arguments match the key text written just above, so change both together to
            // keep the display naming the rate actually used.
            double unleadenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumRegisteredWeight, vehicle.getMonths(), true);
            // Outputs - for Handcalc display
            response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFee + "");
            logger.Debug("unleadenWeightFee = " + unleadenWeightFee + testKey);
            // Outputs - for Handcalc display
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, unleadenWeightFee + "*(" + percentTravel + "/" + 100 + ")");
            double newFees = unleadenWeightFee * (percentTravel / 100);
            // Outputs - for Handcalc display
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + testKey);
            logger.Debug("VehicleFeeResponse = " + response + testKey);
            logger.Debug("EXIT" + testKey);

        }

        /// <summary>
        /// Mirrors getNewFees for the old registration, using the old percent of travel and the
        /// OLD_ and CREDIT_ HandCalc keys.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response)
        {
            String testKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + testKey);
            logger.Debug("Query = " + query + testKey);
            logger.Debug("FleetBase = " + fleet + testKey);
            logger.Debug("Jurisdiction = " + jurisdiction + testKey);
            logger.Debug("WeightGroup = " + weightGroup + testKey);
            logger.Debug("VehicleBase = " + vehicle + testKey);
            double oldFees = 0;
            // With zero or negative months, no rate is looked up and a credit of 0 is written.
            if (vehicle.getMonths() > 0)
            {
                double percentTravel = jurisdiction.getPercentTravelOld();
                // Outputs - for Handcalc display
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // Outputs - for Handcalc display
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + testKey);
                // Outputs - for Handcalc display
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF +
                            VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                            maximumRegisteredWeight + vehicle.getMonths() + true);
                double unleadenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumRegisteredWeight, vehicle.getMonths(), true);
                // Outputs - for Handcalc display
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFee + "");
                logger.Debug("unleadenWeightFee = " + unleadenWeightFee + testKey);
                // Outputs - for Handcalc display
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, unleadenWeightFee + "*(" + percentTravel + "/" + 100 + ")");
                oldFees = unleadenWeightFee * (percentTravel / 100);
            }
            // Outputs - for Handcalc display
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + testKey);
            logger.Debug("VehicleFeeResponse = " + response + testKey);
            logger.Debug("EXIT" + testKey);
        }
        /// <summary>
        /// For vehicle type BS this returns the seat count; any other type gets mgw back unchanged.
        /// </summary>
        protected int getYearsInService(VehicleBase v, int mgw)
        {
            if (VehicleTypes.BS.Equals(v.getVehicleType()))
            {
                return v.getSeats();
            }
            else
            {
                return mgw;
            }
        }
    }
}
