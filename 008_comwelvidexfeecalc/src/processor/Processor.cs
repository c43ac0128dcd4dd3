using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace com.welvidex.feecalc.processor
{
    /// <summary>
    /// This class is responsible for different process associated with calculating fee for a vehicle for different jurisdictions and services
    /// i.e. Initialising Jurisdiction Objects, required for different processes.
    /// It then computes new and old vehicle fees for vehicles till date.
    /// Once fees for previous and current calculation are computed, result is compared and different services like
    /// add_vehicle, plate_transfer, cor_refund, delete_vehicle etc are cherry picked from these fees.
    /// This class validates query, sets base jurisdiction details, creates vehicle log objects and all other activities
    /// required for querrying result from feeCalc database and writing fees back to database after calculation.
    /// </summary>
    public abstract class Processor
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(Processor));

        /// <summary>
        /// Returns process start time
        /// </summary>
        /// <returns>The process start time</returns>
        protected long startProcess()
        {
            // Returns raw local ticks (100 ns units since year 1). The two-string endProcess
            // overloads subtract this value directly. The vin overload expects epoch milliseconds
            // instead.
            return DateTime.Now.Ticks;
        }

        /// <summary>
        /// Writes end time of the process for a jurisdiction
        /// </summary>
        /// <param name="start"> The start time of the process </param>
        /// <param name="jurisdiction">Jurisdiction</param>
        /// <param name="numberOfVehicles">Number Of Vehicles</param>
        protected void endProcess(long start, string jurisdiction, int numberOfVehicles)
        {
            long end = DateTime.Now.Ticks;
            // The difference is in ticks (10000 per millisecond), not milliseconds, even though
            // the label says mSec. A 2 ms run prints 20000.
            Processor.logger.Debug("Time To Process [Jurisdiction = " + jurisdiction + ", NumberOfVehicles = " + numberOfVehicles + "] = " + (end - start) + " mSec");
        }

        /// <summary>
        /// Writes time taken by a process against a particular query
        /// </summary>
        /// <param name="start">Process start time</param>
        /// <param name="queryId">Query Identification</param>
        protected void endProcess(long start, string queryId)
        {
            long end = DateTime.Now.Ticks;
            // The difference is in ticks, as in the jurisdiction overload: 10000 ticks per
            // millisecond.
            Processor.logger.Debug("Time To Process [Query = " + queryId + "] = " + (end - start) + " mSec");
        }

        /// <summary>
        /// Writes time taken by process for a jurisdiction and vehicle id.
        /// </summary>
        /// <param name="start">Time when process started for calculating fee for a vehicle</param>
        /// <param name="jurisdiction">Jurisdiction </param>
        /// <param name="vin">vehicle id</param>
        protected void endProcess(long start, string jurisdiction, string vin)
        {
            // Converts ticks to milliseconds since the Unix epoch: 621355968000000000 ticks is
            // 1970-01-01 and 10000 ticks make one millisecond. The start value must be on the same
            // scale, so a tick count from startProcess gives a meaningless difference here.
            long end = (DateTime.Now.Ticks - 621355968000000000L) / 10000L;
            Processor.logger.Debug("Time To Process [Vehicle = " + vin + " in Jurisdiction = " + jurisdiction + "] = " + (end - start) + " mSec");
        }

        /// <summary>
        /// This method is used for various database entries while calculating fee
        /// in VEH_FEE_RECORD, VEH_FEE_BASE, VEH_SUPP_FEE, VEH_SPECIAL_FEE
        /// </summary>
        /// <param name="response"></param>
        /// <param name="vehicleBase"></param>
        /// <param name="query"></param>
        protected void writeResponse(VehicleFeeResponse response, VehicleBase vehicleBase, Query query)
        {
            // The driver is fetched once and shared by every write below, including the hand-calc
            // write that runs even when isWriteResponse is false.
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            Processor.logger.Debug("response.isWriteResponse() = " + response.isWriteResponse());
            string vehFeeString = "";
            // Starts empty so that special fees write nothing when the breakup step is skipped or
            // yields no line items.
            Dictionary<string, double[]> finalFeesBreakMap = new Dictionary<string, double[]>();


            if (response.isWriteResponse())
            {
                try
                {

                    //newly added for special fees break up
                    finalFeesBreakMap = getFeesBreakupForSpecialFees(response, vehicleBase, query);

                    // The split runs only when foreign stored credit is allowed both globally and
                    // for this service. It is skipped in two cases: Manitoba base deleting a
                    // vehicle in its own jurisdiction, and British Columbia base doing
                    // DELETE_VEHICLE or TRF in its own jurisdiction.
                    if (Settings.AllowForeignJurStoredCredit && Settings.IsAllowForeignJurStoredCredit(query.getFeeCalcBusinessService()) && !(StringUtils.equalsIgnoreCaseOr(response.getQuery().getBaseJurisdiction(), Jurisdictions.MANITOBA) && 
                        StringUtils.equalsIgnoreCase(response.getJurisdiction(), response.getQuery().getBaseJurisdiction()) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)) &&
                        !(StringUtils.equalsIgnoreCaseOr(response.getQuery().getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA) && StringUtils.equalsIgnoreCase(response.getJurisdiction(), response.getQuery().getBaseJurisdiction()) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.TRF)))
                    {
                        double fromJurExcessFees = 0.0d;
                        double creditFinalFees = 0.0d;
                        bool excessFeeExists = false;
                        foreach (string key in finalFeesBreakMap.Keys)
                        {
                            double[] feesArr = finalFeesBreakMap[key];
                            // Index 0 is the from-jurisdiction fee, index 1 the credit and index 2
                            // the excess. When the credit is larger, the credit is capped at the
                            // fee and the rest moves to excess. For example, {40, 55, 0} becomes
                            // {40, 40, 15}: 15 is added to excess and 40 to credit final.
                            if (feesArr[1] > feesArr[0])
                            {
                                fromJurExcessFees += (feesArr[1] - feesArr[0]);
                                // The arrays are changed in place, so the later special fee write
                                // sees the capped credit and the excess in index 2.
                                feesArr[2] = feesArr[1] - feesArr[0];
                                feesArr[1] = feesArr[0];
                                creditFinalFees += feesArr[1];
                                excessFeeExists = true;
                            }
                            else
                            {
                                creditFinalFees += feesArr[1];
                            }
                        }
                        // Hand-calc totals change only when at least one line item had excess;
                        // otherwise the existing values stay as they are.
                        if (excessFeeExists)
                        {
                            //Update credit excess fee(rebate) only if there is existing credit excess fees.
                            double creditExcessFees = response.getCreditExcessFees();
                            // When a credit excess fee already exists it is overwritten through
                            // setExistingValue; otherwise it is created with set.
                            if (creditExcessFees > 0.0d)
                            {
                                response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, fromJurExcessFees + "");
                            }
                            else
                            {
                                response.set(HandCalcKeys.CREDIT_EXCESS_FEE, fromJurExcessFees + "");
                            }
                            response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFinalFees + "");
                        }
                    }
                }
                catch (DbException e)
                {
                    //Return error response.
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(response, e, "Error while creating record for to VehicleSpecialFee"));
       
                    // A database error stops every later write for this response, including the
                    // hand-calc record, and the error is kept on the response.
                    return;
                }

                //RQ11005  -- since new and original registrants are same.
                if (VehicleFeeProcessor.trailerOrNot(vehicleBase, query) && StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE) && response.getJurisdiction().Equals(query.getBaseJurisdiction()))
                {
                    // The trailer bill receipt date is set only for trailers, for the listed add,
                    // new registrant, renewal and amend types, and only when the response is for
                    // the base jurisdiction.
                    feeDriver.setTrailerBillReceiptDate(vehicleBase, query);
                }

                try
                {
                    /* SMALL SUMMARY STARTS  */
                    /*
                     * This section is essential in terms of writing only new vehicle's entry in VEH_FEE_BASE.
                     * This change is taken from WYO since in WYO there are two vehicles one old and one new for add,NFL,renewal, etc.
                     * But only new vehicle's entry is required eventhough fees of both old and new vehicles are required to get refund .
                     * In DHB case there will be one vehicle one fee. In case DHB, DHB logic is built in such a way that, fees of both registrants are carried forward.
                     * So we dont necessarily require other conditions apart from DHB to insert into base.
                     * Conditions are like vehicle producers are club cars and others.
                     */
                    /* SMALL SUMMARY ENDS  */
                    if (StringUtils.equalsIgnoreCase(response.getQuery().getBaseJurisdiction(), response.getJurisdiction()) && StringUtils.equalsIgnoreCaseOr(response.getQuery().getBaseJurisdiction(), Jurisdictions.NEW_YORK, Jurisdictions.DALVARO, Jurisdictions.TALNOFEN, Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL, Jurisdictions.WEST_VIRGINIA, Jurisdictions.IXTAVAN, Jurisdictions.MISSOURI, Jurisdictions.MANITOBA, Jurisdictions.FLORIDA, Jurisdictions.BRITISH_COLUMBIA, Jurisdictions.SOUTH_CAROLINA))
                    {
                        //only new vehicle for all special fee jurisdictions for add, nfl, renewal etc and original registrant and old fee needed to carry forward
                        //only old fee required for DELETE_VEHICLE case.
                        if (!SupplementServiceTypes.DELETE_VEHICLE.Equals(response.getServiceType()))
                            response.getNewVehicle().setSecondHalfFlag("N");    //only old vehicle is getting written down to base.

                        // vehFeeString is only assigned in this method; nothing here reads it.
                        vehFeeString = "vehBaseFee";

                        // Audit and error correction go to the correction base table. South
                        // Carolina skips that write for audits and for MILEAGE or DISTANCE EOD
                        // levels.
                        if (StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT) || StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION))
                        {
                            if (StringUtils.equalsIgnoreCaseOr(response.getQuery().getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && (StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT) || 
                                StringUtils.equalsIgnoreCaseOr(response.getQuery().getEodLevel(), "MILEAGE", "DISTANCE")))
                            {
                            }
                            else
                            {
                                feeDriver.logVehicleCorBaseFee(response.getVehicleFeeBaseRecord());
                            }
                        }
                        else
                            feeDriver.logVehicleBaseFee(response.getVehicleFeeBaseRecord()); //in addition to vehicles character updation
                    }

                    // Audit and error correction both write to the same correction fee table. All
                    // other computation types write the regular fee record.
                    if (StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT))
                    {
                        vehFeeString = "corVehFee";
                        feeDriver.logVehicleErrorCorrectionAuditFee(response.getVehicleFeeRecord());
                    }
                    else if (StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION))
                    {
                        vehFeeString = "corVehFee";
                        feeDriver.logVehicleErrorCorrectionAuditFee(response.getVehicleFeeRecord());
                    }
                    else
                    {
                        vehFeeString = "vehFee";
                        feeDriver.logVehicleFee(response.getVehicleFeeRecord()); //new and old fee records
                        // A null new vehicle means there is no second base write. The null check
                        // has to come first because the next condition calls getNewVehicle().
                        if (response.getNewVehicle() == null)
                        {
                            Processor.logger.Debug("No entry in base vah fee table if its dev");
                        }
                        else if (StringUtils.equalsIgnoreCase(response.getQuery().getBaseJurisdiction(), response.getJurisdiction()) && (response.getNewVehicle().getCountyWeight() > 0 && response.getNewVehicle().getCreditMmNumber() > 0 || response.getNewVehicle().getSecondHalfFlag().Equals("Y")) && (!StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.AUDIT) && response.getQuery().getBaseJurisdiction() != Jurisdictions.NEW_YORK && response.getQuery().getBaseJurisdiction() != Jurisdictions.DALVARO) && response.getQuery().getBaseJurisdiction() != Jurisdictions.IXLETEC)
                        {
                            // The flag is cleared before logVehicleBaseFee, so the base record is
                            // written with N.
                            response.getNewVehicle().setSecondHalfFlag("N"); //Vehicle should be in FREE JUR after initial registration
                            vehFeeString = "vehBaseFee";
                            feeDriver.logVehicleBaseFee(response.getVehicleFeeBaseRecord()); //new vehicle base character entry in VEH_FEE_BASE        
                        }
                    }
                }
                catch (DbException e)
                {
                    //Return error response.
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(response, e, "Error while inserting record in to VehicleFee"));
              
                    return;
                }

                try
                {
                    // Supplemental fees are written only for ordinary computations, not for audit
                    // or error correction.
                    if(!StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                    {
                        feeDriver.logVehicleSuppFee(response.getVehicleSuppFeeRecord()); //These are supplemental fees. None require this value for calcuation;Its simply for User output. Can be commented out in future if required
                    }

                    //CMV partial revenue funded fee
                    if (StringUtils.equalsIgnoreCaseOr(response.getQuery().getBaseJurisdiction(), Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL, Jurisdictions.WEST_VIRGINIA, Jurisdictions.IXTAVAN, Jurisdictions.DISTRICT_OF_COLUMBIA, Jurisdictions.CONNECTICUT, Jurisdictions.IXLETEC, Jurisdictions.VELVANIA, Jurisdictions.MISSOURI, Jurisdictions.MANITOBA, Jurisdictions.BRITISH_COLUMBIA, Jurisdictions.NEBRASKA) && StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeCalcBusinessService(), ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER) && !StringUtils.equalsIgnoreCase(response.getQuery().getEodLevel(), "MILEAGE"))
                    {
                        feeDriver.logVehicleSuppFeeForErrorCorrection(response.getVehicleSuppFeeRecord());
                    }
                }
                catch (DbException e)
                {
                    //Return error response.
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(response, e, "Error while inserting record in to VehicleSuppFee"));
                
                    return;
                }

                try
                {
                    // Writes the map as it stands after the excess split and the 003 adjustment.
                    writeResponseForSpecialFees(response, vehicleBase, query, finalFeesBreakMap);
                }
                catch (DbException e)
                {
                    //Return error response.
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(response, e, "Error while inserting record in to VehicleSpecialFee"));

                    return;
                }
            }
            else
            {
                Processor.logger.Debug("Skipping database entry as response.isWriteResponse() = false for Query = " + response.getQuery());
            }

            try
            {
                // Hand-calc logging needs both the config switch and the query flag. It runs even
                // when isWriteResponse is false or an earlier write failed.
                if (ConfigManager.getBooleanValue("feecalc-config", "hand-calc-enabled"))
                {
                    if (response.getHandCalcRecord() != null && response.getHandCalcRecord().getQuery().isHandLogEnables())
                    {//By default in query 'handLogEnabled' = true
                        // On a database error the error response is set but execution continues,
                        // since this is the last step.
                        feeDriver.logHandcalc(response.getHandCalcRecord()); //prepare calc record - only indiana does this. It has no affect on calc. Done for user use restuls.
                        Processor.logger.Debug("HAND LOG is enabled in QUERY as well as PROPERTY file");
                    }
                    else
                    {
                        Processor.logger.Debug("HAND LOG is not enabled in QUERY or there is no handcalc record");
                    }
                }
                else
                {
                    Processor.logger.Debug("HAND LOG is not enabled in PROPERTY file");
                }
            }
            catch (DbException e)
            {
                //Return error response.
                response.setErrorResponse(ErrorResponseUtil.getErrorResponse(response, e, "Error while inserting record in to HandCalc"));
            }

        }
        /// <summary>
        /// Gets each and every special fee break component
        /// </summary>
        protected Dictionary<string, double[]> getFeesBreakupForSpecialFees(VehicleFeeResponse response, VehicleBase vehicleBase, Query query)
        {
            Processor.logger.Debug("response.isWriteResponse() = " + response.isWriteResponse());

            Dictionary<string, double[]> finalFeesBreakMap = new Dictionary<string, double[]>();

            // Trailers get no breakup; an empty map is returned, so nothing special is written for
            // them.
            if (!VehicleFeeProcessor.trailerOrNot(vehicleBase, query))
            {
                if (HandCalcKeysForSpecialFees.ContainsKey(response.getJurisdiction()))
                {
                    // The property builds a new table on every call. The lookup is an exact,
                    // case-sensitive match on the response jurisdiction.
                    Dictionary<string, string[,]> handCalkeyMap = HandCalcKeysForSpecialFees[response.getJurisdiction()];
                    foreach (string lineItem in handCalkeyMap.Keys)
                    {
                        // The key is jurisdiction plus line code, for example a jurisdiction code
                        // followed by "003". adjustFeesIn003 relies on this form.
                        string finaKey = response.getJurisdiction() + lineItem;

                        double fromJurFees = 0;
                        double creditFees = 0;

                        bool isLineItemValuesPresent = false;
                        // Row 0 of each table holds new-fee keys and row 1 holds old-fee keys. The
                        // columns are components that are summed into one line item.
                        for (int j = 0; j < handCalkeyMap[lineItem].GetLength(1); j++)
                        {
                            string newKey = handCalkeyMap[lineItem][0, j];
                            string oldKey = handCalkeyMap[lineItem][1, j];

                            string fromJurStrValue = response.get(newKey);
                            string creditStrValue = response.get(oldKey);

                            //Component level might have some null/empty values, which should not be taken into consideration while computing fees.
                            if (StringUtils.isNotEmpty(fromJurStrValue) || StringUtils.isNotEmpty(creditStrValue))
                            {
                                isLineItemValuesPresent = true;
                                double fromJurValue = fromJurStrValue == "" ? 0 : Convert.ToDouble(fromJurStrValue);
                                double creditValue = creditStrValue == "" ? 0 : Convert.ToDouble(creditStrValue);

                                double newPercent = response.getJurisdictionObject().getPercentTravelNew();
                                double oldPercent = response.getJurisdictionObject().getPercentTravelOld();
                                // For these jurisdictions each component is prorated by percent
                                // travelled. For example, 200 at 37.5 percent gives 75.
                                if (StringUtils.equalsIgnoreCaseOr(response.getJurisdiction(), Jurisdictions.IXTAVAN, Jurisdictions.INDIANA, Jurisdictions.RALROREL, Jurisdictions.WASHINGTON, Jurisdictions.WEST_VIRGINIA, Jurisdictions.PELLAVEL, Jurisdictions.SYNEVEL, Jurisdictions.ARIZONA, Jurisdictions.VIRGINIA, Jurisdictions.SOUTH_CAROLINA, Jurisdictions.RENTENO, Jurisdictions.MISSOURI, Jurisdictions.RHODE_ISLAND))
                                {
                                    //Safe to check without null or empty check.

                                    fromJurValue = fromJurValue * newPercent / 100;
                                    creditValue = creditValue * oldPercent / 100;

                                    //reverting back factored values to PELLAVEL '003'
                                    if (StringUtils.equalsIgnoreCase(response.getJurisdiction(), Jurisdictions.PELLAVEL) && StringUtils.equalsIgnoreCase(lineItem, "003"))
                                    {
                                        double newWGTFees = response.getNewFees();
                                        double oldWGTFees = response.getCreditFees();

                                        string hfNew = response.get(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE);
                                        string hfOld = response.get(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE);

                                        //if none of the two fees are empty or null proceed further.
                                        if (StringUtils.isNotEmpty(hfNew) || StringUtils.isNotEmpty(hfOld))
                                        {
                                            double newHF = hfNew == "" ? 0 : Convert.ToDouble(hfNew);
                                            double oldHF = hfOld == "" ? 0 : Convert.ToDouble(hfOld);

                                            newHF = newHF * newPercent / 100;
                                            oldHF = oldHF * oldPercent / 100;

                                            newWGTFees -= newHF;
                                            oldWGTFees -= oldHF;
                                        }
                                        fromJurValue = newWGTFees;
                                        creditValue = oldWGTFees;
                                    }

                                }
                                //weight100percent is calculated as per not out of prorate box
                                else if (StringUtils.equalsIgnoreCaseOr(response.getJurisdiction(), Jurisdictions.CALRARIO) && !StringUtils.equalsIgnoreCase(lineItem, "005"))
                                {

                                    //Since vehicle weight records are not written to veh_fee_base, sum will not be 100%
                                    //Prorated weight fee should be taken into account for FEE_COMPUTED and REFUND_CREDITS value
                                    fromJurValue = fromJurValue * newPercent / 100;
                                    creditValue = creditValue * oldPercent / 100;
                                }
                                else if (StringUtils.equalsIgnoreCase(response.getJurisdiction(), Jurisdictions.NEW_YORK) && StringUtils.equalsIgnoreCase(lineItem, "003"))
                                {
                                    string dhbtf_new = response.get(HandCalcKeys.DHBTF_REG_FEE);
                                    string dhbtf_old = response.get(HandCalcKeys.DHBTF_REG_CRD);

                                    //if none of the two fees are empty or null proceed further.
                                    if (StringUtils.isNotEmpty(dhbtf_new) || StringUtils.isNotEmpty(dhbtf_old))
                                    {
                                        double newDhbtf = dhbtf_new == "" ? 0 : Convert.ToDouble(dhbtf_new);
                                        double oldDhbtf = dhbtf_old == "" ? 0 : Convert.ToDouble(dhbtf_old);

                                        // For NY, we are removing DHBTF from REG_FEE
                                        fromJurValue = fromJurValue - newDhbtf;
                                        creditValue = creditValue - oldDhbtf;

                                    }
                                }

                                fromJurFees += fromJurValue;
                                creditFees += creditValue;
                                //Since fees breakup also should be rounded off in fees processor, rounding off as requested
                                fromJurFees = roundFee(fromJurFees);
                                creditFees = roundFee(creditFees);
                            }
                        }

                        //Component level might have some null/empty values which should not be taken into consideration while computed fees
                        if (isLineItemValuesPresent)
                        {
                            //We can set(combined, if there will be more than one component) same value which is computed in processor from new/current COF/base
                            double[] feesArr = new double[] { fromJurFees, creditFees, 0.00 }; //index 2 for excess 
                            finalFeesBreakMap.Add(finaKey, feesArr);
                        }
                    }
                    //if any of the line item is added, adjustment for rounding happens in 003 table
                    //for add_vehicle NFL and other related it will be the case that refund fee and fee computed getting added in 003
                    //and bellow result will computed onbase-refund+ newcof-refund
                    //in order to avoide roundoffs reaching to cent, below function will simple reduce and add the oldfee with refund and 
                    //create a new line for 003
                    if (finalFeesBreakMap.Count > 0)
                    {
                        //Skip this logic for BC as we have foriegn jur
                        if (!(Settings.IsAllowForeignJurStoredCredit(query.getFeeCalcBusinessService()) && !StringUtils.equalsIgnoreCase(response.getQuery().getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA)) ||
                            (StringUtils.equalsIgnoreCase(response.getQuery().getBaseJurisdiction(), Jurisdictions.MANITOBA) && !(query.getFeeCalcBusinessService() == ServiceTypes.DELETE_VEHICLE && StringUtils.equalsIgnoreCase(response.getJurisdiction(), response.getQuery().getBaseJurisdiction()))))
                        {
                            adjustFeesIn003(finalFeesBreakMap, response);
                        }
                    }
                }
            }


            return finalFeesBreakMap;
        }

        /// <summary>
        /// Writes each special fee break component to database
        /// </summary>
        protected void writeResponseForSpecialFees(VehicleFeeResponse response, VehicleBase vehicleBase, Query query, Dictionary<string, double[]> finalFeesBreakMap)
        {
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            foreach (string key in finalFeesBreakMap.Keys)
            {
                double[] feesArr = finalFeesBreakMap[key];
                if (StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    feeDriver.logVehicleErrorCorrectionAuditSpecialFee(query, Convert.ToInt32(vehicleBase.getVehicleId()), response.getJurisdiction(), key, feesArr[0], feesArr[1]);
                }
                else if (StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION))
                {
                    feeDriver.logVehicleErrorCorrectionAuditSpecialFee(query, Convert.ToInt32(vehicleBase.getVehicleId()), response.getJurisdiction(), key, feesArr[0], feesArr[1]);
                }
                else
                {
                    feeDriver.logVehicleSpecialFee(query, Convert.ToInt32(vehicleBase.getVehicleId()), response.getJurisdiction(), key, feesArr[0], feesArr[1], feesArr[2]);
                }
            }
        }

        //Component level data based on the newer HandCalcKeys.LINE_ITEM_NEW_AND_OLD_KEY
        private Dictionary<string, Dictionary<string, string[,]>> HandCalcKeysForSpecialFees
        {
            get
            {
                Dictionary<string, Dictionary<string, string[,]>> abc = new Dictionary<string, Dictionary<string, string[,]>>();

                abc[Jurisdictions.BRITISH_COLUMBIA] = new Dictionary<string, string[,]>()
                {
                    { "003", new string[2, 1]{
                                 { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND }, //BC uses rounded fees
                                 { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND }    } },//BC uses rounded fees
                    { "005", new string[2, 1]{
                                 { HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND },//BC uses rounded fees
                                 { HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND }    } }//BC uses rounded fees
                };

                abc[Jurisdictions.CALRARIO] = new Dictionary<string, string[,]>(){
                                 { "003", new string[2, 3]{
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, //Calrario uses unrounded fees
									  HandCalcKeys.NEW_FEE_RATE,
									  HandCalcKeys.NEW_TOTAL_SEAT_FEE }, //club cars are different in Calrario comparing old 003 fees and seat + weight, in tips its same.
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, //Calrario uses unrounded fees
									  HandCalcKeys.OLD_FEE_RATE,
									  HandCalcKeys.OLD_TOTAL_SEAT_FEE } //club cars are different in Calrario comparing old 003 fees and seat + weight, in tips its same.
                            } }, //Calrario uses unrounded fees
                                 { "121", new string[2, 1]{ //FHWA
                          { HandCalcKeys.NEW_VEHICLE_AGE_FEE }, //Calrario uses unrounded fees
                          {        HandCalcKeys.OLD_VEHICLE_AGE_FEE }    } },//Calrario uses unrounded fees
                                 { "116", new string[2, 1]{ //RBT Bridge
                          { HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE }, //Calrario uses unrounded fees
                          {        HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE }    } },//Calrario uses unrounded fees
                                 { "117", new string[2, 1]{ //RBT Road
                          { HandCalcKeys.NEW_VEHICLE_ROAD_FEE }, //Calrario uses unrounded fees
                          {        HandCalcKeys.OLD_VEHICLE_ROAD_FEE }    } },//Calrario uses unrounded fees
								 { "122", new string[2, 1]{ //E&ER
                          { HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE }, //Calrario uses unrounded fees
                          {        "" }} }, //no old E&ER fees
                                 { "119", new string[2, 1]{ //FAS Registration
                          { HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2 }, //Calrario uses unrounded fees
                          {        "" }} }, //no old FAS fees
                                 { "005", new string[2, 1]{
                          { HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE }, //Calrario uses unrounded fees
                          {        HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE }    } }, //Calrario uses unrounded fees
                                 { "120", new string[2, 1]{  //RUC total fee
                          { HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE },  //new RUC fee  //Calrario uses unrounded fees
                          {        HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE } }//old RUC fee //Calrario uses unrounded fees
                                 } //RUC total fee
                   };

                abc[Jurisdictions.TALNOFEN] = new Dictionary<string, string[,]>()
                {
                    { "003", new string[,]{
                                 { HandCalcKeys.NEW_WGT_FEE_AFTER_ROUND }, //GA uses rounded fees
                                 { HandCalcKeys.OLD_WGT_FEE_AFTER_ROUND }    } },//GA uses rounded fees
                    { "005", new string[,]{
                                 { HandCalcKeys.NEW_ADVALOREM_FEE_AFTER_ROUND }, //GA uses rounded fees
                                 { HandCalcKeys.OLD_ADVALOREM_FEE_AFTER_ROUND }    } }//GA uses rounded fees
                };

                abc[Jurisdictions.IXTAVAN] = new Dictionary<string, string[,]>()
                {
                    { "003", new string[,]{
                                 { HandCalcKeys.NEW_FEE_RATE },
                                 { HandCalcKeys.CREDIT_FEE_RATE }    } },
                    { "122", new string[,]{//Electric
                                 { HandCalcKeys.NEW_FEE_RATE2 },
                                 { HandCalcKeys.OLD_FEE_RATE2 }    } }
                };

                abc[Jurisdictions.INDIANA] = new Dictionary<string, string[,]>()
                {
                    { "003", new string[,]{
                                 { HandCalcKeys.NEW_FEE_RATE },
                                 { HandCalcKeys.CREDIT_FEE_RATE } } },
                    { "005", new string[,]{
                                 { HandCalcKeys.NEW_OWNERSHIP_TAX_FEE },
                                 { HandCalcKeys.OLD_OWNERSHIP_TAX_FEE } } },
                    { "119", new string[,]{
                                 { HandCalcKeys.NEW_IMPROVEMENT_FEE_RATE },
                                 { HandCalcKeys.OLD_IMPROVEMENT_FEE_RATE } } },
                    { "122", new string[,]{//Electric or Hybrid
                                 { HandCalcKeys.NEW_ELECTRIC_FEE_RATE, HandCalcKeys.NEW_HYBRID_FEE_RATE },
                                 { HandCalcKeys.OLD_ELECTRIC_FEE_RATE, HandCalcKeys.OLD_HYBRID_FEE_RATE } } }
                };

                abc[Jurisdictions.DALVARO] = new Dictionary<string, string[,]>() {
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_WGT_FEE }, //Dalvaro uses rounded fees, no issue.
                                 { HandCalcKeys.OLD_REG_FEE }    } }, //Dalvaro uses rounded fees, no issue.
	                             { "116", new string[,]{ //CMV
                                                 { HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, HandCalcKeys.CMV_REG_FEE }, //Dalvaro uses rounded fees, no issue.
                                 { HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, HandCalcKeys.CMV_REG_CREDIT_FEE }    } } //Dalvaro uses rounded fees, no issue.
                };

                abc[Jurisdictions.ZENTEFEN] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND }, //KY uses rounded fees, no issue.
                                 { HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND }    } }, //KY uses rounded fees, no issue.
	                             { "005", new string[,]{ //FAS
                                                 { HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND }, //KY uses rounded fees, no issue.
                                 { HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND }    } }
                };

                abc[Jurisdictions.MANITOBA] = new Dictionary<string, string[,]>()
                {
                    { "003", new string[,]{
                                 { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, HandCalcKeys.NEW_VEHICLE_SEAT_FEE, HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND },
                                 { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, HandCalcKeys.OLD_VEHICLE_SEAT_FEE, HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND } } },
                    { "005", new string[,]{ //PT
                                 { HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND },
                                 { HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND } } }
                };

                abc[Jurisdictions.RALBEVIK] = new Dictionary<string, string[,]>()
                {
                    { "003", new string[,]{
                                 { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND },
                                 { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND } } },
                    { "005", new string[,]{
                                 { HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE_AFTER_ROUND },
                                 { HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE_AFTER_ROUND } } }
                };

                abc[Jurisdictions.MISSISSIPPI] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE} } },
	                             { "119", new string[,]{ //FAS
                                 { HandCalcKeys.NEW_VEHICLE_AGE_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_AGE_FEE} } }
                }; 

                abc[Jurisdictions.RENTENO] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_REG_FEE_WITHOUT_SERVICE_FEE },
                                    { HandCalcKeys.OLD_REG_FEE_WITHOUT_SERVICE_FEE} } },
	                             { "119", new string[,]{ //FAS Svc Fee 8%
                                                 { HandCalcKeys.NEW_SERVICE_FEE_8 },
                                 { HandCalcKeys.OLD_SERVICE_FEE_8} } },
	                             { "122", new string[,]{ //Service Fee 10%
                                                 { HandCalcKeys.NEW_SERVICE_FEE_10 },
                                 { HandCalcKeys.OLD_SERVICE_FEE_10} } },

                };

                abc[Jurisdictions.NEVADA] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND} } },
	                             { "005", new string[,]{ //FAS
                                                 { HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL },
                                 { HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL} } }
                };

                abc[Jurisdictions.NEW_YORK] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_FEE_BEFORE_ROUND },
                                    { HandCalcKeys.CREDIT_FEE_BEFORE_ROUND} } },
	                             { "118", new string[,]{ //DHBTF Reg Fee
                                                 { HandCalcKeys.DHBTF_REG_FEE },
                                 { HandCalcKeys.DHBTF_REG_CRD} } }
                };

                abc[Jurisdictions.PELDALIX] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{ //Reg Fee
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE} } },
	                             { "119", new string[,]{ //CAS Service Fee
                                                 { HandCalcKeys.NEW_VEHICLE_ARCS_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_ARCS_FEE} } }
                };

                abc[Jurisdictions.SASKATCHEWAN] = new Dictionary<string, string[,]>(){
                                     { "003", new string[,]{
                                        { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND },
                                        { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND} } },
	                                 { "005", new string[,]{ //FAS
                                                 { HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND },
                                        { HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND} } }
                };

                abc[Jurisdictions.RALROREL] = new Dictionary<string, string[,]>(){
                                   { "003", new string[,]{
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE} } },
	                               { "121", new string[,]{ //Uniform Fee
                                                 { HandCalcKeys.NEW_VEHICLE_TAX_RATE },
                                  { HandCalcKeys.OLD_VEHICLE_TAX_RATE} } }
                };

                abc[Jurisdictions.WASHINGTON] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, HandCalcKeys.NEW_VEHICLE_SEAT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, HandCalcKeys.OLD_VEHICLE_SEAT_FEE} } },
	                             { "116", new string[,]{ //Freight Fee
                                                 { HandCalcKeys.NEW_VEHICLE_FREIGHT_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE} } },
	                             { "117", new string[,]{ //Registration Fee
                                                 { HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE} } },
	                             { "118", new string[,]{ //Monthly Fee
                                                 { HandCalcKeys.NEW_VEHICLE_MONTHLY_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_MONTHLY_FEE} } },
	                             { "119", new string[,]{ //Propane Fee
                                                 { HandCalcKeys.NEW_VEHICLE_PROPANE_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_PROPANE_FEE} } },
	                             { "120", new string[,]{ //Propane License Fee
                                                 { HandCalcKeys.NEW_VEHICLE_PROPANE_LIC_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_PROPANE_LIC_FEE} } }
                };

                abc[Jurisdictions.WEST_VIRGINIA] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE} } },
	                             { "005", new string[,]{ //GVRT Ownership Tax
                                                 { HandCalcKeys.NEW_VEHICLE_TAX_RATE },
                                 { HandCalcKeys.OLD_VEHICLE_TAX_RATE} } }
                 };

                abc[Jurisdictions.PELLAVEL] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{ //weight
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE} } },
	                             { "121", new string[,]{ //Highway
                                                 { HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE} } },
	                             { "122", new string[,]{ //Electic only, Hybrid is included in weight, we dont show hybrid fee
                                                 { HandCalcKeys.NEW_ELECTRIC_FEE_RATE },
                                 { HandCalcKeys.OLD_ELECTRIC_FEE_RATE} } }
                 };

                abc[Jurisdictions.VIRGINIA] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{ //Weight
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE} } },
	                             { "119", new string[,]{ //ICF
                                                 { HandCalcKeys.NEW_VEHICLE_ICF_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_ICF_FEE} } }
                };

                abc[Jurisdictions.SYNEVEL] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE} } },
                                 //registration, electric and hybrid are combined here
	                             { "119", new string[,]{
                                                 { HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, HandCalcKeys.NEW_ELECTRIC_FEE_RATE, HandCalcKeys.NEW_HYBRID_FEE_RATE},
                                 { HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, HandCalcKeys.OLD_ELECTRIC_FEE_RATE, HandCalcKeys.OLD_HYBRID_FEE_RATE} } },
	                             { "121", new string[,]{ //FHWA
                                                 { HandCalcKeys.NEW_VEHICLE_AGE_FEE },
                                 { HandCalcKeys.OLD_VEHICLE_AGE_FEE} } }
                };

                abc[Jurisdictions.SOUTH_CAROLINA] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE} } },
	                             { "120", new string[,]{ //Road Use Fee
                                                 { HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE },
                                 { HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE} } }
                };

                abc[Jurisdictions.ARIZONA] = new Dictionary<string, string[,]>(){ //PSF
                                 { "003", new string[,]{
                                    { HandCalcKeys.NEW_FEE_RATE },
                                    { HandCalcKeys.CREDIT_FEE_RATE} } },
	                             { "116", new string[,]{
                                                 { HandCalcKeys.NEW_PUBLIC_SAFETY_RATE },
                                 { HandCalcKeys.OLD_PUBLIC_SAFETY_RATE} } }
                }; //SFT
                abc[(Jurisdictions.RHODE_ISLAND)] = new Dictionary<string, string[,]>(){
                                 { "003", new string[,]{ //Weight
                                    { HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, HandCalcKeys.NEW_VEHICLE_SEAT_FEE },
                                    { HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, HandCalcKeys.OLD_VEHICLE_SEAT_FEE} } },
	                             { "122", new string[,]{ //Electric Registration fee
                                                 { HandCalcKeys.NEW_ELECTRIC_FEE_RATE, HandCalcKeys.NEW_HYBRID_FEE_RATE },
                                 { HandCalcKeys.OLD_ELECTRIC_FEE_RATE, HandCalcKeys.OLD_HYBRID_FEE_RATE} } }
                };

                return abc;
            }
        }

        /// <summary>
        /// Line 003 absorbs the difference between the whole fee record and the sum of the line
        /// items, so the written lines add up to the record totals. Excess credit that would push
        /// 003 negative is carried over to the other lines.
        /// </summary>
        private void adjustFeesIn003(Dictionary<string, double[]> finalFeesBreakMap, VehicleFeeResponse response)
        {
            VehicleFeeRecord vehFeeRec = response.getVehicleFeeRecord();
            //Adding original registrant fees to have common place to find the difference , [ Y = (C - R) + (D - R) ]
            double fromJurFees = 0.00d;
            double creditFees = 0.00d;
            double excessFees = 0.00d;

            double fromJurFees003 = 0.00d;
            double creditFees003 = 0.00d;
            double formJurExcess = 0.00d;

            double newFromJurFees003 = 0.00d;
            double newCreditFees003 = 0.00d;
            double excessAdjustment = 0.00d;


            Dictionary<string, double[]> newfinalFeesBreakMap = new Dictionary<string, double[]>();

            //Adding  finalfees and insert in 003 table
            foreach (string key in finalFeesBreakMap.Keys)
            {
                double[] feesArr = finalFeesBreakMap[key];
                // For example, lines 003 {50, 30} and 005 {20, 10} give fromJur 70, credit 40 and
                // excess -30, which is then clamped to 0.
                fromJurFees += feesArr[0];
                creditFees += feesArr[1];
                excessFees += (feesArr[1] - feesArr[0]); //each line item excess fees
            }

            excessFees = Math.Max(excessFees, 0);

            double refundFees = 0;

            // totalFeeRefunded lines are excluded from refunds count for KS
            if (StringUtils.equalsIgnoreCase(vehFeeRec.getJurisdiction(), Jurisdictions.DALVARO))
            {
                // Dalvaro adds the rounded CMV fee to the fee amount before the difference is
                // taken.
                refundFees = vehFeeRec.getFeeAmount() + roundFee(response.getCMVFee()) - roundFee(fromJurFees);
            }
            else
            {
                // refundFees is the part of the record fee not covered by line items. For example,
                // a fee of 100 against lines totalling 70 gives 30.
                refundFees = vehFeeRec.getFeeAmount() - roundFee(fromJurFees);
            }

            double refundCredits = 0;

            // MB and BC count excess credits into refund credits
            if (StringUtils.equalsIgnoreCaseOr(response.getQuery().getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA, Jurisdictions.MANITOBA))
            {
                // British Columbia and Manitoba count excess into the credits. For example, credit
                // 40 plus excess 15 minus line credits 55 gives 0.
                refundCredits = vehFeeRec.getCreditAmount() + roundFee(excessFees) - roundFee(creditFees);
            }
            else
            {
                refundCredits = vehFeeRec.getCreditAmount() - roundFee(creditFees);
            }


            //get 003 key for original registrant
            string originalKey_003 = vehFeeRec.getJurisdiction() + "003";

            // Without a 003 line for the record's jurisdiction nothing is adjusted and the map is
            // returned unchanged.
            if (finalFeesBreakMap.ContainsKey(originalKey_003))
            {
                //get original fee for 003 fee break,ideally BC and MB will not alllow line items to be differnt for new and old registrant thereby falling into refund all but boundary cases wont			
                double[] arr = finalFeesBreakMap[originalKey_003];
                if (arr != null)
                {
                    fromJurFees003 = arr[0]; //new fees
                    creditFees003 = arr[1];   //old fees
                }
                //undo round off esle there might be round off value between, the value to be  (amount - rounded off amount)
                refundFees = roundFee(refundFees);
                refundCredits = roundFee(refundCredits);
                // The entry is removed and added again because Add throws on a duplicate key.
                finalFeesBreakMap.Remove(originalKey_003);

                excessAdjustment = 0;
                // If 003's credit plus the leftover credit would be negative, 003 is floored at 0
                // and the rest is kept in excessAdjustment. For example, 003 credit 10 and
                // refundCredits -25 give 003 credit 0 and excessAdjustment -15.
                if (roundFee(creditFees003 + refundCredits) < 0)
                {
                    double temp = refundCredits;
                    refundCredits = creditFees003 * -1;
                    excessAdjustment = temp - refundCredits;
                }

                // Example: 003 {50, 30} with refundFees 30 and refundCredits -5 becomes {80, 25,
                // 0}.
                double[] originalFees = { roundFee(fromJurFees003 + refundFees), roundFee(creditFees003 + refundCredits), 0.0 };
                finalFeesBreakMap.Add(originalKey_003, originalFees); //This feeBreakMaps will be writtedn to DB 

                //FOR EACH ADD MAP ENTRY which doests not have 003 = (add/renewal/nfl/costomerref/onlinecalc), iterate to adjust the the 003 value so far

                foreach (string key in finalFeesBreakMap.Keys)
                {
                    if (!StringUtils.equalsIgnoreCase(key, originalKey_003))
                    {
                        double[] feesArr = finalFeesBreakMap[key];
                        excessFees = feesArr[1];
                        // Only a negative leftover is spread, and only onto lines that have a
                        // positive credit, in dictionary order, flooring each line's credit at 0.
                        if (excessAdjustment < 0)
                        {
                            if (excessFees > 0)
                            {
                                if (feesArr != null)
                                {
                                    newFromJurFees003 = feesArr[0];
                                    formJurExcess = feesArr[1];
                                }

                                refundCredits = excessAdjustment; // adjusting oldfees with withinJurExcess to produce lower value;  
                                // For example, a line credit of 8 with a leftover of -15 becomes
                                // 0, and -7 is carried on to the next line.
                                if (roundFee(formJurExcess + refundCredits) < 0)
                                {
                                    double temp = refundCredits;
                                    refundCredits = formJurExcess * -1;
                                    excessAdjustment = temp - refundCredits;
                                }
                                else
                                {
                                    //E = P - R... even if this is going to produce negative value, in next line adjusting it with (-R) will produce 0
                                    excessAdjustment = 0;
                                }

                                // These lines keep their fee and index 2 is set to 0.
                                double[] currentFees = { roundFee(newFromJurFees003), roundFee(formJurExcess + refundCredits), 0.0 };
                                newfinalFeesBreakMap.Add(key, currentFees); //This feeBreakMaps will be writtedn to DB 
                            }
                        }
                    }
                }

                if (newfinalFeesBreakMap.Count > 0)
                {
                    foreach (string line in newfinalFeesBreakMap.Keys)
                    {
                        // Remove and Add replace the entry without a duplicate-key error.
                        finalFeesBreakMap.Remove(line);
                        finalFeesBreakMap.Add(line, newfinalFeesBreakMap[line]);
                    }
                }
            }
        }
        /*Custom rounding*/
        public double roundFee(double r)
        {
            int scale = 2;
            // Rounds to cents with midpoints away from zero: 2.345 gives 2.35 and -2.345 gives
            // -2.35. Binary doubles can still shift values that only look like midpoints.
            return Math.Round(r, scale, MidpointRounding.AwayFromZero);
        }
    }
}
