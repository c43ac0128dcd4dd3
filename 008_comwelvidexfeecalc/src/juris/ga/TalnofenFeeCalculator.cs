/*
 * Computes fees for the jurisdiction Jurisdictions.TALNOFEN by overriding VehicleFeeCalculator
 * hooks, and records each intermediate value on the response as a string under HandCalcKeys
 * entries. calculateBaseJurisFee chooses admin fee types from the supplement type, the service
 * type and the new vehicle's plate flag. It then fetches all of them in one getAdminFees call.
 * getNewFees and getCreditFees run the same weight-fee formula, one on the new travel percentage
 * and one on the old. The formula takes a rate from getFeeRate, scales it by weight in hundreds
 * and caps it at 875 for VehicleTypes.BS, then applies the rounded travel share. Both stop at the
 * before-round value; roundFee rounds a double to two decimals.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ga
{
    /// <summary>
    /// A fee calculator for GA
    /// </summary>
    public abstract class TalnofenFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Static and typed to TalnofenFeeCalculator, so every subclass shares this logger and logs
        /// under this class's name.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(TalnofenFeeCalculator));

        /// <summary>
        /// Builds the list of admin fee type codes for the request. Only when at least one applies
        /// does it store the looked-up amounts on the response; with no match, the response's admin
        /// map is left as it was.
        /// </summary>
        override public void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            VehicleBase  newVehicle = request.getVehicleFee().getNewVehicleBase();
            FleetBase newFleet = request.getFleetFee().getNewFleet();

            List<string> adminFeeTypes = new List<string>();

            Query query = request.getQuery();
            // ReplacePlate needs NewPlateF exactly "Y" (case-sensitive ==). It also needs one of
            // these: supplement RENEWAL with service AMEND_VEHICLE or RENEWAL; supplement COMBINED
            // with service AMEND_VEHICLE; supplement ADD_WITH_TRANSFER; or supplement
            // AMEND_VEHICLE, AME, DUPLICATE_PLATE or CHANGE_CARRIER_TYPE. The triple negation
            // reduces to the first three alternatives. For example, supplement RENEWAL with
            // service RENEWAL and flag "Y" adds ReplacePlate, while the same request with flag "N"
            // adds nothing here.
            if (newVehicle.NewPlateF == "Y" &&
                    (!(!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.RENEWAL)) &&
                    !(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE)) &&
                    !(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER))) ||
                    StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.CHANGE_CARRIER_TYPE)))
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.ReplacePlate);
            }



            // This mirrors the ADD_WITH_TRANSFER case above. Any flag other than "Y", including
            // null, gives TransferFee instead, so an add-with-transfer request gets exactly one of
            // ReplacePlate and TransferFee.
            if (newVehicle.NewPlateF != "Y" && StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER))
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.TransferFee);
            }

            // Cab card is charged for these supplement types whatever the plate flag, so one
            // request can collect two types; DUPLICATE_PLATE with flag "Y" yields ReplacePlate and
            // CabCard. The COMBINED pairing here uses the single-value case-insensitive compare
            // rather than the Or variant.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.ADD_JURISDICTION, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE,
                    SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.FLEET_TRANSFER)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.AMEND_VEHICLE)))
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.CabCard);
            }

            // An empty list skips the lookup entirely, so getAdminFees is never called with no
            // types.
            if (adminFeeTypes != null && !adminFeeTypes.Equals("") && adminFeeTypes.Count != 0)
            {
                // Fetches all collected types in one call under Jurisdictions.TALNOFEN, passing
                // the query's bill receipt date after DateTimeUtil.getDateAsYYYYMM converts it.
                var adminFeesMap = getAdminFees(adminFeeTypes, Jurisdictions.TALNOFEN,
                        DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));

                logger.Debug("AdminFeeMap = " + adminFeesMap);
                response.setAdminFeeMap(adminFeesMap);
            }
        }

        /// <summary>
        /// Always asks for the CabCard admin fee alone. It uses the caller's baseJur and the
        /// vehicle's fee computation date, not Jurisdictions.TALNOFEN and the bill receipt date
        /// used in calculateBaseJurisFee, and returns whatever getAdminFees gives.
        /// </summary>
        public override Dictionary<string, decimal> calculateBaseJurisFeeForAddJurisdiction(VehicleBase newVehicle,
                                                    string baseJur, bool billTearInd)
        {
            logger.Debug("ENTRY to calculateBaseJurisFeeForAddJurisdiction");
            List<string> adminFees = new List<string>();
            adminFees.Add(AdminFeeTypesInFees.CabCard);

            Dictionary<string, decimal> adminFeesMap = null;

            adminFeesMap = getAdminFees(adminFees, baseJur, newVehicle.getFeeComputationDate());

            logger.Debug("EXIT from calculateBaseJurisFeeForAddJurisdiction");
            return adminFeesMap;
        }

        /// <summary>
        /// Any vehicle type other than VehicleTypes.BS, null included, maps to FeeTypes.CF; the
        /// comparison is case-sensitive.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
        {
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.CF;
            }
            else
            {
                return FeeTypes.BF;
            }
        }

        /// <summary>
        /// A case-insensitive match on CarrierTypes.PRIVATE gives "P" and every other value gives
        /// "H". The result feeds the carrier argument of getFeeRate and the recorded rate key for
        /// vehicles that are not VehicleTypes.BS.
        /// </summary>
        public string getCareerType(FleetBase fleet)
        {
            if (StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PRIVATE))
            {
                return "P";
            }
            else
            {
                return "H";
            }
        }

        /// <summary>
        /// Collapses every type except VehicleTypes.BS to VehicleTypes.TT, so rate lookups from
        /// this class only ever see these two vehicle types.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.TT;
            }
            else
            {
                return VehicleTypes.BS;
            }
        }

        /// <summary>
        /// True when the configured base jurisdiction equals Jurisdictions.TALNOFEN ignoring case,
        /// or when Settings.AllowForeignJurStoredCredit is set; otherwise false.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.TALNOFEN) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        override public bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        override public bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }


        /// <summary>
        /// Computes the pre-rounding fee for the new registration and records each step on the
        /// response. It writes nothing else, so rounding and totals happen outside this method.
        /// </summary>
        override public void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            string logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);
            logger.Debug("Query = " + query + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);

            // The weight comes from the group table for this vehicle's group number and
            // jurisdiction. It is the basis for the rate lookup and, for VehicleTypes.BS, for the
            // weight factor too.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + logKey);

            double mileagePercentage = jurisdiction.getPercentTravelNew();

            // The raw percentage is recorded before roundPercentageTravel changes it. The response
            // therefore shows both the input and, through NEW_FEE_COMPUTE, the rounded value
            // actually used.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");

            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            //First calculate whether the weight is Flat or Mileage based
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                double feeRate = 0;
                // The key string concatenates the same arguments passed to getFeeRate in the next
                // statement, in the same order and with no separators. Change both together, or
                // the recorded key stops matching the lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                                        + getCareerType(fleet) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "True");
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                                0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + logKey);
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                // A rate of 1200 with a rounded travel share of 75 gives 1200 * 75 / 100 = 900.
                double newFees = (feeRate * mileagePercentage / 100);
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
                logger.Debug("newFees = " + newFees + logKey);
                logger.Debug("VehicleFeeResponse = " + response + logKey);
                logger.Debug("EXIT" + logKey);
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                                        + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "False");
                // VehicleTypes.BS rates are looked up with CarrierTypes.ALL instead of the fleet's
                // carrier type, and with false as the last argument. The fleet is not consulted on
                // this branch.
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                            getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight, vehicle.getMonths(), false);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + logKey);
                // Weight is counted in started hundreds: 26,050 gives 260.5, ceiled to 261.
                // Dividing by 100.0 keeps the fraction that integer division would drop.
                double weightFactor = maximumRegisteredWeight / 100.0;

                weightFactor = Math.Ceiling(weightFactor);
                logger.Debug("weightFactorAfterCeiling = " + weightFactor);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*" + weightFactor);
                double weightFee = feeRate * weightFactor;

                logger.Debug("weightFee = " + weightFee);

                // The weight fee is capped before the travel share is applied. A rate of 4 times
                // 261 is 1044, cut to 875, and 875 at 60 percent gives 525.
                if (weightFee > 875)
                {
                    weightFee = 875;
                }

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFee + "*(" + mileagePercentage + "/" + 100 + ")");

                double newFees = (weightFee * mileagePercentage / 100);

                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
                logger.Debug("newFees = " + newFees + logKey);
                logger.Debug("VehicleFeeResponse = " + response + logKey);
                logger.Debug("EXIT" + logKey);
            }
        }


        /// <summary>
        /// Runs the same steps as getNewFees for the credit side. It uses the old travel percentage
        /// and writes to the OLD_ and CREDIT_ response keys, so a change to one formula must be
        /// repeated in the other to keep new fees and credits comparable.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);
            logger.Debug("Query = " + query + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);

            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + logKey);

            // getPercentTravelOld is the only input that differs from getNewFees; weight, rate and
            // the 875 cap are computed identically.
            double mileagePercentage = jurisdiction.getPercentTravelOld();

            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");

            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            //First calculate whether the weight is Flat or Mileage based
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                double feeRate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                                        + getCareerType(fleet) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "True");
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                                0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + logKey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                double oldFees = (feeRate * mileagePercentage / 100);
                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
                logger.Debug("oldFees = " + oldFees + logKey);
                logger.Debug("VehicleFeeResponse = " + response + logKey);
                logger.Debug("EXIT" + logKey);
            }
            else
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                                        + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "False");
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                            getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight, vehicle.getMonths(), false);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + logKey);
                double weightFactor = maximumRegisteredWeight / 100.0;

                weightFactor = Math.Ceiling(weightFactor);
                logger.Debug("weightFactorAfterCeiling = " + weightFactor);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*" + weightFactor);
                double weightFee = feeRate * weightFactor;

                logger.Debug("weightFee = " + weightFee);

                if (weightFee > 875)
                {
                    weightFee = 875;
                    logger.Debug("maximumAllowedWeightFee = " + weightFee);
                }

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFee + "*(" + mileagePercentage + "/" + 100 + ")");

                double oldFees = (weightFee * mileagePercentage / 100);

                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
                logger.Debug("oldFees = " + oldFees + logKey);
                logger.Debug("VehicleFeeResponse = " + response + logKey);
                logger.Debug("EXIT" + logKey);
            }
        }

        /// <summary>
        /// Casts to decimal and rounds to two places with halves going away from zero: 12.345
        /// becomes 12.35 and -12.345 becomes -12.35. NaN, infinity or a magnitude beyond decimal's
        /// range makes the cast throw OverflowException.
        /// </summary>
        public override double roundFee(double r)
        {
            int digits = 2;
            decimal rounded = Decimal.Round((decimal)r, digits, MidpointRounding.AwayFromZero);
            return (double) rounded;
          
        }
    }
}
