/*
 * Computes a plate transfer fee as the new vehicle's fee minus a credit for the old vehicle, with
 * every intermediate value written into one VehicleFeeResponse under HandCalcKeys. It runs in two
 * guarded phases. The first picks a calculator for the new vehicle by jurisdiction and fee
 * computation date, then computes new, second-half, back and penalty fees. The second picks a
 * calculator for the old vehicle, computes the credit and applies the cap and excess rules for
 * each jurisdiction. It then derives the final fee and hands it to the new calculator for final
 * rounding and the admin fee. The new side must run first, because the credit rules read the new
 * fee components that the first phase leaves in the response.
 */
using System;
using System.Data.Common;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.factory;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.processor
{
    public partial class VehicleFeeProcessor : Processor
    {
        /*
         * plateTransfer() method is for Vehicle Plate Transfer fee calculations. 
         * Inputs: VehicleFeeRequest.
         * Output: VehicleFeeResponse
         */
        public VehicleFeeResponse plateTransfer(VehicleFeeRequest request)
        {
            // startProcess returns a start marker that is passed to endProcess on each return
            // path: the two early returns in the first phase's catch blocks and the single return
            // at the end.
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRequest = " + request);
            long start = startProcess();

            /* Step 1. Assign all the queries, fleet, weightgroup, vehicle, jurisdiction.*/
            Query query = request.getQuery();
            // The service type is stamped on the query before anything else reads it, since the
            // same query object is passed to the response and to every calculator call.
            query.setFeeCalcBusinessService(ServiceTypes.PLATE_TRANSFER);
            // Only the new fleet is taken from the request; the credit calls for the old vehicle
            // further down also receive this same new fleet.
            FleetBase fleetFeeNew = request.getFleetFee().getNewFleet();
            Jurisdiction jurisdiction = request.getJurisdiction();
            WeightGroupBase weightGroupNew = request.getWeightGroup().getNewWeightGroup();
            WeightGroupBase weightGroupOld = request.getWeightGroup().getOldWeightGroup();
            VehicleBase vehicleNew = request.getVehicleFee().getNewVehicleBase();
            VehicleBase vehicleOld = request.getVehicleFee().getOldVehicleBase();
            string serviceType = request.getVehicleFee().getServiceType();
            // The response is created before either try block so that both phases and all four
            // catch blocks have one object to fill or attach an error to.
            VehicleFeeResponse response = new VehicleFeeResponse(query, jurisdiction, fleetFeeNew, vehicleNew, null, vehicleOld, serviceType);
            // The new calculator is declared outside the first try block because the second phase
            // still uses it to round the new fee, the excess amounts and the final fees.
            VehicleFeeCalculator feeCalculatorNew = null;
            double newFeeNow = 0;

            try
            {
                // For an Velvania base registration, the old fuel type and supplement effective
                // date are copied onto the new vehicle. This must happen before the calculator
                // runs, since the new vehicle carries them into the fee.
                if (jurisdiction.getJurisdiction() == Jurisdictions.VELVANIA && request.isBaseJurisdiction())
                {
                    vehicleNew.OldFuelType = vehicleOld.getFuelType();
                    vehicleNew.setVehSuppEffDtWhenAdded(vehicleOld.getVehSuppEffDtWhenAdded());
                }
                // The factory selects a calculator from the jurisdiction and the new vehicle's
                // computation date; when none matches, the FeeCalculatorNotFoundException is
                // handled by the general catch below and the method returns early.
                feeCalculatorNew = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), vehicleNew.getFeeComputationDateAsDate());
                logger.Debug("VehicleFeeCalculator = " + feeCalculatorNew.ToString());
                // The null-coalescing fallback means the calculator key is always written, as an
                // empty string when getCalculatorDate returns null.
                response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR, getCalculatorDate(feeCalculatorNew) ?? "");
                string strChangeDate = feeChangeDate(vehicleNew.getFeeComputationDate(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR_CHANGE_DATE, strChangeDate);
                // A trailer's new fee is computed only for the listed jurisdictions and only when
                // this is the base jurisdiction; any other trailer gets a recorded new fee of 0
                // before rounding.
                if (trailerOrNot(vehicleNew, query))
                {
                    if ((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL || jurisdiction.getJurisdiction() == Jurisdictions.DALVARO || jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL || jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN || jurisdiction.getJurisdiction() == Jurisdictions.MISSOURI || jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA) && request.isBaseJurisdiction())
                    {
                        feeCalculatorNew.getNewTrailerFee(query, fleetFeeNew, jurisdiction, weightGroupNew, vehicleNew, response);
                    }
                    else
                    {
                        // Concatenating 0 with an empty string stores the text "0", matching the
                        // string values written under the other keys.
                        response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, 0 + "");
                    }
                }
                else
                {
                    // getNewFees fills the response with the new fee and its components, which the
                    // credit rules in the second phase later read back.
                    feeCalculatorNew.getNewFees(query, fleetFeeNew, jurisdiction, weightGroupNew, vehicleNew, response);
                    // For an Zallerel base registration of more than six months the new fee is
                    // calculated twice. The second-half flag must be set before the second call so
                    // that it yields the second-half fees. Both calls write into the same
                    // response.
                    if (vehicleNew.getMonths() > 6 && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction()) && jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL)
                    {
                        vehicleNew.setSecondHalfFlag("Y");
                        // The second-half key is recorded with an empty value before the repeated
                        // calculation, so that it comes ahead of the figures written by the second
                        // call.
                        response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_CALCULATION, "");
                        feeCalculatorNew.getNewFees(query, fleetFeeNew, jurisdiction, weightGroupNew, vehicleNew, response);
                        // The second-half fees are read only after the second call, because that
                        // is the call that accumulates them into the response.
                        double newSecondHalfFee = feeCalculatorNew.roundFee(response.getSecondHalfFees());
                        response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_AFTER_ROUND, newSecondHalfFee + "");
                    }
                }
                // Back fees and penalties are considered only when the current jurisdiction
                // matches the query's base jurisdiction (ignoring case) and the computation type
                // is neither error correction nor audit.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction()) && !StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.AUDIT))
                {
                    // For Zallerel, a back fee and penalty are charged only when both the back-fee
                    // months and the back-fee weight are positive.
                    if (query.getBaseJurisdiction().Equals(Jurisdictions.ZALLEREL) && (response.getNewVehicle().getBackFeeMonth() > 0 && response.getNewVehicle().getBackFeeWeight() > 0))
                    {
                        // Each back fee or penalty section gets an empty marker key first, then
                        // the calculator fills the response and the total is rounded by the same
                        // calculator.
                        response.set(HandCalcKeys.NEW_BACK_FEE_CALCULATION, "");
                        feeCalculatorNew.getBackFee(query, fleetFeeNew, jurisdiction, weightGroupNew, vehicleNew, response);
                        newFeeNow = feeCalculatorNew.roundFee(response.getBackFees());
                        response.set(HandCalcKeys.NEW_BACK_FEE_AFTER_ROUND, newFeeNow + "");
                        response.set(HandCalcKeys.NEW_PENALTY_FEE_CALCULATION, "");
                        feeCalculatorNew.getPenaltyFee(query, fleetFeeNew, jurisdiction, weightGroupNew, vehicleNew, response);
                        response.set(HandCalcKeys.NEW_PENALTY_FEE_AFTER_ROUND, feeCalculatorNew.roundFee(response.getPenaltyFees()) + "");
                    }
                    else if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && response.getNewVehicle().getBackFeePenaltyDt() != DateTime.MinValue && response.getNewVehicle().getPurchaseDate().CompareTo(response.getNewVehicle().getFeeComputationDateAsDate().AddDays(-60)) <= 0 && (response.getNewVehicle().NewDalvaroTitleReq == "Y" || query.IsInternal))
                    {
                        response.set(HandCalcKeys.NEW_BACK_FEE_CALCULATION, "");
                        feeCalculatorNew.getBackFee(query, fleetFeeNew, jurisdiction, weightGroupNew, vehicleNew, response);
                        newFeeNow = feeCalculatorNew.roundFee(response.getBackFees());
                        response.set(HandCalcKeys.NEW_BACK_FEE_AFTER_ROUND, newFeeNow + "");
                    }
                }
            }
            catch (DbException e)
            {
                Console.WriteLine(e.StackTrace);
                reportSevere(request);
                // The error response is built from the new vehicle, because that is the side being
                // calculated when this phase fails.
                response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, fleetFeeNew, vehicleNew, serviceType, e));
                endProcess(start, jurisdiction.getJurisdiction(), vehicleNew.getVehicleId());
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                reportSevere(request);
                // When no calculator exists for the new vehicle, this branch only logs the
                // jurisdiction and date, and the response returns with whatever entries were
                // written before the failure and no error response attached.
                if (e is FeeCalculatorNotFoundException)
                {
                    logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
                    logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)e).getJurisdiction() + " AND EFFECTIVE DATE IS" + ((FeeCalculatorNotFoundException)e).getDate());
                }
                else
                {
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, fleetFeeNew, vehicleNew, serviceType, e));
                }
                endProcess(start, jurisdiction.getJurisdiction(), vehicleNew.getVehicleId());
                return response;
            }
            // The second phase computes the old vehicle's credit and combines it with the new fee.
            // It runs only when the first phase finished without an exception.
            try
            {
                // The old vehicle gets its own calculator, chosen by its own computation date, so
                // it can differ from the new one; the rounding of the credit uses this calculator,
                // while rounding of new and final fees uses the new one.
                VehicleFeeCalculator feeCalculatorOld = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), (vehicleOld.getFeeComputationDateAsDate()));
                logger.Debug("VehicleFeeCalculator = " + feeCalculatorOld.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR, getCalculatorDate(feeCalculatorOld) ?? "");
                string strChangeDate = feeChangeDate(vehicleOld.getFeeComputationDate(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR_CHANGE_DATE, strChangeDate);
                double newFeeRounded = 0;
                double newBaseFeeRounded;
                double newExcessFee;
                if (trailerOrNot(vehicleOld, query))
                {
                    // This list of jurisdictions differs from the one used for the new trailer
                    // fee. A trailer's credit is computed only for these jurisdictions when this
                    // is the base jurisdiction, and only if
                    // CheckBaseJuridictionCreditSkipCalculation does not ask for the step to be
                    // skipped.
                    if ((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL || jurisdiction.getJurisdiction() == Jurisdictions.DALVARO || jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL || jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN || jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA) && request.isBaseJurisdiction())
                    {
                        bool skipCalculation = CheckBaseJuridictionCreditSkipCalculation(request, query, vehicleNew, vehicleOld);
                        if (!skipCalculation)
                        {
                            feeCalculatorOld.getOldTrailerFee(query, fleetFeeNew, jurisdiction, weightGroupOld, vehicleOld, response);
                        }
                    }
                    else
                    {
                        // An old trailer outside those cases is recorded with a credit of 0 before
                        // rounding.
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, 0 + "");
                    }
                }
                else
                {
                    // For a NEW_YORK base registration, the old vehicle's months are capped at 12
                    // before the credit is computed, so 15 months are credited as 12; the change
                    // is made on the old vehicle object itself.
                    if (jurisdiction.getJurisdiction() == Jurisdictions.NEW_YORK && request.isBaseJurisdiction())
                    {
                        if (vehicleOld.getMonths() > 12)
                            vehicleOld.setMonths(12);
                    }
                    bool skipCalculation = CheckBaseJuridictionCreditSkipCalculation(request, query, vehicleNew, vehicleOld);
                    if (!skipCalculation)
                    {
                        // The credit fees are computed only when both gates agree: the skip check
                        // returns false and isCreditRequired returns true. Otherwise the credit
                        // amounts read below are whatever the response already holds.
                        if (isCreditRequired(fleetFeeNew, weightGroupNew, weightGroupOld, vehicleNew, vehicleOld, request.getJurisdiction().getJurisdiction(), request.getSupplementType(), query.getBaseJurisdiction(), query))
                        {
                            feeCalculatorOld.getCreditFees(query, fleetFeeNew, jurisdiction, weightGroupOld, vehicleOld, response);
                        }
                    }
                }

                // Under the NC code the new fee is rounded to cents; every other jurisdiction uses
                // the calculator's roundLogic, which also receives the vehicle and the response.
                if (jurisdiction.getJurisdiction().Equals("NC"))
                {
                    newFeeRounded = feeCalculatorNew.roundToCents(response.getNewFees());
                }
                else
                {
                    newFeeRounded = feeCalculatorNew.roundLogic(vehicleNew, response, feeCalculatorNew);
                }
                double oldFeeRounded = 0;
                newExcessFee = 0;
                // The tag-fee branch applies to a non-trailer new vehicle in its base jurisdiction
                // that has a positive county weight and a positive credit number, outside error
                // correction and audit. The new tag fee is added to the rounded credit. For
                // example, a credit of 200 and a tag fee of 35 give 235, with the compute entry
                // "200+35".
                if (!trailerOrNot(vehicleNew, query) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())
                    && vehicleNew.getCountyWeight() > 0 && vehicleNew.getCreditMmNumber() > 0 && !StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.AUDIT))
                {
                    feeCalculatorNew.getTagFees(query, fleetFeeNew, jurisdiction, weightGroupNew, vehicleNew, response);
                    newBaseFeeRounded = feeCalculatorNew.roundFee(response.getNewTagFees());
                    response.set(HandCalcKeys.NEW_COUNTY_FEE_AFTER_ROUND, newBaseFeeRounded + "");
                    oldFeeRounded = feeCalculatorOld.roundFee(response.getCreditFees());
                    response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, oldFeeRounded + "");
                    response.set(HandCalcKeys.CREDIT_TAG_FEE_COMPUTE, oldFeeRounded + "+" + newBaseFeeRounded);
                    oldFeeRounded = oldFeeRounded + newBaseFeeRounded;
                }
                else
                {
                    if (jurisdiction.getJurisdiction().Equals("NC"))
                    {
                        oldFeeRounded = feeCalculatorOld.roundToCents(response.getCreditFees());
                    }
                    else
                    {
                        // Outside NC the credit is rounded by the old calculator's
                        // creditRoundLogic, which receives the new vehicle rather than the old
                        // one.
                        oldFeeRounded = feeCalculatorOld.creditRoundLogic(vehicleNew, response.getCreditFees());
                    }
                }
                // This write replaces the value stored in the tag-fee branch, so in that case the
                // entry holds the credit plus the tag fee.
                response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, oldFeeRounded + "");
                bool newCondition = false;
                // The Ixtavan component rule applies only when Ixtavan is both base and current
                // jurisdiction and the new calculator's rules take effect on or after the date
                // shown.
                if (query.getBaseJurisdiction().Equals(Jurisdictions.IXTAVAN) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.IXTAVAN) && feeCalculatorNew.getRuleEffectiveDate() >= new DateTime(2018, 11, 1))
                {
                    newCondition = true;
                }
                // The credit is capped at the new fee, and the part over the cap is recorded as
                // excess. For example, a new fee of 300 against a credit of 450 gives a credit of
                // 300 and an excess of 150. The cap is skipped only when this is the base
                // jurisdiction and the base is one of the listed ones, or when the Ixtavan rule
                // applies. Those cases handle the excess by component further down.
                if (oldFeeRounded > newFeeRounded && (!query.getBaseJurisdiction().Equals(request.getJurisdiction().getJurisdiction()) || !StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.ELRERIA, Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL, Jurisdictions.VELVANIA, Jurisdictions.WEST_VIRGINIA, Jurisdictions.MANITOBA, Jurisdictions.BRITISH_COLUMBIA)) && !newCondition)
                {
                    double tmpOldFeeRounded = oldFeeRounded;
                    oldFeeRounded = newFeeRounded;
                    newExcessFee = tmpOldFeeRounded - oldFeeRounded;
                    response.set(HandCalcKeys.CREDIT_EXCESS_FEE, newExcessFee + "");
                    // For NC and CA the final credit is shown as 0 at this point, because the
                    // credit actually applied for them is derived again from the rounded final fee
                    // further down.
                    if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, 0 + "");
                    }
                    else
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, oldFeeRounded + "");
                    }
                    logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + oldFeeRounded + " Because (" + oldFeeRounded + ">" + newFeeRounded + ")");
                }
                else if (query.getBaseJurisdiction().Equals(Jurisdictions.SYNEVEL) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.SYNEVEL) && response.getWeightCreditFee() > response.getWeightFeeM())
                {
                    // Synevel reduces the credit by the whole weight excess, but reports that
                    // excess less one month of the old weight credit. For example, with a weight
                    // credit of 600, a new weight fee of 400 and 12 months, the excess is 200 and
                    // a month is 50. The credit drops by 200 and 150 is reported. The old
                    // vehicle's months must be nonzero here; with 0 the monthly share is infinite
                    // and the reported excess becomes 0.
                    double oldWeightFeeROUND = response.getWeightCreditFee();
                    double newWeightExcessFeeROUND = response.getWeightCreditFee() - response.getWeightFeeM();
                    oldFeeRounded = oldFeeRounded - newWeightExcessFeeROUND;
                    int months = vehicleOld.getMonths();
                    double mDivide = oldWeightFeeROUND / months;
                    if (newWeightExcessFeeROUND - mDivide > 0)
                    {
                        newWeightExcessFeeROUND = newWeightExcessFeeROUND - mDivide;
                    }
                    else
                    {
                        newWeightExcessFeeROUND = 0.0;
                    }
                    logger.Debug(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M + " = " + newWeightExcessFeeROUND + " Because (" + response.getWeightCreditFee() + ">" + response.getWeightFeeM() + ")");
                    response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(newWeightExcessFeeROUND) + "");
                    double weightFeeRounded = feeCalculatorNew.roundFee(response.getWeightFeeM());
                    response.set(HandCalcKeys.CREDIT_FINAL_FEE, weightFeeRounded);
                    logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + weightFeeRounded + " Because (" + response.getWeightCreditFee() + ">" + response.getWeightFeeM() + ")");
                }
                else if (query.getBaseJurisdiction().Equals(Jurisdictions.PELLAVEL) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.PELLAVEL))
                {
                    // For a trailer the excess amounts still reduce the credit, but the excess
                    // that is reported is rounded from 0.
                    bool trailerFlag = trailerOrNot(vehicleNew, query);
                    // Pellavel nets the weight and county excesses together. When one is positive
                    // and the other negative, the whole net goes to the positive one. For example,
                    // weight +100 and county -30 gives a weight excess of 70. Otherwise each
                    // positive part is taken on its own. If the net is not positive, the credit
                    // keeps its earlier rounded value.
                    newExcessFee = response.getWeightCreditFee() - response.getWeightFeeM() + response.getBaseCntyRegCreditM() - response.getBaseCntyRegM();
                    if (newExcessFee > 0)
                    {
                        double weightExcessFee_D = 0;
                        double cntyExcessFee_D = 0;
                        if (response.getWeightCreditFee() - response.getWeightFeeM() > 0 && response.getBaseCntyRegCreditM() - response.getBaseCntyRegM() < 0)
                        {
                            weightExcessFee_D = newExcessFee;
                        }
                        else if (response.getBaseCntyRegCreditM() - response.getBaseCntyRegM() > 0 && response.getWeightCreditFee() - response.getWeightFeeM() < 0)
                        {
                            cntyExcessFee_D = newExcessFee;
                        }
                        else
                        {
                            weightExcessFee_D = response.getWeightCreditFee() - response.getWeightFeeM();
                            cntyExcessFee_D = response.getBaseCntyRegCreditM() - response.getBaseCntyRegM();
                        }

                        // The Pellavel credit starts again from the unrounded credit fees, not
                        // from the rounded value computed above, and each positive excess is
                        // subtracted from it.
                        oldFeeRounded = response.getCreditFees();

                        if (weightExcessFee_D > 0)
                        {
                            oldFeeRounded = oldFeeRounded - weightExcessFee_D;
                            response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(((trailerFlag == true) ? 0 : weightExcessFee_D)) + "");
                        }
                        if (cntyExcessFee_D > 0)
                        {
                            oldFeeRounded = oldFeeRounded - cntyExcessFee_D;
                            response.set(HandCalcKeys.OLD_CNTY_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(((trailerFlag == true) ? 0 : cntyExcessFee_D)) + "");
                        }
                    }
                    // When the net excess is not positive, this stores the rounded credit that was
                    // computed before this branch.
                    response.set(HandCalcKeys.CREDIT_FINAL_FEE, oldFeeRounded);
                }
                else if (newCondition)
                {
                    compareFeeAndCreditForBaseVehFee(response, query);
                    // Under the Ixtavan rule the credit is the sum of the component credits, read
                    // after the comparison with the base vehicle fee has been made.
                    double tmpOldFee = response.getWeightCreditFee() + response.getTaxRateCreditFee() + response.getTrailerCreditFee() + response.getCountyCreditFee() + response.getVehicleHighwayCreditFee() + response.getHybridCreditFee() + response.getElectricCreditFee();
                    oldFeeRounded = tmpOldFee;
                    response.set(HandCalcKeys.CREDIT_FINAL_FEE, tmpOldFee);
                }
                else if (query.getBaseJurisdiction().Equals(Jurisdictions.WEST_VIRGINIA))
                {
                    // For a West Virginia base, the component rule applies only when West Virginia
                    // is also the current jurisdiction. After the comparison with the base vehicle
                    // fee, the credit becomes the weight credit plus the tax-rate credit, and the
                    // drop from the earlier rounded credit is recorded as excess. For example, 500
                    // against 300 + 150 gives a credit of 450 and an excess of 50.
                    if (request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.WEST_VIRGINIA))
                    {
                        compareFeeAndCreditForBaseVehFee(response, query);
                        double tempWVFee = response.getWeightCreditFee() + response.getTaxRateCreditFee();
                        double excessFee = oldFeeRounded;
                        oldFeeRounded = tempWVFee;
                        response.set(HandCalcKeys.CREDIT_EXCESS_FEE, (excessFee - oldFeeRounded) + "");
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, tempWVFee);
                    }
                    else
                    {
                        // In any other current jurisdiction, a West Virginia base keeps the
                        // rounded credit without a cap.
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, oldFeeRounded + "");
                    }
                }
                else if (query.getBaseJurisdiction().Equals(Jurisdictions.MANITOBA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.MANITOBA))
                {
                    // Manitoba caps the weight, tax-rate and seat credits separately, each at its
                    // new counterpart, and sums the amounts over the caps as the excess. For
                    // example, a weight credit of 400 against a new weight fee of 300, a tax
                    // credit of 50 against 80, and a seat credit of 20 against 20 keep 300 + 50 +
                    // 20, rounded, with an excess of 100.
                    double mjWeightFee = response.getWeightCreditFee();
                    double excessWeight = 0.0;
                    if (response.getWeightCreditFee() > response.getWeightFeeM())
                    {
                        excessWeight = response.getWeightCreditFee() - response.getWeightFeeM();
                        mjWeightFee = response.getWeightFeeM();
                        logger.Debug(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M + " = " + excessWeight + " Because (" + response.getWeightCreditFee() + ">" + response.getWeightFeeM() + ")");
                        response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(excessWeight) + "");
                    }

                    double mjTaxFee = response.getTaxRateCreditFee();
                    double excessTax = 0.0;
                    if (response.getTaxRateCreditFee() > response.getTaxRateFee())
                    {
                        excessTax = response.getTaxRateCreditFee() - response.getTaxRateFee();
                        mjTaxFee = response.getTaxRateFee();
                        logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + excessTax + " Because (" + response.getTaxRateCreditFee() + ">" + response.getTaxRateFee() + ")");
                        response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(excessTax) + "");
                    }

                    double mjSeatFee = response.getSeatCreditFee();
                    double excessSeat = 0.0;
                    if (response.getSeatCreditFee() > response.getSeatFee())
                    {
                        excessSeat = response.getSeatCreditFee() - response.getSeatFee();
                        mjSeatFee = response.getSeatFee();
                        logger.Debug(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M + " = " + excessSeat + " Because (" + response.getSeatCreditFee() + ">" + response.getSeatFee() + ")");
                        response.set(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(excessSeat) + "");
                    }

                    // The capped parts are summed before rounding, so only one rounding step is
                    // applied to the Manitoba credit.
                    oldFeeRounded = feeCalculatorNew.roundFee((mjWeightFee + mjTaxFee + mjSeatFee));
                    newExcessFee = excessWeight + excessTax + excessSeat;
                    response.set(HandCalcKeys.CREDIT_EXCESS_FEE, newExcessFee + "");
                    response.set(HandCalcKeys.CREDIT_FINAL_FEE, oldFeeRounded);
                    logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + oldFeeRounded + " Because (" + oldFeeRounded + ">" + newFeeRounded + ")");
                }
                else if (query.getBaseJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA) && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.BRITISH_COLUMBIA))
                {
                    // British Columbia builds its credit from only the tax-rate and exit-tax
                    // credits. Each is trimmed according to the old vehicle's UseMJVTax value (U,
                    // S or blank) and to whether the new vehicle has a trade-in.
                    double newTaxRateFee = response.getTaxRateFee();
                    double newExitTaxFee = response.getExitTaxFee();
                    double newPSTCredit = response.getPSTCredit();
                    double oldTaxRateCreditFee = response.getTaxRateCreditFee();
                    double oldExitTaxCreditFee = response.getExitTaxCreditFee();
                    double oldVehTaxExcessCreditM = 0.0, oldVehExitTaxExcessCreditM = 0.0;
                    // Despite its name, newTradeInF is true when the new vehicle's TradeInF is not
                    // Y, ignoring case, so true means no trade-in.
                    bool newTradeInF = !StringUtils.equalsIgnoreCase(vehicleNew.TradeInF, "Y");
                    if (StringUtils.equalsIgnoreCase(vehicleOld.UseMJVTax, "U"))
                    {
                        double differenceExitTaxAmountFromTaxAmount = 0.0;
                        // Under U, when the old tax credit is below the new exit tax and there is
                        // no trade-in, the exit-tax credit is capped at the gap between them. For
                        // example, an exit tax of 500 and a tax credit of 300 leave a gap of 200,
                        // so an exit credit of 250 keeps 200 and 50 is excess. With a trade-in the
                        // gap stays 0, so any positive exit credit becomes excess.
                        if (oldTaxRateCreditFee < newExitTaxFee)
                        {
                            if (newTradeInF)
                            {
                                //Taxrate(MJV Tax) < Exit Tax
                                differenceExitTaxAmountFromTaxAmount = newExitTaxFee - oldTaxRateCreditFee;
                            }
                            if (oldExitTaxCreditFee > differenceExitTaxAmountFromTaxAmount)
                            {
                                oldVehExitTaxExcessCreditM = oldExitTaxCreditFee - differenceExitTaxAmountFromTaxAmount;
                                oldExitTaxCreditFee = differenceExitTaxAmountFromTaxAmount;
                                logger.Debug(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND + " = " + oldExitTaxCreditFee + " Because (UseMJVTax != N - No MJV Credit, excess exit tax credit calculation");
                                response.setExistingValue(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND, oldExitTaxCreditFee + "");
                            }
                        }
                        // This compares the tax-rate credit and exit tax as read from the
                        // response, not the local copies changed above. Without a trade-in the
                        // excess is the amount by which the credit exceeds the exit tax; with a
                        // trade-in it is the whole tax-rate credit.
                        if (response.getTaxRateCreditFee() > response.getExitTaxFee())
                        {
                            oldVehTaxExcessCreditM = response.getTaxRateCreditFee();
                            if (newTradeInF)
                            {
                                oldVehTaxExcessCreditM = response.getTaxRateCreditFee() - response.getExitTaxFee();
                            }
                            logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + oldVehTaxExcessCreditM + " Because (" + response.getTaxRateCreditFee() + ">" + response.getExitTaxFee() + ")");
                            response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(oldVehTaxExcessCreditM) + "");
                        }
                    }

                    // Under S the whole tax-rate credit is reported as excess and the tax credit
                    // is set to zero. The exit-tax credit is capped at the new exit tax, so an
                    // exit credit of 300 against a new exit tax of 200 keeps 200.
                    if (StringUtils.equalsIgnoreCase(vehicleOld.UseMJVTax, "S"))
                    {
                        oldVehTaxExcessCreditM = response.getTaxRateCreditFee();
                        logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + oldVehTaxExcessCreditM + " Because (UseMJVTax: S - Store MJV Credit");
                        response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(oldVehTaxExcessCreditM) + "");

                        if (oldExitTaxCreditFee > newExitTaxFee)
                        {
                            oldVehExitTaxExcessCreditM = oldExitTaxCreditFee - newExitTaxFee;
                            oldExitTaxCreditFee = newExitTaxFee;
                            logger.Debug(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND + " = " + oldExitTaxCreditFee + " Because (UseMJVTax = S - Store MJV Credit, excess exit tax credit calculation");
                            response.setExistingValue(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND, oldExitTaxCreditFee + "");
                        }

                        oldTaxRateCreditFee = 0.0;
                        response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldTaxRateCreditFee + "");
                        oldTaxRateCreditFee = roundFee(oldTaxRateCreditFee);
                        response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, oldTaxRateCreditFee + "");
                    }

                    // A UseMJVTax value that is not null and is blank after trimming, together
                    // with a trade-in, caps the tax-rate credit against the new tax less any PST
                    // credit.
                    if (vehicleOld.UseMJVTax != null && StringUtils.equalsIgnoreCase(vehicleOld.UseMJVTax.Trim(), string.Empty) && !newTradeInF)
                    {
                        if (newPSTCredit > 0)
                        {
                            // With a new tax of 1000 and a PST credit of 400 the cap is 600, so an
                            // old tax credit of 700 keeps 600 and 100 is excess. When the PST
                            // credit exceeds the new tax, the whole tax credit becomes excess.
                            if (newTaxRateFee >= newPSTCredit)
                            { 
                                double differenceTaxAmount = newTaxRateFee - newPSTCredit;
                                if (oldTaxRateCreditFee > differenceTaxAmount)
                                {
                                    oldVehTaxExcessCreditM = oldTaxRateCreditFee - differenceTaxAmount;
                                    oldTaxRateCreditFee = differenceTaxAmount;
                                    response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, oldTaxRateCreditFee + "");
                                    response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(oldVehTaxExcessCreditM) + "");
                                }
                            }
                            else
                            {
                                if (oldTaxRateCreditFee > 0)
                                {
                                    oldVehTaxExcessCreditM = oldTaxRateCreditFee;
                                    oldTaxRateCreditFee = 0;
                                    response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, oldTaxRateCreditFee + "");
                                    response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(oldVehTaxExcessCreditM) + "");
                                }
                            }
                        }
                        else
                        {
                            // Without a PST credit the tax credit is capped at the new tax-rate
                            // fee itself, and any amount above it becomes excess.
                            if (oldTaxRateCreditFee > newTaxRateFee)
                            {
                                oldVehTaxExcessCreditM = oldTaxRateCreditFee - newTaxRateFee;
                                oldTaxRateCreditFee = newTaxRateFee;
                                response.setExistingValue(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, oldTaxRateCreditFee + "");
                                response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, feeCalculatorNew.roundFee(oldVehTaxExcessCreditM) + "");
                            }
                        }
                    }

                    //Add Tax and Exit Tax
                    oldFeeRounded = oldTaxRateCreditFee + oldExitTaxCreditFee;
                    // The credit is the capped tax-rate credit plus the capped exit-tax credit,
                    // rounded. The reported excess is the tax-rate excess only, and it is written
                    // back under the credit keys that were set earlier.
                    oldFeeRounded = roundFee(oldFeeRounded);
                    response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, oldFeeRounded + "");
                    response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, oldVehTaxExcessCreditM + "");
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, oldFeeRounded);
                }
                else
                {
                    // This is the default path, used when no jurisdiction rule matched and the
                    // credit did not exceed the new fee; NC and CA again show 0 for the time
                    // being.
                    if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, 0 + "");
                    }
                    else
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, oldFeeRounded + "");
                    }
                }

                // The final fee is the rounded new fee minus the credit. For example, 300 and 120
                // give 180, and the compute entry "300-120" is stored next to it.
                double finalBeforeRound = newFeeRounded - oldFeeRounded;
                response.set(HandCalcKeys.FINAL_FEE_COMPUTE, newFeeRounded + "-" + oldFeeRounded);
                response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalBeforeRound + "");

                // NC rounds the final fee with creditRoundLogic on the new vehicle, while the
                // others use roundFee, and both results replace the unrounded value.
                if (jurisdiction.getJurisdiction().Equals("NC"))
                {
                    finalBeforeRound = feeCalculatorNew.creditRoundLogic(vehicleNew, finalBeforeRound);
                }
                else
                {
                    finalBeforeRound = feeCalculatorNew.roundFee(finalBeforeRound);
                }

                // For NC and CA the credit is derived again as the new fee minus the rounded final
                // fee, so the three stored values agree after rounding. If that credit is
                // negative, the new fee is raised by the same amount and the credit is set to 0.
                // For example, a new fee of 100 and a final fee of 103 give a new fee of 103 and a
                // credit of 0.
                if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                {
                    oldFeeRounded = newFeeRounded - finalBeforeRound;
                    if (oldFeeRounded < 0)
                    {
                        newFeeRounded = newFeeRounded - oldFeeRounded;
                        oldFeeRounded = oldFeeRounded - oldFeeRounded;
                        response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFeeRounded + "");
                    }
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, oldFeeRounded + "");
                    response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, newFeeRounded + "-" + oldFeeRounded);
                    response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalBeforeRound + "");
                }

                // The new fee is written again because the NC and CA adjustment above may have
                // changed it. Both the before-round and after-round final entries receive the
                // already rounded final fee.
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFeeRounded + "");
                response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalBeforeRound + "");
                response.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalBeforeRound + "");

                // A negative excess is passed as 0, so roundFinalFees never receives a negative
                // excess amount.
                feeCalculatorNew.roundFinalFees(newFeeRounded, oldFeeRounded, finalBeforeRound, newExcessFee > 0 ? newExcessFee : 0, jurisdiction, response, true, request);

                // The admin fee is calculated only after roundFinalFees has written the final
                // amounts into the response.
                feeCalculatorNew.calculateAdminFee(request, response);

                string[] condJurisdictions = new string[] { Jurisdictions.NEW_YORK, Jurisdictions.DALVARO, Jurisdictions.TALNOFEN, Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL, Jurisdictions.IXTAVAN, Jurisdictions.WEST_VIRGINIA, Jurisdictions.MISSOURI, Jurisdictions.MANITOBA, Jurisdictions.FLORIDA };
                // For the listed jurisdictions, when base and current agree, the comparison with
                // the base vehicle fee runs once more at the end. For Ixtavan under its component
                // rule and for West Virginia it therefore runs twice, once inside their credit
                // branch and once here.
                if (query.getBaseJurisdiction().Equals(request.getJurisdiction().getJurisdiction()) && StringUtils.equalsIgnoreCaseOr(request.getJurisdiction().getJurisdiction(), condJurisdictions))
                {
                    compareFeeAndCreditForBaseVehFee(response, query);
                }
            }
            catch (DbException e)
            {
                Console.WriteLine(e.StackTrace);
                reportSevere(request);
                response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, fleetFeeNew, vehicleOld, serviceType, e));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                reportSevere(request);
                // A missing calculator for the old vehicle is only logged here, so the response
                // keeps the new-fee entries already written, with no error response attached.
                if (e is FeeCalculatorNotFoundException)
                {
                    FeeCalculatorNotFoundException feeCalculatorNotFoundException = (FeeCalculatorNotFoundException)e;
                    logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + feeCalculatorNotFoundException.getJurisdiction() + " AND EFFECTIVE DATE IS" + feeCalculatorNotFoundException.getDate());
                    logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + feeCalculatorNotFoundException.getJurisdiction() + " AND EFFECTIVE DATE IS" + feeCalculatorNotFoundException.getDate());
                }
                else
                {
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, fleetFeeNew, vehicleOld, serviceType, e));
                }
            }
            // This is the single exit for a successful run and for failures in the credit phase;
            // endProcess closes the timing started at entry.
            logger.Debug("VehicleFeeResponse = " + response);
            endProcess(start, jurisdiction.getJurisdiction(), vehicleNew.getVehicleId());
            logger.Debug("EXIT");
            return response;
        }
    }
}
