/*
 * Implements the Ixletec fee rules on top of the shared vehicle fee calculator, and all of its
 * methods share one static logger. getNewFees and getCreditFees each look up the maximum gross
 * weight and a weight-fee rate, then prorate that rate by the rounded percent of travel. They
 * write each step into the response so the sum can be redone by hand. calculateBaseJurisFee turns
 * the supplement and service types into flags and from them builds a list of admin fee type names.
 * It fetches the rates for the bill receipt month, then scales the permissive tax by months and
 * may double the BMV fee. The two credit-consuming methods take county credit up to the vehicle's
 * total fees and record the amount through the fee driver.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
 
/// <summary>
/// NAME : IxletecFeeCalculator
/// SYSTEM : FEE_CALC
/// DESCRIPTION: This is the fee calculator class for Ixletec. 
/// </summary> 
 namespace com.welvidex.feecalc.juris.oh
{

    /// <summary>
    /// Ixletec rules shared by the concrete Ixletec calculators; fee rates, admin fees and county credits
    /// come from the base class and the fee driver.
    /// </summary>
    public abstract class IxletecFeeCalculator:VehicleFeeCalculator
    {
        /// <summary>
        /// Hiding logger from base class because otherwise the name of the logger shown in the log
        /// messages is this class name rather then the actual derived class name.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(IxletecFeeCalculator));

        /// <summary>
        /// Converts to decimal before rounding so that two-place rounding works on decimal digits
        /// and halves round away from zero: 2.345 becomes 2.35 and -2.345 becomes -2.35, where
        /// banker's rounding would give 2.34.
        /// </summary>
        public override double roundFee(double r)
        {
            // Number of decimal places kept, which is cents for a currency amount.
            int scale = 2;
            decimal d = (decimal)r;
            decimal _ret = System.Decimal.Round(d, scale, MidpointRounding.AwayFromZero);
            return (double)_ret;
        }


        /// <summary>
        /// Supplies the fee-type part of the rate lookup in getNewFees and getCreditFees: a BS
        /// vehicle type maps to GF and every other type value maps to CF.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.GF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }


        /// <summary>
        /// Collapses the vehicle type to two values for the rate lookup: BS stays BS and any other
        /// type is reported as TT, so the fee tables are only queried with these two.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            else
            {
                return VehicleTypes.TT;
            }
        }

        /// <summary> * This method checks whether credit is allowed if vehicle is deleted.
        /// *</summary>
        /// <returns> true if credit is allowed if vehicle is deleted else false</returns>
 
        public override bool isCreditAllowedOnDelete()
        {
            // Credit on delete is allowed when Ixletec is the base jurisdiction, or when the setting
            // allows stored credit from a foreign base jurisdiction.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.IXLETEC) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary> * This method checks whether fleet to fleet transfer is allowed, if any credit is there on the vehicle.
        /// *</summary>
        /// <returns> true if transfer is allowed else false</returns>
 
        public override bool isFleetToFleetTransferAllowed()
        {
            // Unconditionally true; no setting or vehicle data is consulted, unlike
            // isCreditAllowedOnDelete.
            return true;
        }

        /// <summary> * This method checks whether base jurisdiction allows credit already
        /// computed on fleet to fleet transfer. Mainly for GRENEW,
        /// GRENEW+TRF/RENEW+TRF.
        /// *</summary>
        /// <returns>true if base jurisdiction allows credits on
        ///         the fleet to fleet transfer else false</returns>
 
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            // Unconditionally true for Ixletec, whatever the supplement or service type.
            return true;
        }

        /// <summary> * This method gets the new weight fee by applying the base Jurisdiction Prorating
        /// formula.
        /// *</summary>
        /// <param name="query"> object holds the values for which the credit needs to be calculated </param>
        /// <param name="fleet">fleet on which the fee calculation is performed</param>
        /// <param name="jurisdiction"> object holds the jurisdiction data used in calculation</param>
        /// <param name="weightGroup"> object holds the weight group data used in calculation </param>
        /// <param name="vehicle"> object holds the vehicle data used in calculation </param>
        /// <param name="response"> object holds the response data coming back from the calculator</param>
 
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key is appended to every log line so that messages from different vehicle and
            // jurisdiction pairs can be told apart.
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            int months;//OH_MID_CYCLE
            // Defaults to the vehicle's own month count, which is used for every jurisdiction
            // other than the base one.
            months = vehicle.getMonths();
            // For the base jurisdiction with a stored fee computation date, months is recounted
            // inclusively from that date's month to the registration month. For example,
            // registration month 3 in the year after a computation month of 10 gives
            // (1*12)+(3-10)+1 = 6. A date left at DateTime.MinValue keeps the vehicle's months.
            if (query.getBaseJurisdiction() == jurisdiction.getJurisdiction())//OH_MID_CYCLE
            {
                if (query.BaseJurFeeComputationDt != DateTime.MinValue)//OH_MID_CYCLE
                    months = (((query.getRegYear()) - ((query.BaseJurFeeComputationDt.Year))) * 12 + ((query.getRegMonth()) - ((query.BaseJurFeeComputationDt.Month))) + 1);//OH_MID_CYCLE
            }

            // Maximum gross weight of the vehicle's weight group in this jurisdiction; it is one
            // input of the rate lookup.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            //DT_WEIGHT_FEE_CHANGES
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());//HAND_CALC
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + key);

            //DT_WEIGHT_FEE_CHANGES
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + months.ToString() + true.ToString());//OH_MID_CYCLE
            // The argument list must match the key string stored just above: fixed zeros, carrier
            // type ALL, commodity class A and true, plus the months value from the mid-cycle step.
            // If one is changed without the other, the hand-calc key no longer describes the rate
            // actually used.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);//OH_MID_CYCLE/DT_WEIGHT_FEE_CHANGES
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (feeRate.ToString() ?? String.Empty));//DT_WEIGHT_FEE_CHANGES
            logger.Debug("feeRate = " + feeRate.ToString() + key);

            // Percent of travel for the new registration. The unrounded value is stored for hand
            // calculation before it is rounded.
            double totalMic = jurisdiction.getPercentTravelNew();

            //START FOR HAND CALC
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (totalMic.ToString() ?? String.Empty));//HAND_CALC
            // Only the rounded percentage enters the fee and the formula string, so the hand-calc
            // figures reproduce newFees.
            totalMic = roundPercentageTravel(totalMic);
            logger.Debug("After rounding Mileage Percentage = " + totalMic.ToString());
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate.ToString() + "*(" + totalMic.ToString() + "/" + 100.ToString() + ")"));//HAND_CALC
            //END FOR HAND CALC


            double newFees = feeRate * totalMic / 100.0;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? String.Empty));
            logger.Debug("newFees = " + newFees.ToString() + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /// <summary> * This method gets the old weight fee by applying the base Jurisdiction Prorating
        /// formula.
        /// *</summary>
        /// <param name="query"> object holds the values for which the credit needs to be calculated </param>
        /// <param name="fleet">fleet on which the fee calculation is performed</param>
        /// <param name="jurisdiction"> object holds the jurisdiction data used in calculation</param>
        /// <param name="weightGroup"> object holds the weight group data used in calculation </param>
        /// <param name="vehicle"> object holds the vehicle data used in calculation </param>
        /// <param name="response"> object holds the response data coming back from the calculator</param>
 
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // Stays zero when the vehicle has no positive months. In that case no weight or rate
            // is looked up and the credit is reported as "0".
            double oldFees = 0;
            if (vehicle.getMonths() > 0)
            {
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                //DT_WEIGHT_FEE_CHANGES
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());//HAND_CALC
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + key);
                //DT_WEIGHT_FEE_CHANGES
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());//OH_MID_CYCLE
                // Unlike getNewFees, the old fee always uses the vehicle's own months, with no
                // mid-cycle recount from the base jurisdiction date.
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);//OH_MID_CYCLE
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (feeRate.ToString() ?? String.Empty));
                logger.Debug("feeRate = " + feeRate.ToString() + key);

                // Old percent of travel, treated the same way as the new one: stored raw, then
                // rounded before use.
                double totalMic = jurisdiction.getPercentTravelOld();

                //START FOR HAND CALC
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (totalMic.ToString() ?? String.Empty));//HAND_CALC
                totalMic = roundPercentageTravel(totalMic);
                logger.Debug("After rounding Mileage Percentage = " + totalMic.ToString());
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate.ToString() + "*(" + totalMic.ToString() + "/" + 100.ToString() + ")"));//HAND_CALC
                //END FOR HAND CALC

                oldFees = feeRate * totalMic / 100.0;
            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? String.Empty));
            logger.Debug("oldFees = " + oldFees.ToString() + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }



        /// <summary>
        /// Decides which Ixletec admin fees apply to the new vehicle and prices them. The flags
        /// below are derived from the supplement and service types, each fee name is added to a
        /// list under its own conditions, and then the rates are fetched and adjusted. The map is
        /// set on the response only when at least one fee was listed.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
            FleetBase fleet = request.getFleetFee().getNewFleet();
            WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();
            com.welvidex.feecalc.busobj.Jurisdiction jurisdiction = request.getJurisdiction();

            // Each fee type is added at most once by the steps below, so the list holds no
            // duplicates.
            System.Collections.Generic.List<string> adminFeeList = new System.Collections.Generic.List<string>();
            Query query = request.getQuery();
            bool tearFlag = request.getQuery().TearFlag;
            // Months of the new vehicle, with no mid-cycle recount; it scales the permissive tax
            // further down.
            int months = newVehicle.getMonths();
            FleetBase newFleet = request.getFleetFee().getNewFleet();

            #region
            int maximumGrossWeight = weightGroup.getWeight(newVehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            #endregion

            bool amendFlag = false;
            bool plateFlag = false;
            bool transferFlag = false;
            bool renewalAmendFlag = false;
            bool amendFlagRenewal = false;
            bool fleetRegFlag = false;
            bool transferSuppFlag = false;

            // Amend applies to an AME or AMEND_VEHICLE supplement, or to a COMBINED supplement
            // whose service is one of those two.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE}))
            {
                amendFlag = true;
            }
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME}))
            {
                amendFlag = true;
            }

            // Plate work is signalled either by the new-plate flag being exactly "Y"
            // (case-sensitive here) or by a duplicate plate service.
            if (newVehicle.NewPlateF == "Y" || StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.DUPLICATE_PLATE}))
            {
                plateFlag = true;
            }

            // Transfer-like supplements: new registrant, NFL, add vehicle or add with transfer. It
            // also covers COMBINED or RENEWAL supplements whose service is add vehicle or TRF.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER}))
            {
                transferFlag = true;
            }
            else if (StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL}) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.TRF}))
            {
                transferFlag = true;
            }

            // Set for a RENEWAL supplement whose service is renewal or an amend. amendFlagRenewal
            // below is the narrower case with amend services only.
            if ((StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME})))
            {
                renewalAmendFlag = true;
            }
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME}))
            {
                amendFlagRenewal = true;
            }

            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.FLEET_TRANSFER))
            {
                fleetRegFlag = true;
            }

            // Transfer service inside an add-with-transfer or COMBINED supplement; it lets the
            // replace-plate fee apply.
            if ((StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.COMBINED}) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF)))
            {
                transferSuppFlag = true;
            }

            #region
            // Permissive tax is charged only for transfer, renewal/amend or fleet transfer work
            // that is not a TRF service and where the vehicle has no county plate number.
            if((transferFlag || renewalAmendFlag || fleetRegFlag) && !StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF) && StringUtils.isEmpty(newVehicle.getCountryPlateNumber()))
            {
                adminFeeList.Add(AdminFeeTypesInFees.PermissiveTax);
            }
            #endregion

            // By De Morgan, the first clause holds when the supplement is add-with-transfer or the
            // service is TRF. The transfer fee also qualifies for TRF error corrections, or for
            // transfer or renewal/amend work on a vehicle that has a county plate number.
            if(!(!StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.ADD_WITH_TRANSFER}) && !StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.TRF})) || ((StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.TRF}))) || ((transferFlag || renewalAmendFlag) && StringUtils.isNotEmpty(newVehicle.getCountryPlateNumber())))
            {
                // This guard recurs below: a fee is dropped for delete-vehicle service, and also
                // when the request is an error correction at EOD level "Distance" (both
                // conditions, compared ignoring case).
                if(!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE) && ((!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))))
                {
                    adminFeeList.Add(AdminFeeTypesInFees.TransferFee);
                }
            }

            // Replace-plate fee needs plate work together with one of these: an add-with-transfer
            // or duplicate plate supplement, an amend, or a transfer service within a transfer
            // supplement.
            if (plateFlag && (StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DUPLICATE_PLATE}) || amendFlagRenewal || amendFlag || transferSuppFlag))
            {

                if ((!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeList.Add(AdminFeeTypesInFees.ReplacePlate);
                }
            }

            // Logo plate fee applies to plate work, except on delete, when the vehicle's logo flag
            // is "Y" and the query does not mark a default plate. It supersedes the replace-plate
            // fee, so it must run after that fee is added for the removal to take effect.
            if (plateFlag && (!StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.DELETE_VEHICLE})) && StringUtils.equalsIgnoreCase(newVehicle.LogoPlateF, "Y") && (!request.getQuery().DefaultPlateF))
            {
                if ((!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeList.Add(AdminFeeTypesInFees.LogoPlateFee);
                    //OH_LOGO_PLATE
                    if (adminFeeList.Contains(AdminFeeTypesInFees.ReplacePlate))
                    {
                        adminFeeList.Remove(AdminFeeTypesInFees.ReplacePlate);
                    }
                }
            }
            // The plain plate fee is added for any plate work except delete, whether or not a logo
            // or replace-plate fee also applies.
            if (plateFlag && (!StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.DELETE_VEHICLE})))
            {
                if ((!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeList.Add(AdminFeeTypesInFees.PlateFee);
                }
            }

            bool TAFeeF = false;
            // Because && binds tighter than ||, this reads: the tear indicator or query tear flag
            // is set, and either (transfer, renewal/amend, amend or duplicate plate service
            // together with plate work) or a duplicate cab card service.
            if ((newVehicle.TearInd == "Y" || request.getQuery().TearFlag) && ((transferFlag || renewalAmendFlag || amendFlag || StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.DUPLICATE_PLATE})) && plateFlag || StringUtils.equalsIgnoreCaseOr(serviceType, new string[]{SupplementServiceTypes.DUPLICATE_CAB_CARD})))
            {
                if ((!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE)) && ((!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))))
                {
                    // The flag is set even when an override keeps the TA fee off the list; it
                    // still triggers the BMV doubling below.
                    TAFeeF = true;
                    if ((newVehicle.OverrideTAFee != "Y"))
                    {
                        adminFeeList.Add(AdminFeeTypesInFees.TAFees);
                    }
                }
            }

            // BMV fee applies to every request except delete service and Distance-level error
            // corrections.
            if (!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE) && ((!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))))
            {
                adminFeeList.Add(AdminFeeTypesInFees.BMV);
            }
            // Rates are fetched only when at least one fee type was listed; otherwise no admin fee
            // map is set on the response.
            if (!(adminFeeList == null || adminFeeList.Equals("") || adminFeeList.Count == 0))
            {
                // Rates are looked up by fee type for Ixletec in the bill receipt month, given as
                // YYYYMM.
                Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeList, Jurisdictions.IXLETEC, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + adminFeeMap);
                if (adminFeeMap.ContainsKey(AdminFeeTypesInFees.PermissiveTax))
                {
                    //DT_WEIGHT_FEE_CHANGES - used Disitrict Ids from vehicle base
                    decimal districtTax = ServiceLocator.getInstance().getFeeDriver().getDistrictTax(newVehicle.TaxDistrictId);
                        #region
                        // District tax is scaled by the number of months: above 12 months it is
                        // multiplied by 1.5, and at 6 or fewer it is halved. For example, a tax of
                        // 10 becomes 15 at 18 months, 5 at 6 months, and stays 10 for 7 to 12
                        // months.
                        if (months > 12)
                    {
                        districtTax *= 1.5M;
                    }
                    else if (months <= 6)
                    {
                        districtTax *= 0.5M;
                    }
                        #endregion

                    // The district tax replaces whatever rate getAdminFees returned for the
                    // permissive tax entry.
                    adminFeeMap[AdminFeeTypesInFees.PermissiveTax] = districtTax;
                }

                if (TAFeeF && plateFlag && adminFeeList.Contains(AdminFeeTypesInFees.BMV))
                {
                    // BMV is doubled when a TA fee condition and plate work coincide, for example
                    // 5 becomes 10. This happens even if the TA fee itself was overridden.
                    adminFeeMap[AdminFeeTypesInFees.BMV] = (((decimal)2) * adminFeeMap[AdminFeeTypesInFees.BMV]);
                }

                response.setAdminFeeMap(adminFeeMap);
            }
        }

        /// <summary>
        /// Uses county credit against this vehicle supplement's fees. The credit and the total fees
        /// are read for the supplement identified by carrier account, fleet, registration year and
        /// month, supplement number and vehicle id. The smaller of the two is then recorded as
        /// external credit consumed.
        /// </summary>
        public override void consumeCreditFee(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");

            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            // Stays zero, and nothing is written, unless the vehicle supplement has positive
            // county credit.
            decimal creditConsumed = 0.0M;
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();

            //TH_FEE_CALC_REDESIGN Start
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            // The vehicle id is converted with Convert.ToInt32 for each driver call, and the same
            // six identifiers go to the read and the update, so they address one record.
            decimal countyCreds = feeDriver.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
            decimal totalFees = feeDriver.getTotalVehFees(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));

            if (countyCreds > 0)
            {
                // Consumption is capped at the fees owed. Credit 50 against fees 30 uses 30, and
                // credit 20 against fees 30 uses all 20.
                creditConsumed = totalFees >= countyCreds?countyCreds : totalFees;
                feeDriver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), creditConsumed, 0.00M);
            }
            //TH_FEE_CALC_REDESIGN End
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Same capped consumption as consumeCreditFee, but it uses the error-correction driver
        /// calls. Each read and the update is also keyed by the query's correction uid.
        /// </summary>
        public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");

            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            decimal creditConsumed = 0.0M; //TH_FEE_CALC_REDESIGN
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            //TH_FEE_CALC_REDESIGN Start
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            decimal countyCreds = feeDriver.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()),request.getQuery().getCorUid());
            decimal totalFees = feeDriver.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
                request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(),
                request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid());


            // No update is made when the county credit for this correction is zero or negative.
            if (countyCreds > 0)
            {
                // Takes the smaller of credit and fees, as in the non-correction path, for example
                // credit 40 against fees 25 gives 25.
                creditConsumed = totalFees >= countyCreds ? countyCreds : totalFees;
                feeDriver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), request.getQuery().getCorUid(), creditConsumed, 0.00M);
            }
            //TH_FEE_CALC_REDESIGN End
            logger.Debug("EXIT");

        }
    }
}
