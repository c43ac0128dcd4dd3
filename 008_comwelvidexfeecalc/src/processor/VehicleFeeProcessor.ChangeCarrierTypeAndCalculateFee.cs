/*
 * Computes vehicle fees for a request by turning its supplement type and service type into one fee
 * operation, running that operation, and then applying audit, credit-consumption and prior-fee
 * retrieval steps. calculateFee is the public entry point: it fills in unset query fields,
 * dispatches to ChangeCarrierType, onlyAdminFees or the other operation methods, and
 * post-processes the VehicleFeeResponse they return. ChangeCarrierType computes a new fee against
 * the new fleet and a credit against the old fleet, rounds both, and nets them into a final fee,
 * storing each intermediate figure in the response under HandCalcKeys entries. Several steps
 * change the request's Query and fleet objects in place, so callers see those changes after the
 * call. Jurisdiction checks decide which calculator methods and rounding rules apply.
 */
using System;
using System.Data.Common;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.factory;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.processor
{
    public partial class VehicleFeeProcessor : Processor
    {
        /// <summary>
        /// Calculate New and Credit Fees for Change Carrier Type
        /// ChangeCarrierType is used for when the Gross Vehicle Weight (GVW) changes which 
        /// causes the registration type to change (i.e. Private changed to Commercial or 
        /// vice versa).
        /// The highest registration type is the new reg type. 
        /// The Highest GVW is the new GVW.
        /// </summary>
        private VehicleFeeResponse ChangeCarrierType(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRequest = " + request);
            // Start Time
            long startTime = startProcess();

            // The Query belongs to the request, so the service type forced below stays set on the
            // request after this method returns.
            Query query = request.getQuery();

            // Force the query FeeCalcBusinessServce to CHANGE_CARRIER_TYPE for featureSet
            query.setFeeCalcBusinessService(ServiceTypes.CHANGE_CARRIER_TYPE);
            // Both fleets come from the request's fleet fee. The old fleet goes into the response
            // and into the credit calculation only, and the new fleet into the new-fee
            // calculation.
            FleetBase oldFleet = request.getFleetFee().getOldFleet();
            FleetBase newFleet = request.getFleetFee().getNewFleet();
            Jurisdiction jurisdiction = request.getJurisdiction();
            // The match is case-insensitive. The expiry is overwritten on the request's own old
            // fleet object, so the caller sees the change and the credit calculation later
            // receives the altered fleet.
            if (StringUtils.equalsIgnoreCaseOr(jurisdiction.getJurisdiction(),
                    "SK",
                    "BC",
                    "MB"))
            {
                //No fee impact if fleet expiry changes as per current rules.  Force the old fleet
                // expiry to the new fleet expiry so no calculations are present.
                oldFleet.setFleetExpiryMonth(newFleet.getFleetExpiryMonth());
                oldFleet.setFleetExpiryYear(newFleet.getFleetExpiryYear());
            }
            // The new-fee and credit-fee calculations both receive this new weight group and the
            // new vehicle. Only the fleet argument differs between them: newFleet on one side,
            // oldFleet on the other.
            WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();
            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            string serviceType = request.getVehicleFee().getServiceType();

            // The response is created before any calculation because the calculator methods below
            // receive it and write their figures into it. The old fleet is the fifth argument and
            // the sixth is null.
            VehicleFeeResponse response = new VehicleFeeResponse(query, jurisdiction, newFleet, newVehicle, oldFleet, null, serviceType);
            // This lookup sits outside the try block. Any exception it raises therefore skips the
            // catches below and leaves the method with no response.
            VehicleFeeCalculator vehicleFeeCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), newVehicle.getFeeComputationDateAsDate());
            logger.Debug("VehicleFeeCalculator = " + vehicleFeeCalculator.ToString());
            // If getCalculatorDate returns null, an empty string is stored instead.
            response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR, getCalculatorDate(vehicleFeeCalculator) ?? "");
            string changeDate = feeChangeDate(newVehicle.getFeeComputationDate(),
                jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR_CHANGE_DATE, changeDate);
            try
            {
                // A trailer gets a calculated fee only in the five listed jurisdictions, and only
                // when the request is for its base jurisdiction. Any other trailer records "0" as
                // the new fee before rounding. Non-trailers always go through getNewFees. These
                // checks use ==, which for strings is an ordinal, case-sensitive comparison,
                // unlike the StringUtils check above.
                if (trailerOrNot(newVehicle, query))
                {
                    if (((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL) ||
                         (jurisdiction.getJurisdiction() == Jurisdictions.DALVARO) ||
                         (jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL) ||
                         (jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN) ||
                         (jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA)) && request.isBaseJurisdiction())
                    {
                        vehicleFeeCalculator.getNewTrailerFee(query, newFleet, jurisdiction, weightGroup, newVehicle, response);
                    }
                    else
                    {
                        // No calculator method runs for this trailer; the zero before rounding is
                        // the only new-fee figure written here.
                        response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (0.ToString() ?? ""));
                    }
                }
                else
                {
                    vehicleFeeCalculator.getNewFees(query, newFleet, jurisdiction, weightGroup, newVehicle, response);
                }
                // A second calculator is fetched with the same jurisdiction and date. It performs
                // the credit calculation and the credit rounding. New-fee rounding and final-fee
                // rounding stay on vehicleFeeCalculator.
                VehicleFeeCalculator creditFeeCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), newVehicle.getFeeComputationDateAsDate());
                logger.Debug("VehicleFeeCalculator = " + creditFeeCalculator.ToString());

                // The same trailer and jurisdiction rule decides the credit side. Here the old
                // fleet is used, while the vehicle and weight group are still the new ones.
                if (trailerOrNot(newVehicle, query))
                {
                    if (((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL) ||
                         (jurisdiction.getJurisdiction() == Jurisdictions.DALVARO) ||
                         (jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL) ||
                         (jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN) ||
                         (jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA))&& request.isBaseJurisdiction())
                    {
                        creditFeeCalculator.getOldTrailerFee(query, oldFleet, jurisdiction, weightGroup, newVehicle, response);
                    }
                    else
                    {
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (0.ToString() ?? ""));
                    }                    
                }
                else
                {
                    creditFeeCalculator.getCreditFees(query, oldFleet, jurisdiction, weightGroup, newVehicle, response);
                }

                // NC only rounds the accumulated new fee to cents. Every other jurisdiction uses
                // roundLogic, which receives the vehicle, the response and the calculator itself.
                double roundedNewFee = 0;
                if (jurisdiction.getJurisdiction().Equals("NC"))
                {
                    roundedNewFee = vehicleFeeCalculator.roundToCents(response.getNewFees());
                }
                else
                {
                    roundedNewFee = vehicleFeeCalculator.roundLogic(newVehicle, response, vehicleFeeCalculator);
                }
                
                // Credit rounding follows the same split: NC rounds the response's credit total to
                // cents, and the others pass it through creditRoundLogic with the new vehicle.
                double roundedCreditFee = 0;

                if (jurisdiction.getJurisdiction().Equals("NC"))
                {
                    roundedCreditFee = creditFeeCalculator.roundToCents(response.getCreditFees());
                }
                else
                {
                    roundedCreditFee = creditFeeCalculator.creditRoundLogic(newVehicle, response.getCreditFees());
                }
                // CREDIT_FEE_AFTER_ROUND holds the rounded credit before it is capped at the new
                // fee. double.ToString uses the current culture, so every stored figure follows
                // the thread's number format.
                response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, roundedCreditFee.ToString() ?? "");
                // The credit is capped at the new fee. For example, a new fee of 100 and a credit
                // of 120 give a credit of 100 and a final fee of 0. For NC and CA, the
                // CREDIT_FINAL_FEE recorded at this point is always 0.0; it is replaced further
                // down once the credit is derived again from the rounded final fee.
                if (roundedCreditFee > roundedNewFee)
                {
                    roundedCreditFee = roundedNewFee;
                    if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, 0.0.ToString() ?? "");
                    }
                    else
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, roundedCreditFee.ToString() ?? "");
                    }
                }
                else if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                {
                    response.set(HandCalcKeys.CREDIT_FINAL_FEE, 0.0.ToString() ?? "");
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FINAL_FEE, roundedCreditFee.ToString() ?? "");
                }

                // FINAL_FEE_COMPUTE records the subtraction as text. For example, a new fee of 100
                // and a credit of 40 are stored as "100-40", and the final fee before rounding is
                // 60.
                double roundedFinalFee = roundedNewFee - roundedCreditFee;
                response.set(HandCalcKeys.FINAL_FEE_COMPUTE, roundedNewFee.ToString() + "-" + roundedCreditFee.ToString());
                if (roundedFinalFee < 0)
                {
                    roundedFinalFee = 0;
                }
                response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, (roundedFinalFee.ToString() ?? ""));

                // NC rounds the final fee with the new-fee calculator's creditRoundLogic, and
                // every other jurisdiction uses roundFee. Either kind of rounding can make the
                // final fee differ from new minus credit.
                if (jurisdiction.getJurisdiction().Equals("NC"))
                {
                    roundedFinalFee = vehicleFeeCalculator.creditRoundLogic(newVehicle, roundedFinalFee);
                }
                else
                {
                    roundedFinalFee = vehicleFeeCalculator.roundFee(roundedFinalFee);
                }

                // For NC and CA, the credit is derived again so that new minus credit equals the
                // rounded final fee. If rounding lifted the final fee above the new fee, the
                // credit comes out negative; the new fee is then raised by that amount and the
                // credit becomes zero. Suppose new is 50, credit is 0 and the final rounds to 51:
                // the credit becomes -1, so new becomes 51 and credit 0. Other jurisdictions keep
                // the capped credit unchanged.
                if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                {
                    roundedCreditFee = (roundedNewFee - roundedFinalFee);
                    if (roundedCreditFee < 0)
                    {
                        roundedNewFee = (roundedNewFee - roundedCreditFee);
                        roundedCreditFee = (roundedCreditFee - roundedCreditFee);
                        response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, (roundedNewFee.ToString() ?? ""));
                    }
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, (roundedCreditFee.ToString() ?? ""));
                    response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, roundedNewFee.ToString() + "-" + roundedCreditFee.ToString());
                    response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, roundedFinalFee.ToString() ?? "");
                }
                // These writes apply to every jurisdiction and carry the figures as they stand
                // after the NC/CA adjustment.
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, (roundedNewFee.ToString() ?? ""));
                response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, (roundedFinalFee.ToString() ?? ""));
                response.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, (roundedFinalFee.ToString() ?? ""));
                // roundFinalFees runs after the three rounded figures are in the response and
                // before the admin fee. It receives them together with the jurisdiction, the
                // request and the response.
                vehicleFeeCalculator.roundFinalFees(roundedNewFee, roundedCreditFee, roundedFinalFee, 0, jurisdiction, response, true, request);

                vehicleFeeCalculator.calculateAdminFee(request, response);
                // The base-vehicle comparison runs only when the query's base jurisdiction equals
                // the request's jurisdiction (case-sensitive Equals) and that jurisdiction is one
                // of the nine listed, matched case-insensitively.
                if (query.getBaseJurisdiction().Equals(request.getJurisdiction().getJurisdiction()) && 
                    StringUtils.equalsIgnoreCaseOr(request.getJurisdiction().getJurisdiction(), Jurisdictions.NEW_YORK, Jurisdictions.DALVARO, 
                    Jurisdictions.TALNOFEN, Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL, Jurisdictions.IXTAVAN, Jurisdictions.WEST_VIRGINIA,
                    Jurisdictions.MISSOURI, Jurisdictions.MANITOBA))
                {
                compareFeeAndCreditForBaseVehFee(response, query);
                }

            }
            catch (DbException e)
            {
                // A database error records a severe report and an error response built from the
                // new fleet and vehicle. Control then goes on to the common exit logging and
                // return, so the caller still receives the response object.
                Console.WriteLine(e.StackTrace);
                reportSevere(request);
                response.setErrorResponse(
                    ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, newVehicle, serviceType, e));
                endProcess(startTime, jurisdiction.getJurisdiction(), newVehicle.getVehicleId());
            }
            catch (Exception e)
            {
                // Every other exception raised inside the try, including those from calculator
                // methods, ends up here, so nothing inside the try is rethrown.
                reportSevere(request);
                Console.WriteLine(e.StackTrace);
                // The jurisdiction and date for the log message are read from the caught exception.
                // No error response is set in this case.
                if (e is FeeCalculatorNotFoundException)
                {
                    logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
                    logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
                }
                else
                {
                    response.setErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, newVehicle, serviceType, e));
                }
            }
            // Figures written before a failure stay in the response alongside any error response.
            logger.Debug("VehicleFeeResponse = " + response);
            //End Process
            endProcess(startTime, jurisdiction.getJurisdiction(), newVehicle.getVehicleId());
            logger.Debug("EXIT");
            return response;
        }

        /// <summary>
        /// process for calculating fee for CHANGE CARRIER and ADD_VEHICLE,DELETE_VEHICLE,AMEND_VEHICLE
        /// </summary>
        /// <param name="request">request</param>
        /// <returns></returns>
        public VehicleFeeResponse calculateFee(VehicleFeeRequest request)
        {
            // This method can return null. That happens for a SIMPLE-style audit or error
            // correction with no stored fee record, for a SIMPLE-style request that
            // calculateAuditFee does not fill in, and for an operation name that matches none of
            // the eight branches.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRequest = " + request);
            String supplementType = request.getSupplementType();
            String serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            // A missing computation type or EOD level defaults to "Normal" on the request's own
            // query. Every later check, and the caller, see the defaulted values.
            if (request.getQuery().getFeeComputationType() == null)
            {
                request.getQuery().setFeeComputationType("Normal");
            }
            if (request.getQuery().getEodLevel() == null)
            {
                request.getQuery().setEodLevel("Normal");
            }

            VehicleFeeResponse response = null;
            VehicleFeeRecord feeRecord = null;

            string vehicleType = "";
            vehicleType = request.getVehicleFee().getNewVehicleBase().getVehicleType();
            // getFeeCalcServiceType turns the supplement type, service type and new vehicle into
            // an operation name. A null or empty result skips all processing and ends in the
            // exception at the bottom of this method.
            string feeCalcOperation = getFeeCalcServiceType(supplementType, serviceType, request.getVehicleFee().getNewVehicleBase());
            logger.Debug($"FeeCalcOperation:{feeCalcOperation} SupplementType:{supplementType} ServiceType:{serviceType}");
            if (feeCalcOperation != null && !"".Equals(feeCalcOperation))
            {
                try
                {
                    // For audits and error corrections, the stored fee record is looked up by
                    // jurisdiction code in the new vehicle's fee list. For every other computation
                    // type feeRecord stays null, which later turns off the audit-fee step and the
                    // NEW_FEE_AFTER_AUDIT write.
                    if (StringUtils.equalsIgnoreCaseOr(request.getQuery().getFeeComputationType(),
                        FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                    {
                        feeRecord = request.getVehicleFee().getNewVehicleBase().getVehicleFeeList().get(request.getJurisdiction().getJurisdiction());

                        // A SIMPLE-style request with no stored record returns null at once,
                        // before any operation, credit or retrieval step runs.
                        if (StringUtils.equalsIgnoreCase(
                                request.getQuery().getFeeComputationStyle(), FeeComputationStyles.SIMPLE)
                            && feeRecord == null)
                        {
                            return response;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the lookup goes on to the caller.
                    throw ex;
                }

                // SIMPLE style skips the operation calculation entirely, so the response stays
                // null unless a later step sets it. In that case null is returned.
                if (!StringUtils.equalsIgnoreCase(request.getQuery().getFeeComputationStyle(), FeeComputationStyles.SIMPLE))
                {
                    // Operation names are matched with case-sensitive Equals against the
                    // ServiceTypes constants, and only the first match runs.
                    if (ServiceTypes.ADD_VEHICLE.Equals(feeCalcOperation))
                    {
                        response = addVehicle(request);
                    }
                    else if (ServiceTypes.DELETE_VEHICLE.Equals(feeCalcOperation))
                    {
                        response = deleteVehicle(request);
                    }
                    else if (ServiceTypes.AMEND_VEHICLE.Equals(feeCalcOperation))
                    {
                        response = amendVehicle(request);
                    }
                    else if (ServiceTypes.WEIGHT_CHANGE.Equals(feeCalcOperation))
                    {
                        response = weightChange(request);
                    }
                    else if (ServiceTypes.PLATE_TRANSFER.Equals(feeCalcOperation))
                    {
                        response = plateTransfer(request);
                    }
                    else if (ServiceTypes.CHANGE_CARRIER_TYPE.Equals(feeCalcOperation))
                    {
                        response = ChangeCarrierType(request);
                    }
                    else if (ServiceTypes.FLEET_TRANSFER.Equals(feeCalcOperation))
                    {
                        response = fleetTransfer(request);
                    }
                    else if (ServiceTypes.ADMIN_FEES.Equals(feeCalcOperation))
                    {
                        response = onlyAdminFees(request);
                    }
                }
                // Only AUDIT, not ERROR_CORRECTION, replaces the response with the result of
                // calculateAuditFee, and only when a stored record was found. calculateAuditFee
                // receives the operation's response, which is null under SIMPLE style.
                if (StringUtils.equalsIgnoreCase(request.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    if (feeRecord != null)
                    {
                        response = calculateAuditFee(request, response, feeRecord);
                    }
                }
                if (response == null)
                {
                    return response;
                }
                // NEW_FEE_AFTER_AUDIT is taken from the stored fee amount, for trailers in the
                // base jurisdiction, when the request is an audit or the EOD level is Mileage or
                // Fleet. feeRecord is loaded only for audits and error corrections, so a
                // Normal-type request with a Mileage or Fleet EOD level never reaches this write.
                if ((StringUtils.equalsIgnoreCase(request.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT) || StringUtils.equalsIgnoreCaseOr(response.getQuery().getEodLevel(), "Mileage", "Fleet")) && trailerOrNot(request.getVehicleFee().getNewVehicleBase(), request.getQuery()))
                {
                    if (request.getJurisdiction().getJurisdiction().Equals(request.getQuery().getBaseJurisdiction()) && feeRecord != null)
                    {
                        response.set(HandCalcKeys.NEW_FEE_AFTER_AUDIT, (feeRecord.getFeeAmount().ToString() ?? ""));
                    }
                }
                // This reads response, which is not null at this point.
                response.setImplementationType(feeCalcOperation);

                // writeResponse receives the response after its implementation type is set and
                // before the credit and retrieval steps below run. Error responses set by those
                // steps therefore come after this call.
                writeResponse(response, request.getVehicleFee().getNewVehicleBase(), request.getQuery());

                // Credits are consumed only for ADD_VEHICLE, for IXTAVAN-based AMEND_VEHICLE, and
                // for BRITISH_COLUMBIA-based plate transfer, fleet transfer or amend.
                if (ServiceTypes.ADD_VEHICLE.Equals(feeCalcOperation) 
                    || ((StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.IXTAVAN) 
                        && ServiceTypes.AMEND_VEHICLE.Equals(feeCalcOperation)) 
                    || (StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA) 
                        && StringUtils.equalsIgnoreCaseOr(feeCalcOperation, ServiceTypes.PLATE_TRANSFER, ServiceTypes.FLEET_TRANSFER, ServiceTypes.AMEND_VEHICLE))) )
                {
                    // The calculator is looked up again by jurisdiction and fee computation date.
                    // This call is outside any try, so its exceptions go to the caller.
                    VehicleFeeCalculator vehicleFeeCalculator = FeeCalculatorFactory.getFeeCalculator(
                    request.getJurisdiction().getJurisdiction(),
                    request.getVehicleFee().getNewVehicleBase().getFeeComputationDateAsDate());

                    // && binds tighter than ||, so each line pairs one of the ten jurisdictions
                    // with the base-jurisdiction check. The == comparisons are case-sensitive.
                    if (request.getJurisdiction().getJurisdiction() == Jurisdictions.NEW_YORK && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.TALNOFEN && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.SYNEVEL && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.PELLAVEL && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.WEST_VIRGINIA && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.IXTAVAN && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.IXLETEC && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.MISSOURI && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.MANITOBA && request.isBaseJurisdiction() ||
                        request.getJurisdiction().getJurisdiction() == Jurisdictions.FLORIDA && request.isBaseJurisdiction())
                    {
                            // Error corrections use the error-correction credit routine, audits
                            // consume nothing, and every other computation type, including the
                            // "Normal" default, calls consumeCreditFee.
                            if (StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION))
                            vehicleFeeCalculator.consumeCreditFeeForErrorCorrection(request);
                        else if (!StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT))
                            vehicleFeeCalculator.consumeCreditFee(request);
                    }

                    // As base jurisdiction, BRITISH_COLUMBIA calculates a PST credit into the
                    // response rather than consuming credit, with the same three-way split on
                    // computation type.
                    if (request.getJurisdiction().getJurisdiction() == Jurisdictions.BRITISH_COLUMBIA && 
                        request.isBaseJurisdiction())
                    {
                        if (StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION))
                            vehicleFeeCalculator.calculatePSTCreditForErrorCorrection(request, response);
                        else if (!StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT))
                            vehicleFeeCalculator.calculatePSTCredit(request, response);
                    }
                }
                
                // Plate transfers additionally consume credit in the listed jurisdictions. For
                // IXTAVAN and PELLAVEL this can run in addition to the block above when the operation
                // matches both conditions.
                if (StringUtils.equalsIgnoreCase(ServiceTypes.PLATE_TRANSFER, feeCalcOperation))
                {
                    // This lookup is also outside any try, so its exceptions reach the caller.
                    VehicleFeeCalculator vehicleFeeCalculator = FeeCalculatorFactory.getFeeCalculator(
                    request.getJurisdiction().getJurisdiction(),
                    request.getVehicleFee().getNewVehicleBase().getFeeComputationDateAsDate());

                    // The four jurisdictions are matched case-insensitively, and each only as base
                    // jurisdiction. The computation-type split is the same as in the credit block
                    // above.
                    if ((StringUtils.equalsIgnoreCaseOr(request.getJurisdiction().getJurisdiction(),
                            Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL,Jurisdictions.WEST_VIRGINIA,Jurisdictions.IXTAVAN)) && request.isBaseJurisdiction())
                    {
                        if (StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION))
                            vehicleFeeCalculator.consumeCreditFeeForErrorCorrection(request);
                        else if (!StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT))
                            vehicleFeeCalculator.consumeCreditFee(request);
                    }
                }
                // Audits and error corrections fetch previously calculated fees through the fee
                // driver from the service locator. The computation type is read from the
                // response's query, which can differ from the request's query if calculateAuditFee
                // returned a response built on another query.
                if(StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(),FeeComputationTypes.ERROR_CORRECTION,FeeComputationTypes.AUDIT))
                {
                    Query query = request.getQuery();
                    Jurisdiction jurisdiction = request.getJurisdiction();
                    VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
                    // conversionCheck is true when the new fleet's effective date is earlier than
                    // the query's ConversionDt. It is used only in the SYNEVEL deletion-audit rule
                    // below.
                    bool conversionCheck = request.getFleetFee().getNewFleet().getEffectiveDate() < request.getQuery().ConversionDt;

                    var feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    try
                    {
                        // A SYNEVEL base audit of a vehicle deletion skips retrieval of earlier
                        // fees, unless it is pre-conversion and combined, in which case retrieval
                        // still happens.
                        if (StringUtils.equalsIgnoreCase(request.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT)
                            && request.getJurisdiction().getJurisdiction() == Jurisdictions.SYNEVEL 
                            && request.isBaseJurisdiction() 
                            && StringUtils.equalsIgnoreCase(request.getVehicleFee().getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)
                            && (!conversionCheck || (response.getQuery().getSupplementType() != SupplementServiceTypes.COMBINED)) ){}
                                //do nothing
                        else{
                                // Regular fees are fetched first, and special fees afterwards
                                // unless the style is SIMPLE.
                                feeDriver.returnPreviouslyCalcFeesForECorrOrAudit(query, newVehicle, jurisdiction);

                                if (!StringUtils.equalsIgnoreCase(request.getQuery().getFeeComputationStyle(),
                                        FeeComputationStyles.SIMPLE))
                                {
                                    //SpecialFee condition. To rerieve
                                    //the value from VEHICLE_SPEC_FEE table if exists.
                                    feeDriver.returnPreviouslyCalcSpecialFeesForECorrOrAudit(query, newVehicle, jurisdiction);
                                }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure in either retrieval becomes an error response on the returned
                        // object instead of being thrown.
                        response.setErrorResponse(
                            ErrorResponseUtil.getErrorResponse(response, e, "Error while inserting record in to VehicleFee for credit"));

                    }
                }
                // No extension calculations for Supplement Type Renewal or STR:
                else if (!StringUtils.equalsIgnoreCaseOr(
                             supplementType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.STR, SupplementServiceTypes.DELETE_VEHICLE))
                {
                    // Reached only when the computation type is neither audit nor error
                    // correction. DELETE_VEHICLE supplements are excluded here as well as RENEWAL
                    // and STR.
                    VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
                    try
                    {
                        if (request.getJurisdiction().getJurisdiction().Equals(ConfigManager.getProperty(ConfigManager.DRIVER_CONFIG, "BASE_JURISDICTION")))
                        {
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure while reading the configuration property becomes an error
                        // response instead of being thrown.
                        response.setErrorResponse(
                            ErrorResponseUtil.getErrorResponse(response, e, "Error while calculating lateInterestOrPenalty"));
                    }
                }
            }
            else
            {
                // Thrown when getFeeCalcServiceType gives null or an empty string. The message
                // names both the supplement type and the service type.
                throw new Exception(string.Format("Fee operation not found for Supplement Type: {0}, Service Type: {1}", supplementType, serviceType));
            }

            // Error responses set during the credit or retrieval steps come back on this object.
            return response;
        }

        /// <summary>
        /// determines if calculation is required based on the default penalty type
        /// </summary>
        /// <param name="request">request</param>
        /// <returns></returns>
        private bool feeCalculationRequired(VehicleFeeRequest request)
        {
            return false;
        }

        /// <summary>
        /// Calculate and Credit Fees for only Admin Fee operation present in the featureSet for a jurisdiction on a specific effective date
        /// </summary>
        /// <param name="request">request</param>
        /// <returns></returns>
        private VehicleFeeResponse onlyAdminFees(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRequest = " + request);
            // Start Time
            long startTime = startProcess();

            // The ADMIN_FEES service type is set on the request's own query and stays set after
            // this method returns.
            Query query = request.getQuery();

            // Force the query FeeCalcBusinessServce to ADMIN_FEES for featureSet
            query.setFeeCalcBusinessService(ServiceTypes.ADMIN_FEES);  

            FleetBase newFleet = request.getFleetFee().getNewFleet();
            Jurisdiction jurisdiction = request.getJurisdiction();

            WeightGroupBase weightGroup = request.getWeightGroup().getNewWeightGroup();
            VehicleBase vehicle = request.getVehicleFee().getNewVehicleBase();
            DateTime effectiveDate = vehicle.getFeeComputationDateAsDate();
            string serviceType = request.getVehicleFee().getServiceType();
            // The old-fleet argument and the sixth argument are null; only calculateAdminFee
            // writes into this response.
            VehicleFeeResponse response = new VehicleFeeResponse(query, jurisdiction, newFleet, vehicle, null, null, serviceType);
            
            logger.Debug("********************* Fee Calculation - Calculating Only Admin Fees - START ******************");
	        logger.Debug(" INPUT FOR FEE CALCULATION :\n" +
			" Query =[" + query +
			"],\n Vehicle = [" + vehicle +
			"],\n FleetBase = [" + newFleet +
			"],\n WeightGroupBase = [" + weightGroup +
			"],\n EffectiveDate = [" + effectiveDate + "]");

            try
            {
                // Here the calculator lookup is inside the try, so any exception from it is
                // handled by the catches below instead of reaching the caller.
                VehicleFeeCalculator vehicleFeeCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), effectiveDate);
                logger.Debug("VehicleFeeCalculator = " + vehicleFeeCalculator);
                vehicleFeeCalculator.calculateAdminFee(request, response);
            }
            catch (DbException e)
            {
                reportSevere(request);
                response.setErrorResponse(
                    ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, vehicle, serviceType, e));
            }
            catch (Exception e)
            {
                reportSevere(request);
                // A FeeCalculatorNotFoundException is only logged, at error and debug level, and
                // this method sets no error response for it. Every other exception gets an error
                // response after the severe report.
                if (e is FeeCalculatorNotFoundException)
                {
                    logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
                    logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
                }
                else
                {
                    response.setErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, vehicle, serviceType, e));
                }
            }
            // endProcess runs on every path through this method, including after a caught
            // exception.
            logger.Debug("VehicleFeeResponse = " + response);
            //End Process
            endProcess(startTime, jurisdiction.getJurisdiction(), vehicle.getVehicleId());
            logger.Debug("********************* Fee Calculation - Calculating Only Admin Fees - COMPLETE ******************");
            logger.Debug("EXIT");
            return response;
        }
    }
}
