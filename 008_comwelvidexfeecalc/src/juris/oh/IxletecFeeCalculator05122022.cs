/*
 * Works out which administrative fees apply to an Ixletec vehicle registration request, fetches
 * their rates and stores the resulting amounts on the response. The method first sorts the
 * request's supplement and service types into transaction flags, then uses those flags to build a
 * list of fee type names. Several fees share one guard that drops them when the fee computation
 * type is error correction and the EOD level is "Distance". The list is passed to the inherited
 * rate lookup, keyed by the bill receipt month. Permissive tax is then replaced by a district tax
 * scaled by registration months, and BMV may be doubled, before the map is set on the response.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.oh 
{
	/// <summary>
	/// Ixletec fee rules that override the base calculator's admin and BMV fee selection. It builds
	/// the list of applicable fee types, looks up their rates, then adjusts permissive tax and BMV
	/// before storing the map on the response.
	/// </summary>
	public class IxletecFeeCalculator05122022 : IxletecFeeCalculator01012000
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(IxletecFeeCalculator));


        /// <summary>
        /// Method to calculate Admin and BMV Fees
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            // All supplement and service type comparisons below go through StringUtils and ignore
            // case, unlike the flag fields on the vehicle, which are compared to "Y" exactly.
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
            FleetBase newFleet = request.getFleetFee().getNewFleet();
            WeightGroupBase newWeightGroup = request.getWeightGroup().getNewWeightGroup();
            Jurisdiction jurisdiction = request.getJurisdiction();

            List<string> feeTypes = new List<string>();
            Query query = request.getQuery();

            bool tearFlag = request.getQuery().TearFlag;
            int vehicleMonths = newVehicle.getMonths();
            FleetBase fleet = request.getFleetFee().getNewFleet();
            int maxGvw = newWeightGroup.getWeight(newVehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());


            bool isAmendTransaction = false;
            bool isReplacePlateTransaction = false;
            bool isNewRegistrantTransaction = false;
            bool isAmendRenwlTransaction = false;
            bool isPurveyanceTransaction = false;
            bool isFleetTransferTransaction = false;
            bool isServiceTransferTransaction = false;
            bool isErrCorrection = false;

            // The flags set from here on are independent: one request can be, for example, both an
            // amend and a replace-plate transaction, and the fee blocks below combine them freely.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE })) {
                isAmendTransaction = true;
            }
            // for combined ame
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED))
            {
                // A COMBINED supplement counts as an amend only when its service type is an amend
                // type.
                if (StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME })) {
                    isAmendTransaction = true;
                }
            }

            // A new plate flag or a duplicate plate service makes this a plate replacement,
            // whatever the supplement type.
            if (newVehicle.NewPlateF == "Y" || StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.DUPLICATE_PLATE })) {
                isReplacePlateTransaction = true;
            }

            if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER })) {
                isNewRegistrantTransaction = true;
            }
            else if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL })) {
                // COMBINED and RENEWAL supplements count as new registrations only for ADD_VEHICLE
                // or TRF services.
                if (StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.TRF })) {
                    isNewRegistrantTransaction = true;
                }
            }

            // to check if RENEWAL or AMEND for Renewal          
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL)
                 && StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME })) {               
                // Covers a RENEWAL supplement whose service is RENEWAL, AMEND_VEHICLE or AME.
                isAmendRenwlTransaction = true;
            }

            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL)
                && StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME })) {              
                // A subset of the previous flag: RENEWAL supplements with an amend service only,
                // leaving out the RENEWAL service.
                isPurveyanceTransaction = true;
            }

            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.FLEET_TRANSFER)) {
                isFleetTransferTransaction = true;            
            }

            if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.COMBINED })
                && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF)) {
                // COMBINED supplements set this only for TRF services, while ADD_WITH_TRANSFER
                // with TRF sets it too.
                isServiceTransferTransaction = true;
            }


            // Permissive tax applies only when no country plate number is set; the non-empty
            // country plate case instead makes the transfer fee branch below eligible.
            if ((isNewRegistrantTransaction || isAmendRenwlTransaction || isFleetTransferTransaction)
                && !StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.TRF)
                && StringUtils.isEmpty(newVehicle.getCountryPlateNumber()))
            {
                feeTypes.Add(AdminFeeTypesInFees.PermissiveTax);
            }

            // Because the TRF test appears twice, the negated part reduces to "supplement is
            // ADD_WITH_TRANSFER or service is TRF", and && binds tighter than ||, so a new
            // registration or amend-renewal with a country plate number also qualifies.
            if (!(!StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { SupplementServiceTypes.ADD_WITH_TRANSFER })
                    && !StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.TRF })
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                            || !StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.TRF })))
                    || (isNewRegistrantTransaction || isAmendRenwlTransaction)
                    && StringUtils.isNotEmpty(newVehicle.getCountryPlateNumber())) {

                // This guard recurs below: it fails only when the computation type is error
                // correction and the EOD level is "Distance", both matched without case.
                if (!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE)
                        && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                                || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))) {
                    feeTypes.Add(AdminFeeTypesInFees.TransferFee);
                }
            }

            // Every replace-plate case needs a plate replacement plus one of the listed
            // transaction kinds or supplement types.
            if (isReplacePlateTransaction && (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] { SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DUPLICATE_PLATE })
                    || isPurveyanceTransaction || isAmendTransaction || isServiceTransferTransaction || isAmendRenwlTransaction)) {

                if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                        || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")) {
                    feeTypes.Add(AdminFeeTypesInFees.ReplacePlate);
                }
            }

            if (isReplacePlateTransaction && !StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.DELETE_VEHICLE })
                    && StringUtils.equalsIgnoreCase(newVehicle.LogoPlateF, "Y") && !request.getQuery().DefaultPlateF) {

                if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                        || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")) {
                    // A logo plate supersedes the replace-plate charge, so ReplacePlate, added at
                    // most once above, is removed when LogoPlateFee is added.
                    feeTypes.Add(AdminFeeTypesInFees.LogoPlateFee);
                    // as per OH-37, need to remove ReplacePlaste Fee from the Fees list //OCT-2015 Re-aligned for milestone 9 
                    if (feeTypes.Contains(AdminFeeTypesInFees.ReplacePlate)) {
                        feeTypes.Remove(AdminFeeTypesInFees.ReplacePlate);
                    }
                }
            }

            // PlateFee is added for every plate replacement except vehicle deletion, including
            // logo plate cases.
            if (isReplacePlateTransaction && !StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.DELETE_VEHICLE })) {

                if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                        || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")) {
                    feeTypes.Add(AdminFeeTypesInFees.PlateFee);
                }
            }

            // Operator precedence groups this as tear condition AND (plate-issuing transaction
            // with a plate replacement, OR a duplicate cab card service), so a duplicate cab card
            // qualifies without a plate replacement.
            if ((newVehicle.TearInd == "Y" || request.getQuery().TearFlag)
                    // Mileston #19 - if pllate is being issued, TA Fees need to be charged.
                    && ((isNewRegistrantTransaction || isAmendRenwlTransaction || isAmendTransaction || StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.DUPLICATE_PLATE }))
                    && isReplacePlateTransaction || StringUtils.equalsIgnoreCaseOr(serviceType, new String[] { SupplementServiceTypes.DUPLICATE_CAB_CARD }))) {

                if (!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE)
                        && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                                || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))) {

                    // Set whenever this guard passes, even when the vehicle's TA fee override
                    // keeps TAFees out of the list; it later gates the BMV doubling.
                    isErrCorrection = true;

                    if (newVehicle.OverrideTAFee != "Y") {
                        feeTypes.Add(AdminFeeTypesInFees.TAFees);
                    }
                }
            }

            if (!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE)
                    && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                            || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))) {
                // BMV is added for any transaction except vehicle deletion or the error correction
                // with "Distance" case.
                feeTypes.Add(AdminFeeTypesInFees.BMV);
            }

            if (feeTypes != null && !"".Equals(feeTypes) && feeTypes.Count != 0) {

                // Rates are looked up for every listed type at once, for the Ixletec jurisdiction
                // and the bill receipt date reduced to year and month.
                Dictionary<String, Decimal> adminFeeMap = getAdminFees(feeTypes, Jurisdictions.IXLETEC, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));

                logger.Debug("AdminFeeMap = " + (adminFeeMap == null ? null : adminFeeMap.ToString()));

                // Any permissive tax rate returned by the lookup is discarded and replaced by the
                // vehicle's tax district amount.
                if (adminFeeMap.ContainsKey(AdminFeeTypesInFees.PermissiveTax))
                {

                    Decimal adminAmount = ServiceLocator.getInstance().getFeeDriver().getDistrictTax(newVehicle.TaxDistrictId);
                    // Registrations over 12 months pay 1.5 times the district tax, 7 to 12 months
                    // pay it unchanged, and 6 months or fewer pay half; with a district tax of 10,
                    // 18 months gives 15 and 6 months gives 5.
                    if (vehicleMonths > 12) {

                        adminAmount = adminAmount * (Decimal)1.5;
                    }
                    else if (vehicleMonths > 6) {

                    }
                    else {
                        adminAmount = adminAmount * (Decimal)0.5;
                    }
                    adminFeeMap[AdminFeeTypesInFees.PermissiveTax] = adminAmount;
                }

                //13774 [new ]
                if (isErrCorrection && isReplacePlateTransaction && feeTypes.Contains(AdminFeeTypesInFees.BMV)) {                    
                    // BMV is charged twice when a plate replacement also passed the tear guard; a
                    // looked-up BMV amount of 5 becomes 10.
                    adminFeeMap[AdminFeeTypesInFees.BMV] = 2 * adminFeeMap[AdminFeeTypesInFees.BMV];
                }
                // When no fee type applies, this line is skipped and the response's admin fee map
                // is left as it was.
                response.setAdminFeeMap(adminFeeMap);
            }
        }

    }
}
