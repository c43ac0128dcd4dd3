/*
 * Computes fleet vehicle fees: a driver Query is built, fleet, jurisdiction, vehicle and
 * weight-group data are read through the FeeDriver from ServiceLocator, and batches go to
 * FleetFeeProcessor. calculateFee picks calculateFee0 or undoFee by computation type and mode,
 * once or per supplement; calculateFee0 computes old and current fleets with calculateFleetFee,
 * then moves fee rows in a transaction. Driver work opens with startQuery or startQueryForUndo
 * and, on success, closes with endQuery. Database names and the timeout are static Databases
 * fields, so changes reach later requests. Each caught DbException becomes an error response on
 * the returned object rather than a throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using com.welvidex.feecalc;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.processor;
using com.welvidex.feecalc.util;
using static com.welvidex.feecalc.constants.Jurisdictions;


namespace com.welvidex.feecalc
{
    /// <summary>
    /// Implements FeeCalculator with no instance state beyond the feeRequest field, which only Test
    /// writes; the other methods work from their parameters, the FeeDriver from ServiceLocator,
    /// ConfigManager settings and the static Databases fields, so one instance can serve successive
    /// requests.
    /// </summary>
    public class FeeCalculatorImpl : FeeCalculator
    {

        /// <summary>
        /// Shared by all instances; methods log ENTRY and EXIT markers, query and response text and
        /// timing figures at Debug, and use Warn or Error when a step fails.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(FeeCalculatorImpl));

        /// <summary>
        /// Written only by Test; the public methods take a FeeRequest parameter of the same name,
        /// which hides this field inside their bodies.
        /// </summary>
        private FeeRequest feeRequest = null;

        /// <summary>
        /// Builds a fixed audit request for one account and fleet and runs it through calculateFee
        /// on a new instance. The FeeResponse is discarded, so the outcome shows only in the log.
        /// The computation mode is not set, so which audit branch runs depends on FeeRequest's
        /// default mode.
        /// </summary>
        public void Test()
        {
            feeRequest = new FeeRequest();
            feeRequest.setAccountNumber(1030);
            feeRequest.setFleetNumber(2);
            feeRequest.setFleetExpiryCCYY(2008);
            feeRequest.setFleetExpiryMonth(12);
            feeRequest.setSupplementNumber(00);
            // Both dates come from the current clock, so repeated runs do not send identical
            // requests.
            feeRequest.setInvoiceDate(DateTime.Now);
            feeRequest.setBillReceiptDate(DateTime.Now);
            feeRequest.setBaseJurisdiction("IA");
            feeRequest.setQueryRestartable(false);
            feeRequest.setVin(null);
            feeRequest.setHandLogEnabled(true);
            // AUDIT sends the request into calculateFee's audit and error-correction branch.
            feeRequest.setFeeComputationType(FeeComputationTypes.AUDIT);
            feeRequest.setCorUid(86);
            // A fresh instance behaves the same as this one, because calculateFee reads only its
            // parameter and shared static state.
            FeeCalculator fc = new FeeCalculatorImpl();
            fc.calculateFee(feeRequest);
        }

        #region Constructors

        /// <summary>
        /// Does nothing; dependencies are looked up or created per call through ServiceLocator,
        /// ConfigManager and the DAO factory.
        /// </summary>
        public FeeCalculatorImpl()
        {
            ;
        }
        #endregion

        #region Methods

        //Added in 5.0-MCS-17
        public FeeResponse calculateFee(FeeRequest feeRequest)
        {
            //added withb Mcs_dev2 5.0 MCS-9 Code
            FeeResponse feeResponse = null;
            // Entry point for one request. It returns the FeeResponse of the last computation or
            // undo it ran; a computation type or mode that none of the branches match leaves the
            // result null. For AUDIT with mode SINGLE, for example, exactly one call to
            // calculateFee0 happens and its response is returned as is.
            logger.Debug("Id to match logger:" + feeRequest.getUniqueIdForLogger());
            logger.Debug("Fee Calculation start for Account Number " + feeRequest.getAccountNumber().ToString() + " Fleet Number" + feeRequest.getFleetNumber().ToString()
                    + "Supplement Number" + feeRequest.getSupplementNumber().ToString());
            if (null != feeRequest)
            {
                // Both names must be non-blank to switch databases; if either is blank the static
                // Databases names keep whatever an earlier request or startup set. Because the
                // fields are static, the switch also applies to later requests in the same process
                // and to any request running at the same time.
                if (StringUtils.isNotBlank(feeRequest.CodeTable_DB) && StringUtils.isNotBlank(feeRequest.Trans_DB))
                {
                    Databases.CodeTable_DB = feeRequest.CodeTable_DB;
                    Databases.TRANS_DB = feeRequest.Trans_DB;
                    logger.Debug("Fee Calculation Code table Database:" + feeRequest.CodeTable_DB + "and Transaction Database: " + feeRequest.Trans_DB);
                    
                }
                // Captured before any change so that both exits of this block, the normal one at
                // the end and the early return when the supplement type cannot be determined, put
                // the shared timeout back.
                var previousTimeout = Databases.TIMEOUT;
                if (feeRequest.LargeCarrier)
                {
                    // The timeout is also static; its previous value is restored before this
                    // method returns.
                    Databases.TIMEOUT = ConfigManager.getIntValue(ConfigManager.FEECALC_CONFIG, "large-carrier-time-out");
                }
                // AUDIT and ERROR_CORRECTION share one path, matched case-insensitively. Mode
                // SINGLE computes just the supplement number already on the request; mode ALL asks
                // the driver for the supplement list and computes each one in turn.
                if (StringUtils.equalsIgnoreCaseOr(feeRequest.getFeeComputationType(),
                        new String[]{FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION}))
                {
                    if (StringUtils.equalsIgnoreCase(FeeComputationModes.SINGLE, feeRequest.getFeeComputationMode()))
                    {
                        // Single-supplement path: the request is used exactly as the caller built
                        // it, including any BaseJurFeeComputationDt it already carries.
                        feeResponse = calculateFee0(feeRequest);
                        FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
                    }
                    else
                        if (StringUtils.equalsIgnoreCase(FeeComputationModes.ALL, feeRequest.getFeeComputationMode())) /* Process for all Supplement Present for Supplenet Type Error Correction*/
                    {
                        // The same FeeRequest object is reused for every supplement: its
                        // supplement number, and for an Ixtavan base its computation date, are
                        // overwritten on each pass, so after return the caller's request holds the
                        // values of the last supplement attempted.
                        FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
                        List<int> supList = new List<int>();
                        supList = driver.getSupplementListForErrorCorrection(feeRequest);
                        logger.Debug("Suplement List for Audit/Error Correction: " + (supList == null ? null : supList.ToString()));
                        logger.Debug("Suplement List Size: " + supList.Count.ToString());
                            // Supplements run in the order the driver returned them, and the loop
                            // stops at the first one whose response has errors. Only the last
                            // response is kept: with supplements [0, 1, 2] and a failure on 1,
                            // supplement 2 is never computed and the response for 1 is returned.
                            // calculateFee0 opens its own transaction scopes, so unless the caller
                            // holds an ambient transaction, work already committed for 0 stays.
                            for (var i = 0; i < supList.Count; i++)
                        {
                            logger.Debug("Suplement NO to be Processes: " + supList[i].ToString());
                            feeRequest.setSupplementNumber(Convert.ToInt32(supList[i]));

                            // For an Ixtavan base only, supplement 0 takes the base-jurisdiction
                            // computation date from the driver. Every other supplement resets it
                            // to DateTime.MinValue so that supplement 0's date is not carried
                            // forward on the reused request.
                            if (StringUtils.equalsIgnoreCaseOr(feeRequest.getBaseJurisdiction(), new String[] { IXTAVAN }))
                            {
                                if (feeRequest.getSupplementNumber() == 0)
                                {
                                    // Looks the date up by account, fleet, expiry year and month
                                    // and supplement 0; calculateFee0 then copies it from the
                                    // request onto the Query as BaseJurFeeComputationDt.
                                    DateTime computationDate = driver.getBaseJurFeeCompDate(feeRequest.getAccountNumber(),
                                        feeRequest.getFleetNumber(), feeRequest.getFleetExpiryCCYY(), feeRequest.getFleetExpiryMonth(), feeRequest.getSupplementNumber());
                                    feeRequest.BaseJurFeeComputationDt = computationDate;
                                }
                                else
                                {
                                    feeRequest.BaseJurFeeComputationDt = DateTime.MinValue;
                                }

                            }
                            feeResponse = calculateFee0(feeRequest);
                            // calculateFee0 returns a FeeResponse it created itself on every path
                            // that returns, so this check needs no null guard.
                            if (feeResponse.hasErrorResponse())
                            {
                                logger.Error("Error in Suplement NO Processing: " + supList[i].ToString());
                                // Supplements after the failing one stay unprocessed.
                                break;
                            }
                            else
                            {
                                logger.Debug("Suplement NO Processed: " + supList[i].ToString());
                            }
                        }
                    } // 2nd ELSE IF
                }
                else if (StringUtils.equalsIgnoreCase(feeRequest.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION_UNDO))
                {
                    // Runs undoFee once for the supplement number already on the request.
                    if (StringUtils.equalsIgnoreCase(FeeComputationModes.SINGLE, feeRequest.getFeeComputationMode()))
                    {
                        feeResponse = undoFee(feeRequest);
                    }
                    else if (StringUtils.equalsIgnoreCase(FeeComputationModes.ALL, feeRequest.getFeeComputationMode()))
                    {
                        // Undo for every supplement uses the same driver list as error correction.
                        FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();
                        List<int> supList = new List<int>();
                        supList = driver.getSupplementListForErrorCorrection(feeRequest);

                        for (var i = 0; i < supList.Count; i++)
                        {
                            feeRequest.setSupplementNumber(Convert.ToInt32(supList[i]));
                            // The type is tested on each pass because it can change inside the
                            // loop: after the first supplement is undone, an ADD_WITH_TRANSFER
                            // supplement type switches the request to ERROR_CORRECTION. With
                            // supplements [3, 4, 5] and that type, 3 is undone and 4 and 5 are
                            // recomputed by calculateFee0; with any other type, barring errors,
                            // all three are undone. The switched type stays on the caller's
                            // request after return.
                            if (StringUtils.equalsIgnoreCase(feeRequest.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION_UNDO))
                            {
                                feeResponse = undoFee(feeRequest);
                            }
                            else
                            {
                                feeResponse = calculateFee0(feeRequest);
                            }

                            // Same stop rule as the audit loop: the first failing supplement ends
                            // the loop and its response is returned.
                            if (feeResponse.hasErrorResponse())
                            {
                                logger.Debug("Error in Suplement NO Processing: " + supList[i].ToString());
                                break;
                            }

                            // The supplement type is determined once, after the first supplement
                            // succeeded, while the request still carries that first supplement's
                            // number.
                            if (i == 0)
                            {
                                string supType = "";
                                // Any exception from this lookup ends the whole call: the error is
                                // added to the first supplement's response, the shared timeout is
                                // restored and that response is returned without touching the
                                // remaining supplements.
                                try
                                {
                                    supType = driver.determineSupTypeForErrorCorrection(feeRequest);
                                }
                                catch (Exception ex)
                                {
                                    logger.Debug("Error in Suplement NO Processing: " + supList[i].ToString());
                                    feeResponse.addErrorResponse(
                                        ErrorResponseUtil.getErrorResponse(feeRequest, ex, "problem in determining sup type"));
                                    Databases.TIMEOUT = previousTimeout;
                                    return feeResponse;
                                }
                                // Matched case-insensitively; any other supplement type leaves the
                                // computation type as ERROR_CORRECTION_UNDO for the remaining
                                // supplements.
                                if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, supType))
                                {
                                    feeRequest.setFeeComputationType(FeeComputationTypes.ERROR_CORRECTION);
                                }
                            }
                        }
                    }
                }
                else /* ORIGINAL FEE CALCULATION BY REQUEST */
                {
                    //Calculate fee
                    feeResponse = calculateFee0(feeRequest);
                }
                // Runs on every path that reaches the end of the block; when LargeCarrier was
                // false this simply writes back the value read earlier.
                Databases.TIMEOUT = previousTimeout;
            } // END IF remains same as in Dev2 & ND
            return feeResponse;
        }

        /// <summary>
        ///  This method is Referenced by Single Supplement Process and Sigle Supplement of ALL Supplement Process.
        /// </summary>
        /// <param name="feeRequest"></param>
        /// <returns></returns>
        //Added in 5.0 MCS-17
        private FeeResponse calculateFee0(FeeRequest feeRequest)
        {
            // Computes one supplement in four steps: startQuery builds the Query,
            // calculateFleetFee runs once per old fleet and/or once for the current fleet, a
            // transaction moves deleted-jurisdiction and transferred-vehicle fee rows for audit
            // and error correction, and endQuery closes the query. Each failure returns at once
            // with the errors on the response, and endQuery runs only when every step succeeded.
            // Exceptions other than DbException from startQuery or calculateFleetFee are not
            // caught here.
            logger.Debug("ENTRY");

            logger.Debug("Get Fee Driver...");
            // Created up front and returned on every path that returns, so callers can test
            // hasErrorResponse without a null check.
            FeeResponse feeResponse = new FeeResponse();

            FleetFeeResponse fleetFeeResponse = null;
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            Query query = null;
            try
            {
                // Elapsed DateTime ticks for startQuery are stored on the Query so that
                // calculateFleetFee can add them into its logged totals.
                long queryStartTime = DateTime.Now.Ticks;
                query = feeDriver.startQuery(feeRequest);
                long queryEndTime = DateTime.Now.Ticks;
                long queryTimeTaken = queryEndTime - queryStartTime;
                logger.Debug("Time Taken by Driver for Query:" + queryTimeTaken.ToString());
                query.setStartQueryTime(queryTimeTaken);
                //CR29339 - IXLETEC - Payment System Base Counterparts in TAR XML - Start
                logger.Debug("Query = " + (query == null ? null : query.ToString()));
                // These request fields are set on the Query after startQuery returns, so they
                // override anything the driver put there; the later steps receive only the Query,
                // so values they need from the request must be copied here.
                query.IsInternal = feeRequest.IsInternal;
                //CR20030605 Reg/trn reconciliation
                query.RenewalPlateCCYY = feeRequest.RenewalPlateCCYY;
                //CR30603_MCS201215 TML_CheckpointReporting_TAROutput_Report_Update_10112011 phase1
                //Exposing Basejurisidiction Calculation date for Ixtavan Jurisdiction for STR transaction types.
                query.BaseJurFeeComputationDt = feeRequest.BaseJurFeeComputationDt;
            }
            catch (DbException e)
            {
                // Only DbException is turned into an error response; any other exception from
                // startQuery or the setters propagates to calculateFee's caller.
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                feeResponse.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While Generating Query Object From Driver"));
                return feeResponse;
            }


            // Following code is Added to handle Fleet to Fleet Request
            logger.Debug("query.getSupplementType() : " + query.getSupplementType());
            // Supplement types FLEET_TRANSFER, RENEWAL, STR and REN, compared case-insensitively,
            // first get one computation per old fleet reported by the driver.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { ServiceTypes.FLEET_TRANSFER, SupplementServiceTypes.RENEWAL, 
                    SupplementServiceTypes.STR ,SupplementServiceTypes.REN }))
            // Process In Fleet to Fleet, if Supplement Type is Fleet to Fleet or Registration Renewal 
            {
                // A null result skips the old-fleet runs; the current-fleet run below still
                // happens for every type except FLEET_TRANSFER.
                FleetToFleetInfo fleetToFleetInfo = feeDriver.getFleetToFleetInfo(query);
                if (fleetToFleetInfo != null)
                {
                    logger.Debug("Fleet to Fleet Info:" + fleetToFleetInfo.ToString());
                }
                if (fleetToFleetInfo != null)
                {
                    // Each pass points the Query at one old fleet and computes it. Only the first
                    // pass honours the request's restartable flag; later passes force it true, so
                    // three old fleets run with the request value, true, true. The first pass with
                    // errors returns those errors and skips the remaining fleets and the transfers
                    // below.
                    for (int i = 0; i < fleetToFleetInfo.numberOfFleets(); i++)
                    {
                        logger.Debug("In Fleet to Fleet");
                        query.setOldFleetBase(fleetToFleetInfo.getOldFleet(i));
                        if (i == 0)
                        {
                            query.setQueryRestartable(feeRequest.isQueryRestartable());
                        }
                        else
                        {
                            query.setQueryRestartable(true);
                        }
                        fleetFeeResponse = calculateFleetFee(query);
                        if (fleetFeeResponse.hasErrorResponse())
                        {
                            feeResponse.addErrorResponses(fleetFeeResponse.getAllErrorResponses());
                            return feeResponse;
                        }
                    }
                }
            }

            // Runs for every type except FLEET_TRANSFER, with the old fleet cleared: RENEWAL, STR
            // and REN get their old-fleet runs above plus this one, FLEET_TRANSFER gets only the
            // old-fleet runs, and other types get only this run.
            if (!ServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
            {
                query.setOldFleetBase(null);
                fleetFeeResponse = calculateFleetFee(query);
                // A null fleet response is treated as success.
                if ((null != fleetFeeResponse) && fleetFeeResponse.hasErrorResponse())
                {
                    feeResponse.addErrorResponses(fleetFeeResponse.getAllErrorResponses());
                    return feeResponse;
                }
            }
            // Ten-minute ReadCommitted transaction for the fee-row transfers only; the fleet
            // computations above have already run in their own scopes.
            TransactionOptions txOptions;
        txOptions = new TransactionOptions();
        txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
        txOptions.Timeout = new TimeSpan(0, 10, 0);
            try
            {
                // Required joins a caller's ambient transaction if one exists, otherwise it starts
                // a new one. Both transfers commit together only when Complete is reached; an
                // exception of any type skips Complete, rolls the scope back and is reported as an
                // error response rather than rethrown.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    logger.Debug("UserTransaction Begin For request = " + (feeRequest == null ? null : feeRequest.ToString()));
                    // Deleted-jurisdiction fees are transferred for AUDIT and ERROR_CORRECTION
                    // unless the computation style is SIMPLE.
                    if (StringUtils.equalsIgnoreCaseOr(feeRequest.getFeeComputationType(),
                        new String[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION })
                        && !StringUtils.equalsIgnoreCase(feeRequest.getFeeComputationStyle(), FeeComputationStyles.SIMPLE))
                    {
                        feeDriver.tranferDeletedJursFeesForErCorrOrAudit(feeRequest);
                    }
                    // Vehicle fee rows are transferred for ERROR_CORRECTION only, whatever the
                    // style.
                    if (StringUtils.equalsIgnoreCaseOr(feeRequest.getFeeComputationType(),
                        new String[] { FeeComputationTypes.ERROR_CORRECTION }))
                    {
                        feeDriver.tranferAxfVehFeesForErCorr(feeRequest);
                    }
                    transactionScope.Complete();
                }
            }
            catch (Exception e)
            {
                logger.Error("UserTransaction Rollback Because of Exception = " + (e == null ? null : e.ToString())
                        + " For request = " + (feeRequest == null ? null : feeRequest.ToString()));
                feeResponse.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While tranferDeletedJursFeesForErCorrOrAuditr or tranferAxfVehFeesForErCorr"));
                return feeResponse;
            }
            // CR29339 - IXLETEC - Payment System Base Counterparts in TAR XML - End
            feeDriver.endQuery(query);

            logger.Debug("EXIT");
            return feeResponse;
        }

        //Added in 5.0 MCS-17
        public FeeResponse calculateFeeForMTGVW(FeeRequest feeRequest, List<VehicleFee> vehicleFeeList, ref decimal weightFee)
        {
            // Computes fees for a vehicle list the caller already holds and returns the weight fee
            // through the ref argument. Compared with calculateFee it skips the dispatch by type
            // and mode, the large-carrier timeout, the old-fleet runs and the fee-row transfers.
            // For a FLEET_TRANSFER supplement nothing is computed: the response comes back without
            // errors, weightFee keeps its incoming value and endQuery still runs.
            logger.Debug("ENTRY");

            logger.Debug("Get Fee Driver...");
            FeeResponse feeResponse = new FeeResponse();
            FleetFeeResponse fleetFeeResponse = null;

            // Same static database switch as calculateFee, with the same process-wide effect.
            if (StringUtils.isNotBlank(feeRequest.CodeTable_DB) && StringUtils.isNotBlank(feeRequest.Trans_DB))
            {
                Databases.CodeTable_DB = feeRequest.CodeTable_DB;
                Databases.TRANS_DB = feeRequest.Trans_DB;
                logger.Debug("Fee Calculation Code table Database:" + feeRequest.CodeTable_DB + "and Transaction Database: " + feeRequest.Trans_DB);
              
            }
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            Query query = null;
            try
            {
                long queryStartTime = DateTime.Now.Ticks;
                query = feeDriver.startQuery(feeRequest);
                long queryEndTime = DateTime.Now.Ticks;
                long queryTimeTaken = queryEndTime - queryStartTime;
                logger.Debug("Time Taken by Driver for Query:" + queryTimeTaken.ToString());
                query.setStartQueryTime(queryTimeTaken);
                logger.Debug("Query = " + (query == null ? null : query.ToString()));
                query.IsInternal = feeRequest.IsInternal;
            }
            catch (DbException e)
            {
                // Only DbException is caught; other failures from startQuery propagate to the
                // caller.
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                feeResponse.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While Generating Query Object From Driver"));
                return feeResponse;
            }

            logger.Debug("query.getSupplementType() : " + query.getSupplementType());
            if (!ServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
            {
                query.setOldFleetBase(null);
                // The caller's vehicle list becomes the first batch; weightFee is updated by
                // reference inside.
                fleetFeeResponse = calculateFleetFeeForMTGVW(query, vehicleFeeList, ref weightFee);
                if ((null != fleetFeeResponse) && fleetFeeResponse.hasErrorResponse())
                {
                    feeResponse.addErrorResponses(fleetFeeResponse.getAllErrorResponses());
                    return feeResponse;
                }
            }
            // Skipped when the fleet computation returned errors.
            feeDriver.endQuery(query);

            logger.Debug("EXIT");
            return feeResponse;
        }


        
        //Added in 5.0 MCS-17
        public FleetFeeResponse calculateFleetFee(Query query)
        {
            // Computes one fleet for the given Query: reads the fleet fee and jurisdiction fee,
            // then fetches vehicles in batches of the configured pool size and sends each batch,
            // with its weight groups, to calculateFee(FleetFeeRequest). The returned response is
            // that of the last batch processed. DbExceptions from the three initial reads, and any
            // exception inside the batch loop, become error responses; other exceptions from the
            // fleet and jurisdiction reads are rethrown.
            logger.Debug("ENTRY");
            logger.Debug("Looping");
           
            long calculateFeeStartTime = DateTime.Now.Ticks;
            FleetFeeResponse response = new FleetFeeResponse();
            int startVehicleIndex = 1;
            // Batch size comes from configuration, and large carriers use their own key. The first
            // window requested is 1 to that size, so a pool size of 50 asks for vehicles 1 to 50.
            int vehiclePollSize = ConfigManager.getIntValue(ConfigManager.FEECALC_CONFIG, "vehicle-pool-size");
            if(query.LargeCarrier)
            {
                 vehiclePollSize = ConfigManager.getIntValue(ConfigManager.FEECALC_CONFIG,
                "large-carrier-pool-size");
            }
            int endVehicleIndex = vehiclePollSize;
            int totalNumberof_NEW_vehicles_processed = 0;

            logger.Debug("Get Fee Driver...");
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

            FleetFee fleetFee = null;
            JurisdictionFee jurisdictionFee = null;

            List<VehicleFee> vehicleFeeList = null;

            // Timing accumulators in DateTime ticks, used only for the log lines after the loop.
            long totalFeeDriverTime = 0;
            long totalFeeCalculatorTime = 0;

            long beginDriverTimeStart = DateTime.Now.Ticks;

            try
            {
                logger.Debug("Getting FleetFee for Query = " + (query == null ? null : query.ToString()));
                fleetFee = feeDriver.getFleetFee(query);
                logger.Debug("FleetFee = " + (fleetFee == null ? null : fleetFee.ToString()));
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While Getting FleetFee From Driver"));

                return response;
            }catch(Exception e)
            {
                // Non-database exceptions are rethrown to the caller instead of being turned into
                // an error response.
                throw e;
            }
            try
            {
                logger.Debug("Getting jurisdictionFee for Query = " + (query == null ? null : query.ToString()));
                jurisdictionFee = feeDriver.getJursidictionFee(query);
                logger.Debug("JurisdictionFee = " + (jurisdictionFee == null ? null : jurisdictionFee.ToString()));
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While Getting JurisdictionFee From Driver"));

                return response;
            }catch(Exception e)
            {
                throw e;
            }

            try
            {
                logger.Debug("Getting VehicleFeeList for Query = "
                        + (query == null ? null : query.ToString()));
                logger.Debug("Getting VehicleFeeList from  Start Index = " + startVehicleIndex + " to EndIndex = " + endVehicleIndex);
                // First batch, fetched with the initial index window.
                vehicleFeeList = feeDriver.getVehicles(query, startVehicleIndex, endVehicleIndex);
                logger.Debug("VehicleFeeList From Driver = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));
            }
            catch (DbException e)
            {
                logger.Error("Exception For Query = " + (query == null ? null : query.ToString()));
                response.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(query, e, "Exception While Getting VehicleFeeList From Driver"));

                return response;
            }

            long durationOfBeginDriverTime = DateTime.Now.Ticks - beginDriverTimeStart;
            logger.Debug("DRIVER_BEGINING_TIME = " + durationOfBeginDriverTime + "ms");
            totalFeeDriverTime += durationOfBeginDriverTime;
            logger.Debug("DRIVER_BEGINING_TIME= " + durationOfBeginDriverTime + "ms");

            long fleetFeeReqCreateStartTime = DateTime.Now.Ticks;

            // One FleetFeeRequest carries the query, fleet fee and jurisdiction fee for the whole
            // fleet; only its vehicle list and weight group are replaced per batch.
            FleetFeeRequest fleetFeeRequest = new FleetFeeRequest();
            fleetFeeRequest.setQuery(query);
            fleetFeeRequest.setFleetFee(fleetFee);
            fleetFeeRequest.setJurisdictionFee(jurisdictionFee);
            logger.Debug("FleetFeeRequest = " + (fleetFeeRequest == null ? null : fleetFeeRequest.ToString()));

            // Read once per fleet; when on, batches of two or more vehicles are tagged with
            // identical-vehicle ids before fee computation.
            bool optimizeViaVehicleFilter = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "use-vehicle-equality-optimization");
            do
            {
                // The count is taken before filtering and drives the stop test below; filtering
                // returns the same list, so the count after it is the same.
                int numberOfVehiclesToProcess = vehicleFeeList.Count;
                totalNumberof_NEW_vehicles_processed += numberOfVehiclesToProcess;

                logger.Debug("VehicleFeeList Before Optimization = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));

                logger.Debug("NumberOfVehiclesToProcess Before Optimization = " + numberOfVehiclesToProcess);

                if (optimizeViaVehicleFilter && numberOfVehiclesToProcess > 1)
                {
                    vehicleFeeList = filterIdenticalVehicles(vehicleFeeList);
                }
                fleetFeeRequest.setVehicleFeeList(vehicleFeeList);
                logger.Debug("VehicleFeeList After Optimization = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));


                logger.Debug("NumberOfVehiclesToProcess After Optimization = " + vehicleFeeList.Count);

                try
                {
                    long fleettmpstart = System.DateTime.Now.Ticks;
                    // Weight groups are fetched per batch for only the vehicles in it, and the
                    // time spent is added to the driver total.
                    WeightGroup weightGroup = getWeightGroup(query, vehicleFeeList);
                    long fleettmpend = System.DateTime.Now.Ticks;
                    long fleettmpdiff = fleettmpend - fleettmpstart;
                    totalFeeDriverTime += fleettmpdiff;
                   
                    logger.Debug("Got vehicle list = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));

                    logger.Debug("Got WeightGroup after vehicle list = " + (weightGroup == null ? null : weightGroup.ToString()));

                    fleetFeeRequest.setWeightGroup(weightGroup);

                    long fleetFeecalTmpStart = System.DateTime.Now.Ticks;
                    // Calls the FleetFeeRequest overload, which runs the processor in its own
                    // transaction per batch and commits only a clean result. response is replaced
                    // each time, so earlier batches' responses are not kept.
                    response = calculateFee(fleetFeeRequest);
                    long fleetFeeCalTmpEnd = System.DateTime.Now.Ticks;
                    long fleetFeeCalTmpDiff = fleetFeeCalTmpEnd - fleetFeecalTmpStart;
                    totalFeeCalculatorTime += fleetFeeCalTmpDiff;
                    


                    // Below Check Is based on the Assumption,
                    // That If someone calling  with hasErrorResponse() true,
                    // Then It should not loop rest of the Vehicle's
                    if (numberOfVehiclesToProcess < vehiclePollSize || response.hasErrorResponse())
                    {
                        // A batch smaller than the pool size is taken as the last one. With a pool
                        // of 50, a batch of 37 ends the loop here, while a batch of 50 triggers
                        // another fetch; if that fetch returns an empty list, the while condition
                        // ends the loop.
                        logger.Debug("fleetFeeResponse.hasErrorResponse() = " + response.getAllErrorResponses());

                        logger.Debug("No need to get next VehicleList.");
                        vehicleFeeList = null;
                        // Only the last error's text ends up in test and is logged; earlier errors
                        // are overwritten.
                        string test = "";
                        for (int i = 0; i < response.getAllErrorResponses().Count; i++)
                        {
                            test=response.getAllErrorResponses()[i].toString();
                        }
                        logger.Debug(test);
                    }
                    else
                    {
                        logger.Debug("Getting Next VehicleFeeList from  Start Index = " + startVehicleIndex + " to EndIndex = " + endVehicleIndex);

                        long getNextVehStart = System.DateTime.Now.Ticks;
                        // Same query and the same start and end indices as the first fetch; the
                        // loop goes on while this returns full batches.
                        vehicleFeeList = feeDriver.getVehicles(fleetFeeRequest.getQuery(),
                            startVehicleIndex, endVehicleIndex);
                        long getNextVehEnd = System.DateTime.Now.Ticks;
                        long getNextVehDriverTime = getNextVehEnd - getNextVehStart;
                        totalFeeDriverTime += getNextVehDriverTime;
                        logger.Debug("?<><>DRIVER_FEE_CALCULATOR_TIME_TAKE_FOR_POOL:" + getNextVehDriverTime + "ms");
                    }
                }
                catch (Exception e)
                {
                    // Any exception in a batch, including one from the transaction wrapper, ends
                    // the fleet: it is added to the current response, which may still be the
                    // previous batch's result, and returned.
                    vehicleFeeList = null;
                    logger.Warn("Exception while processing fee " + e);
                    response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While calculating fee"));

                    return response;
                }
            }while (vehicleFeeList != null && vehicleFeeList.Count > 0);

            // Summary log only; the query's startQuery time is added so the totals cover the whole
            // request.
            long totalDBTime = totalFeeCalculatorTime + totalFeeDriverTime;
            logger.Debug("Total time taken for StartQuery FeeDriver = " + query.getStartQueryTime() + "ms");
            logger.Debug("Total time taken by FeeDriver including Start Query= " + (totalFeeDriverTime + query.getStartQueryTime()) + "ms");
            logger.Debug("Total time taken by FeeCalculator = " + totalFeeCalculatorTime + "ms");
            logger.Debug("Total time taken by FeeCalculator + Driver = " + totalDBTime + "ms");
            logger.Debug("FeeResponse = " + (response == null ? null : response.ToString()));
			long calcFeeEndTime = System.DateTime.Now.Ticks;
			long totalTimeTakenInThisMethod = calcFeeEndTime - calculateFeeStartTime;
			logger.Debug("TOTAL_TIME_FOR_REQUEST:" + (totalTimeTakenInThisMethod + query.getStartQueryTime()) + "ms");
			
            logger.Debug("EXIT");

            return response;
        }
		//added in mcs_dev2 5.0 MCS-17 Method For MTGVW
		public FleetFeeResponse calculateFleetFeeForMTGVW(Query query, List<VehicleFee> vehicleFeeList, ref decimal weightFee)
        {
            // Same batch loop as calculateFleetFee with three differences: the first batch is the
            // caller's list, the processor's calculateFeeForMTGVW is called directly with no
            // transaction scope in this class, and an IXLETEC base builds its jurisdiction fee and
            // weight group locally instead of asking the driver.
            logger.Debug("ENTRY");
            logger.Debug("Looping");
           
            long calculateFeeStartTime = DateTime.Now.Ticks;
            FleetFeeResponse response = new FleetFeeResponse();
            int startVehicleIndex = 1;
            // The pool size always comes from the plain vehicle-pool-size key; there is no
            // large-carrier override here.
            int vehiclePollSize = ConfigManager.getIntValue(ConfigManager.FEECALC_CONFIG, "vehicle-pool-size");
           
            int endVehicleIndex = vehiclePollSize;
            int totalNumberof_NEW_vehicles_processed = 0;
            
            logger.Debug("Get Fee Driver...");
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

            FleetFee fleetFee = null;
            JurisdictionFee jurisdictionFee = null;

           

            long totalFeeDriverTime = 0;
            long totalFeeCalculatorTime = 0;

            long beginDriverTimeStart = DateTime.Now.Ticks;

            try
            {
                logger.Debug("Getting FleetFee for Query = " + (query == null ? null : query.ToString()));
                fleetFee = feeDriver.getFleetFee(query);
                logger.Debug("FleetFee = " + (fleetFee == null ? null : fleetFee.ToString()));
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While Getting FleetFee From Driver"));

                return response;
            }catch(Exception e)
            {
                throw e;
            }
            try
            {
                logger.Debug("Getting jurisdictionFee for Query = " + (query == null ? null : query.ToString()));
                //CR30732_MCS201215_Ixletec_Talnofen_Fee_Calculator_Issue_28022012
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.IXLETEC))
                {
                    // For an IXLETEC base the driver is not asked: a jurisdiction fee is built
                    // with IXLETEC as base and as the single new jurisdiction at a mileage
                    // percentage of 100.
                    jurisdictionFee = new JurisdictionFee();
                    string jurisdiction = Jurisdictions.IXLETEC;
                    float mileagePercentage = 100;
                    JurisdictionBase newJurisdiction = new JurisdictionBase();
                    newJurisdiction.setMileagePercentage(jurisdiction, mileagePercentage);
                    jurisdictionFee.setBaseJurisdiction(jurisdiction);
                    jurisdictionFee.setNewJurisdiction(newJurisdiction);
                }
                else
                {
                    jurisdictionFee = feeDriver.getJursidictionFee(query);
                }
                logger.Debug("JurisdictionFee = " + (jurisdictionFee == null ? null : jurisdictionFee.ToString()));
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While Getting JurisdictionFee From Driver"));

                return response;
            }catch(Exception e)
            {
                throw e;
            }

            long durationOfBeginDriverTime = DateTime.Now.Ticks - beginDriverTimeStart;
            logger.Debug("DRIVER_BEGINING_TIME = " + durationOfBeginDriverTime + "ms");
            totalFeeDriverTime += durationOfBeginDriverTime;
            logger.Debug("DRIVER_BEGINING_TIME= " + durationOfBeginDriverTime + "ms");

            long fleetFeeReqCreateStartTime = DateTime.Now.Ticks;

            FleetFeeRequest fleetFeeRequest = new FleetFeeRequest();
            fleetFeeRequest.setQuery(query);
            fleetFeeRequest.setFleetFee(fleetFee);
            fleetFeeRequest.setJurisdictionFee(jurisdictionFee);
            logger.Debug("FleetFeeRequest = " + (fleetFeeRequest == null ? null : fleetFeeRequest.ToString()));

            bool optimizeViaVehicleFilter = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "use-vehicle-equality-optimization");

            do
            {
                // The caller's list is the first batch, so its size decides whether another batch
                // is fetched from the driver.
                int numberOfVehiclesToProcess = vehicleFeeList.Count;
                totalNumberof_NEW_vehicles_processed += numberOfVehiclesToProcess;

                logger.Debug("VehicleFeeList Before Optimization = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));

                logger.Debug("NumberOfVehiclesToProcess Before Optimization = " + numberOfVehiclesToProcess);

                if (optimizeViaVehicleFilter && numberOfVehiclesToProcess > 1)
                {
                    vehicleFeeList = filterIdenticalVehicles(vehicleFeeList);
                }
                fleetFeeRequest.setVehicleFeeList(vehicleFeeList);
                logger.Debug("VehicleFeeList After Optimization = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));


                logger.Debug("NumberOfVehiclesToProcess After Optimization = " + vehicleFeeList.Count);

                try
                {
                    long fleettmpstart = System.DateTime.Now.Ticks;
                    WeightGroup weightGroup = null;
                    //CR30732_MCS201215_Ixletec_Talnofen_Fee_Calculator_Issue_28022012
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.IXLETEC))
                    {
                        // IXLETEC uses the first vehicle's new weight group number and county
                        // weight for the whole batch; other vehicles' groups are not looked up. If
                        // the first vehicle has group 7, the result is group 7 mapped to IXLETEC
                        // with that vehicle's county weight. An empty batch gets a WeightGroup
                        // with no new group set.
                        weightGroup = new WeightGroup();
                        if (vehicleFeeList.Count > 0)
                        {
                            WeightGroupBase newWeightGroup = new WeightGroupBase();
                            JurisWeightMap weightMap = new JurisWeightMap();
                            weightMap.setJurisWeight(Jurisdictions.IXLETEC, vehicleFeeList[0].getNewVehicleBase().getCountyWeight());
                            newWeightGroup.setWeightGroup(vehicleFeeList[0].getNewVehicleBase().getWeightGroupNumber(), weightMap);
                            weightGroup.setNewWeightGroup(newWeightGroup);
                        }
                    }
                    else
                    {
                        weightGroup = getWeightGroup(query, vehicleFeeList);
                    }
                    long fleettmpend = System.DateTime.Now.Ticks;
                    long fleettmpdiff = fleettmpend - fleettmpstart;
                    totalFeeDriverTime += fleettmpdiff;

                    logger.Debug("Got vehicle list = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));

                    logger.Debug("Got WeightGroup after vehicle list = " + (weightGroup == null ? null : weightGroup.ToString()));

                    fleetFeeRequest.setWeightGroup(weightGroup);

                    long fleetFeecalTmpStart = System.DateTime.Now.Ticks;
                    FleetFeeProcessor feeProcessor = new FleetFeeProcessor();
                    // weightFee is passed through by reference; after several batches it holds
                    // whatever the processor's last call left in it.
                    response = feeProcessor.calculateFeeForMTGVW(fleetFeeRequest, ref weightFee);
                    long fleetFeeCalTmpEnd = System.DateTime.Now.Ticks;
                    long fleetFeeCalTmpDiff = fleetFeeCalTmpEnd - fleetFeecalTmpStart;
                    totalFeeCalculatorTime += fleetFeeCalTmpDiff;

                    


                    // Below Check Is based on the Assumption,
                    // That If someone calling  with hasErrorResponse() true,
                    // Then It should not loop rest of the Vehicle's
                    if (numberOfVehiclesToProcess < vehiclePollSize || response.hasErrorResponse())
                    {
                        logger.Debug("fleetFeeResponse.hasErrorResponse() = " + response.getAllErrorResponses());

                        logger.Debug("No need to get next VehicleList.");
                        vehicleFeeList = null;
                        string test = "";
                        for (int i = 0; i < response.getAllErrorResponses().Count; i++)
                        {
                            test = response.getAllErrorResponses()[i].toString();
                        }
                        logger.Debug(test);
                    }
                    else
                    {
                        logger.Debug("Getting Next VehicleFeeList from  Start Index = " + startVehicleIndex + " to EndIndex = " + endVehicleIndex);

                        long getNextVehStart = System.DateTime.Now.Ticks;
                        // Batches after the first come from the driver, with the same index window
                        // as calculateFleetFee uses.
                        vehicleFeeList = feeDriver.getVehicles(fleetFeeRequest.getQuery(),
                            startVehicleIndex, endVehicleIndex);
                        long getNextVehEnd = System.DateTime.Now.Ticks;
                        long getNextVehDriverTime = getNextVehEnd - getNextVehStart;
                        totalFeeDriverTime += getNextVehDriverTime;
                        logger.Debug("?<><>DRIVER_FEE_CALCULATOR_TIME_TAKE_FOR_POOL:" + getNextVehDriverTime + "ms");
                    }
                }
                catch (Exception e)
                {
                    vehicleFeeList = null;
                    logger.Warn("Exception while processing fee " + e);
                    response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While calculating fee"));

                    return response;
                }
            }while (vehicleFeeList != null && vehicleFeeList.Count > 0);

            long totalDBTime = totalFeeCalculatorTime + totalFeeDriverTime;
            logger.Debug("Total time taken for StartQuery FeeDriver = " + query.getStartQueryTime() + "ms");
            logger.Debug("Total time taken by FeeDriver including Start Query= " + (totalFeeDriverTime + query.getStartQueryTime()) + "ms");
            logger.Debug("Total time taken by FeeCalculator = " + totalFeeCalculatorTime + "ms");
            logger.Debug("Total time taken by FeeCalculator + Driver = " + totalDBTime + "ms");
            logger.Debug("FeeResponse = " + (response == null ? null : response.ToString()));
            long calcFeeEndTime = System.DateTime.Now.Ticks;
            long totalTimeTakenInThisMethod = calcFeeEndTime - calculateFeeStartTime;
            logger.Debug("TOTAL_TIME_FOR_REQUEST:" + (totalTimeTakenInThisMethod + query.getStartQueryTime()) + "ms");
			
            logger.Debug("EXIT");

            return response;
        }

        //Added in 5.0-MCS-17
        public FleetFeeResponse calculateFee(FleetFeeRequest fleetFeeRequest)
        {
            // Runs FleetFeeProcessor for one batch inside a ten-minute ReadCommitted scope and
            // commits only when the response is non-null and has no errors. A null or failed
            // response is returned as is and the scope is disposed without Complete, which rolls
            // it back; inside a caller's ambient transaction that also dooms the outer one. Any
            // exception is rethrown as a plain Exception carrying only the original message.
            FleetFeeResponse feeResponse = null;

            bool dbTransactionStartedHere = true;
            TransactionOptions txOptions;
            txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = new TimeSpan(0, 10, 0);
            try
            {
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    logger.Debug("UserTransaction Begin For request = " + (fleetFeeRequest == null ? null : fleetFeeRequest.ToString()));
                    FleetFeeProcessor feeProcessor = new FleetFeeProcessor();
                    logger.Debug("Before calling FleetFeeProcessor For request = " + (fleetFeeRequest == null ? null : fleetFeeRequest.ToString()));
                    feeResponse = feeProcessor.calculateFee(fleetFeeRequest);
                    logger.Debug("After calling FleetFeeProcessor. FleetFeeResponse = " + (feeResponse == null ? null : feeResponse.ToString()));
                    // No Complete on this path; disposal at the end of the using block rolls back
                    // whatever the processor wrote.
                    if (feeResponse == null || feeResponse.hasErrorResponse())
                    {
                        logger.Debug("UserTransaction Rollback Because fleetFeeResponse == null OR fleetFeeResponse.hasErrorResponse() = true For request = " + (fleetFeeRequest == null ? null : fleetFeeRequest.ToString()));
                       
                    }
                    else
                    {
                        logger.Debug("UserTransaction Commit For request = " + (fleetFeeRequest == null ? null : fleetFeeRequest.ToString()));
                        transactionScope.Complete();
                    }
                }
            }

            catch (Exception e)
            {
                throw new Exception("Exception in FeeCalculatorImpl.calculateFee(): " + e.Message);
            }

            logger.Debug("fleetFeeResponse = " + (feeResponse == null ? null : feeResponse.ToString()));
            logger.Debug("EXIT");
            return feeResponse;
        }

        /**
         * Compares the new VehicleBase of every vehicle in the list with those of all
         * vehicles in the list and, where they are identical, sets the Identical Vehicle
         * field to the id of the matching vehicle. The list itself is returned unchanged.
         */

        public List<VehicleFee> filterIdenticalVehicles(List<VehicleFee> vehicleFeeList)
        {
            // Compares every vehicle's new VehicleBase with every vehicle's, itself included, so n
            // vehicles cost n times n equals calls; 3 vehicles make 9. The last match in list
            // order wins: with vehicles A, B, C where A equals C, and equals true for a vehicle
            // against itself, A and C get C's id and B gets its own. The VehicleBase objects are
            // changed in place, which is why returning the same list is enough.
            logger.Debug("ENTRY");
            logger.Debug("All vehicles before filtering identical vehicles = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));
            VehicleBase current = null;
            VehicleBase next = null;
            foreach (VehicleFee vehFee in vehicleFeeList)
            {
                current = vehFee.getNewVehicleBase();
                for (int i = 0; i < vehicleFeeList.Count; i++)
                {
                    next = vehicleFeeList[i].getNewVehicleBase();
                    if (current.equals(next))
                    {
                        current.setIdenticalVehicle(next.getVehicleId());
                    }
                }
            }
            // Logs only the last vehicle examined, not the list.
            logger.Debug("All vehicles after  filtering identical vehicles = " + (current == null ? null : current.ToString()));
            logger.Debug("EXIT");

            return vehicleFeeList;
        }

        /**
         * This method is responsible for iterating through the vehicle list and 
         * getting the weight group numbers for each vehicles. These weight group numbers are passed to the
         * driver, which returns the weight groups.
         */
        public WeightGroup getWeightGroup(Query query, List<VehicleFee> vehicleFeeList)
        {
            // Collects each vehicle's new weight group number, and its old one where an old
            // VehicleBase exists, as strings, then asks the driver for the matching groups. New
            // numbers go through General.arrayListToSet before the call; old numbers are passed in
            // the order collected. For new groups 5, 5, 8 and an old group 4 on the second vehicle
            // only, the lists are [5, 5, 8] and [4].
            logger.Debug("ENTRY");

            WeightGroup response = new WeightGroup();
            List<string> newWeightGroupNumbers = new List<string>();
            List<string> oldWeightGroupNumbers = new List<string>();
            VehicleFee vehFee = null;
            VehicleBase newVeh = null;
            VehicleBase oldVeh = null;

            int newVehWeightGroupNumber = 0;
            int oldVehWeightGroupNumber = 0;

            for (var i = 0; i < vehicleFeeList.Count; i++)
            {
                vehFee = vehicleFeeList[i];

                newVeh = vehFee.getNewVehicleBase();
                newVehWeightGroupNumber = newVeh.getWeightGroupNumber();

                newWeightGroupNumbers.Add(Convert.ToString(newVehWeightGroupNumber));

                oldVeh = vehFee.getOldVehicleBase();
                // Vehicles without an old VehicleBase add nothing to the old list, so it can be
                // shorter than the new list.
                if (oldVeh != null)
                {
                    oldVehWeightGroupNumber = oldVeh.getWeightGroupNumber();
                    oldWeightGroupNumbers.Add(Convert.ToString(oldVehWeightGroupNumber));
                }
            }

            logger.Debug("Got Weight Group Numbers for Query = " + (query == null ? null : query.ToString()));

            logger.Debug("Set of New Weight Group Numbers = " + ((newWeightGroupNumbers == null) ? null : newWeightGroupNumbers.ToString()));

            logger.Debug("Set of Old Weight Group Numbers = " + ((oldWeightGroupNumbers == null) ? null : oldWeightGroupNumbers.ToString()));

            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            List<string> nwgHashSet = General.arrayListToSet(newWeightGroupNumbers);

            return feeDriver.getWeightGroup(query, nwgHashSet,
                        oldWeightGroupNumbers);
        }

        //Added in 5.0 MCS-17
		//D0021809 - IO Rethink: Method to undo the fees after implimenting the Error Correction Head Logic.
		public FeeResponse undoFee(FeeRequest feeRequest)
        {
            // Undoes one supplement: startQueryForUndo builds the Query, the driver lists the
            // vehicles, and four transfer calls run per vehicle before endQuery. There is no
            // transaction scope in this method, so on a DbException the transfers already made are
            // not reverted here unless a caller's ambient transaction covers them: with two
            // vehicles and a failure on the second one's special fee, the first vehicle's four
            // transfers and the second's vehicle fee transfer have run. Only DbException becomes
            // an error response.
            logger.Debug("ENTRY");

            logger.Debug("Get Fee Driver...");
            FeeResponse feeResponse = new FeeResponse();
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            List<string> vehicleList = new List<string>();
            Query query = null;
            try
            {
                long queryStartTime = DateTime.Now.Ticks;
                query = feeDriver.startQueryForUndo(feeRequest);
                long queryEndTime = DateTime.Now.Ticks;
                long queryTimeTaken = queryEndTime - queryStartTime;
                logger.Debug("Time Taken by Driver for Query:" + queryTimeTaken.ToString());
                query.setStartQueryTime(queryTimeTaken);
                logger.Debug("Query = " + (query == null ? null : query.ToString()));
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                feeResponse.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While Generating Query Object From Driver"));
                return feeResponse;
            }

            try
            {
                long vehListStartTime = DateTime.Now.Ticks;
                vehicleList = feeDriver.getVehicleListForUndo(query);
                long vehListEndTime = DateTime.Now.Ticks;
                long vehListTimeTaken = vehListEndTime - vehListStartTime;
                logger.Debug("Time Taken by Driver for getting Vehicles:" + vehListTimeTaken.ToString());
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                feeResponse.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While Getting Vehicle list From Driver"));
                return feeResponse;
            }

            try
            {
                long vehFeeStartTime = DateTime.Now.Ticks;
                // An empty vehicle list performs no transfers but still reaches endQuery.
                if (vehicleList.Count > 0)
                {
                    for (var i = 0; i < vehicleList.Count; i++)
                    {
                        // Per vehicle the order is vehicle fee, special fee, base vehicle fee,
                        // supplement fee; each vehicle id is passed as a string.
                        feeDriver.transferVehFeeForUndo(query, Convert.ToString(vehicleList[i]));

                        feeDriver.transferVehSpecialFeeForUndo(query, Convert.ToString(vehicleList[i]));


                        feeDriver.transferBaseVehFeeForUndo(query, Convert.ToString(vehicleList[i]));

                        feeDriver.transferVehSuppFeeForUndo(query, Convert.ToString(vehicleList[i]));


                    }
                }

                long vehFeeEndTime = DateTime.Now.Ticks;
                long vehFeeTimeTaken = vehFeeEndTime - vehFeeStartTime;
                logger.Debug("Time Taken by Driver for transfering Vehicle fees:" + vehFeeTimeTaken.ToString());
            }
            catch (DbException e)
            {
                logger.Debug("Exception For Query = " + (query == null ? null : query.ToString()));
                feeResponse.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While transfering Vehicle fees From Driver"));
                return feeResponse;
            }

            feeDriver.endQuery(query);

            logger.Debug("EXIT undoFee");
            return feeResponse;
        }

        //Added in 5.0 MCS-17
        public bool compareFeesClass(string jur, string feesClass, DateTime feesClassEffDt)
        {
            // Returns true only when the jurisdiction has a fee-calculator configuration, its
            // latest effective date is on or before feesClassEffDt, and feesClass is one of its
            // calculator classes ignoring case. Only the first configuration in the list is
            // consulted; getFeeCalcClassList filters its rows to this jurisdiction before
            // grouping. No configuration, including one lost to a load error, gives false.
            var result = false;
            ArrayList calcClassList = getFeeCalcClassList(jur);
            FeeCalcConfig config;
            bool greaterEffDate = false;
            bool feeClassFound = false;
            if (calcClassList.Count > 0)
            {
                config = (FeeCalcConfig)calcClassList[0];

                // The last element of getSortedDates is taken as the latest date. The test below
                // is latest on or before feesClassEffDt: with dates D1 before D2, a feesClassEffDt
                // equal to D2 or later passes, and anything before D2 fails.
                DateTime[] datelist = config.getSortedDates();
                DateTime latestdate = datelist[datelist.Length - 1];
                if (DateTime.Compare(latestdate, feesClassEffDt) < 0 || feesClassEffDt.Equals(latestdate))
                {
                    greaterEffDate = true;
                }
                string[] Classlist = config.getFeeCalcClasses();
                foreach (string f in Classlist)
                {
                    if (StringUtils.equalsIgnoreCase(f,feesClass))
                    {
                        feeClassFound = true;
                        break;
                    }
                }


                // Both flags are already computed, so the non-short-circuit & gives the same
                // result as &&.
                if (greaterEffDate & feeClassFound)
                {
                    result = true;
                }
            }
            return result;
        }

        //Added in 5.0 MCS-17
        private ArrayList getFeeCalcClassList(string jur)
        {

            // Loads every staging fee-calc row, keeps those whose JurCd equals jur exactly, and
            // groups consecutive rows with the same JurCd into FeeCalcConfig objects,
            // instantiating each row's calculator class by name and registering it under its
            // effective date. Any exception is logged at Warn and the configs already added are
            // returned, so a failed load looks like a shorter or empty list.
            ArrayList configList = new ArrayList();
            try
            {
                List<McsIrStagFeeCalcDto> mcsIrStagFeeCalcList = new List<McsIrStagFeeCalcDto>();
                mcsIrStagFeeCalcList = FeeDaoFactory.getMCSFeeDriverDAO().getMcsIrStagFeeCalcDtosAll();
                mcsIrStagFeeCalcList = mcsIrStagFeeCalcList.FindAll(m => m.JurCd == jur);

                FeeCalcConfig config = new FeeCalcConfig();

                foreach (McsIrStagFeeCalcDto mcsIrStagFeeCalcDto in mcsIrStagFeeCalcList)
                {
                    // A row for the jurisdiction already being built adds its calculator to that
                    // config.
                    if (config.getJurisdiction() == mcsIrStagFeeCalcDto.JurCd)
                    {
                        string classname = mcsIrStagFeeCalcDto.CalcClass;
                        VehicleFeeCalculator calc = (VehicleFeeCalculator)DynamicClass.getInstance(classname);
                        DateTime date = mcsIrStagFeeCalcDto.CalcClassEffDt;
                        config.setFeeCalculator(date, calc);
                    }
                    else if (config.getJurisdiction() != mcsIrStagFeeCalcDto.JurCd)
                    {
                        // A new jurisdiction closes the config in progress; the starting config is
                        // not added while its jurisdiction is still null.
                        if (config.getJurisdiction() != null)
                        {
                            configList.Add(config);
                        }
                        config = new FeeCalcConfig();
                        config.setJurisdiction(mcsIrStagFeeCalcDto.JurCd);
                        string classname = mcsIrStagFeeCalcDto.CalcClass;
                        VehicleFeeCalculator calc = (VehicleFeeCalculator)DynamicClass.getInstance(classname);
                        DateTime date = mcsIrStagFeeCalcDto.CalcClassEffDt;
                        config.setFeeCalculator(date, calc);
                    }
                    // The last row closes the final config; the check compares references with the
                    // list's last element.
                    if (mcsIrStagFeeCalcDto == mcsIrStagFeeCalcList[mcsIrStagFeeCalcList.Count - 1])
                    {
                        configList.Add(config);
                    }
                }
            }
            catch (Exception ex)
            {

                logger.Warn(ex.ToString());
            }
            return configList;

        }

        //Added in 5.0-MCS-20
        public FeeResponse calculateFeeForMOGVW(FeeRequest feeRequest, List<VehicleFee> vehicleFeeList, ref decimal fee1, ref decimal fee2)
        {
            // Same flow as calculateFeeForMTGVW, but the fleet computation fills two fee values
            // through fee1 and fee2. A FLEET_TRANSFER supplement computes nothing and leaves both
            // values as passed in.
            logger.Debug("ENTRY");

            logger.Debug("Get Fee Driver...");
            FeeResponse feeResponse = new FeeResponse();
            FleetFeeResponse fleetFeeResponse = null;

            if (StringUtils.isNotBlank(feeRequest.CodeTable_DB) && StringUtils.isNotBlank(feeRequest.Trans_DB))
            {
                Databases.CodeTable_DB = feeRequest.CodeTable_DB;
                Databases.TRANS_DB = feeRequest.Trans_DB;
                logger.Debug("Fee Calculation Code table Database:" + feeRequest.CodeTable_DB + "and Transaction Database: " + feeRequest.Trans_DB);

            }
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            Query query = null;
            try
            {
                long queryStartTime = DateTime.Now.Ticks;
                query = feeDriver.startQuery(feeRequest);
                long queryEndTime = DateTime.Now.Ticks;
                long queryTimeTaken = queryEndTime - queryStartTime;
                logger.Debug("Time Taken by Driver for Query:" + queryTimeTaken.ToString());
                query.setStartQueryTime(queryTimeTaken);
                logger.Debug("Query = " + (query == null ? null : query.ToString()));
                query.IsInternal = feeRequest.IsInternal;
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                feeResponse.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While Generating Query Object From Driver"));
                return feeResponse;
            }

            logger.Debug("query.getSupplementType() : " + query.getSupplementType());
            if (!ServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
            {
                query.setOldFleetBase(null);
                fleetFeeResponse = calculateFleetFeeForMOGVW(query, vehicleFeeList, ref fee1, ref fee2);
                if ((null != fleetFeeResponse) && fleetFeeResponse.hasErrorResponse())
                {
                    feeResponse.addErrorResponses(fleetFeeResponse.getAllErrorResponses());
                    return feeResponse;
                }
            }
            feeDriver.endQuery(query);

            logger.Debug("EXIT");
            return feeResponse;
        }

        //Added in 5.0-MCS-20
        public FleetFeeResponse calculateFleetFeeForMOGVW(Query query, List<VehicleFee> vehicleFeeList, ref decimal fee1, ref decimal fee2)
        {
            // Mirrors calculateFleetFeeForMTGVW step for step, including the locally built IXLETEC
            // jurisdiction fee and weight group, but calls the processor's calculateFeeForMOGVW so
            // each batch can update fee1 and fee2.
            logger.Debug("ENTRY");
            logger.Debug("Looping");

            long calculateFeeStartTime = DateTime.Now.Ticks;
            FleetFeeResponse response = new FleetFeeResponse();
            int startVehicleIndex = 1;
            int vehiclePollSize = ConfigManager.getIntValue(ConfigManager.FEECALC_CONFIG, "vehicle-pool-size");

            int endVehicleIndex = vehiclePollSize;
            int totalNumberof_NEW_vehicles_processed = 0;

            logger.Debug("Get Fee Driver...");
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

            FleetFee fleetFee = null;
            JurisdictionFee jurisdictionFee = null;



            long totalFeeDriverTime = 0;
            long totalFeeCalculatorTime = 0;

            long beginDriverTimeStart = DateTime.Now.Ticks;

            try
            {
                logger.Debug("Getting FleetFee for Query = " + (query == null ? null : query.ToString()));
                fleetFee = feeDriver.getFleetFee(query);
                logger.Debug("FleetFee = " + (fleetFee == null ? null : fleetFee.ToString()));
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While Getting FleetFee From Driver"));

                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
            try
            {
                logger.Debug("Getting jurisdictionFee for Query = " + (query == null ? null : query.ToString()));
                //CR30732_MCS201215_Ixletec_Talnofen_Fee_Calculator_Issue_28022012
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.IXLETEC))
                {
                    // Same IXLETEC shortcut as the MTGVW variant: no driver lookup, one
                    // jurisdiction at a mileage percentage of 100.
                    jurisdictionFee = new JurisdictionFee();
                    string jurisdiction = Jurisdictions.IXLETEC;
                    float mileagePercentage = 100;
                    JurisdictionBase newJurisdiction = new JurisdictionBase();
                    newJurisdiction.setMileagePercentage(jurisdiction, mileagePercentage);
                    jurisdictionFee.setBaseJurisdiction(jurisdiction);
                    jurisdictionFee.setNewJurisdiction(newJurisdiction);
                }
                else
                {
                    jurisdictionFee = feeDriver.getJursidictionFee(query);
                }
                
                logger.Debug("JurisdictionFee = " + (jurisdictionFee == null ? null : jurisdictionFee.ToString()));
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While Getting JurisdictionFee From Driver"));

                return response;
            }
            catch (Exception e)
            {
                throw e;
            }

            long durationOfBeginDriverTime = DateTime.Now.Ticks - beginDriverTimeStart;
            logger.Debug("DRIVER_BEGINING_TIME = " + durationOfBeginDriverTime + "ms");
            totalFeeDriverTime += durationOfBeginDriverTime;
            logger.Debug("DRIVER_BEGINING_TIME= " + durationOfBeginDriverTime + "ms");

            long fleetFeeReqCreateStartTime = DateTime.Now.Ticks;

            FleetFeeRequest fleetFeeRequest = new FleetFeeRequest();
            fleetFeeRequest.setQuery(query);
            fleetFeeRequest.setFleetFee(fleetFee);
            fleetFeeRequest.setJurisdictionFee(jurisdictionFee);
            logger.Debug("FleetFeeRequest = " + (fleetFeeRequest == null ? null : fleetFeeRequest.ToString()));

            bool optimizeViaVehicleFilter = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "use-vehicle-equality-optimization");

            do
            {
                int numberOfVehiclesToProcess = vehicleFeeList.Count;
                totalNumberof_NEW_vehicles_processed += numberOfVehiclesToProcess;

                logger.Debug("VehicleFeeList Before Optimization = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));

                logger.Debug("NumberOfVehiclesToProcess Before Optimization = " + numberOfVehiclesToProcess);

                if (optimizeViaVehicleFilter && numberOfVehiclesToProcess > 1)
                {
                    vehicleFeeList = filterIdenticalVehicles(vehicleFeeList);
                }
                fleetFeeRequest.setVehicleFeeList(vehicleFeeList);
                logger.Debug("VehicleFeeList After Optimization = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));


                logger.Debug("NumberOfVehiclesToProcess After Optimization = " + vehicleFeeList.Count);

                try
                {
                    long fleettmpstart = System.DateTime.Now.Ticks;
                    WeightGroup weightGroup = null;
                    //CR30732_MCS201215_Ixletec_Talnofen_Fee_Calculator_Issue_28022012
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.IXLETEC))
                    {
                        // As in the MTGVW variant, the first vehicle's weight group number and
                        // county weight stand for the whole batch.
                        weightGroup = new WeightGroup();
                        if (vehicleFeeList.Count > 0)
                        {
                            WeightGroupBase newWeightGroup = new WeightGroupBase();
                            JurisWeightMap weightMap = new JurisWeightMap();
                            weightMap.setJurisWeight(Jurisdictions.IXLETEC, vehicleFeeList[0].getNewVehicleBase().getCountyWeight());
                            newWeightGroup.setWeightGroup(vehicleFeeList[0].getNewVehicleBase().getWeightGroupNumber(), weightMap);
                            weightGroup.setNewWeightGroup(newWeightGroup);
                        }
                    }
                    else
                    {
                        weightGroup = getWeightGroup(query, vehicleFeeList);
                    }
                    long fleettmpend = System.DateTime.Now.Ticks;
                    long fleettmpdiff = fleettmpend - fleettmpstart;
                    totalFeeDriverTime += fleettmpdiff;

                    logger.Debug("Got vehicle list = " + (vehicleFeeList == null ? null : vehicleFeeList.ToString()));

                    logger.Debug("Got WeightGroup after vehicle list = " + (weightGroup == null ? null : weightGroup.ToString()));

                    fleetFeeRequest.setWeightGroup(weightGroup);

                    long fleetFeecalTmpStart = System.DateTime.Now.Ticks;
                    FleetFeeProcessor feeProcessor = new FleetFeeProcessor();
                    // No transaction scope in this class wraps this call; after several batches
                    // fee1 and fee2 hold what the last call left.
                    response = feeProcessor.calculateFeeForMOGVW(fleetFeeRequest, ref fee1, ref fee2);
                    long fleetFeeCalTmpEnd = System.DateTime.Now.Ticks;
                    long fleetFeeCalTmpDiff = fleetFeeCalTmpEnd - fleetFeecalTmpStart;
                    totalFeeCalculatorTime += fleetFeeCalTmpDiff;




                    // Below Check Is based on the Assumption,
                    // That If someone calling  with hasErrorResponse() true,
                    // Then It should not loop rest of the Vehicle's
                    if (numberOfVehiclesToProcess < vehiclePollSize || response.hasErrorResponse())
                    {
                        logger.Debug("fleetFeeResponse.hasErrorResponse() = " + response.getAllErrorResponses());

                        logger.Debug("No need to get next VehicleList.");
                        vehicleFeeList = null;
                        string test = "";
                        for (int i = 0; i < response.getAllErrorResponses().Count; i++)
                        {
                            test = response.getAllErrorResponses()[i].toString();
                        }
                        logger.Debug(test);
                    }
                    else
                    {
                        logger.Debug("Getting Next VehicleFeeList from  Start Index = " + startVehicleIndex + " to EndIndex = " + endVehicleIndex);

                        long getNextVehStart = System.DateTime.Now.Ticks;
                        vehicleFeeList = feeDriver.getVehicles(fleetFeeRequest.getQuery(),
                            startVehicleIndex, endVehicleIndex);
                        long getNextVehEnd = System.DateTime.Now.Ticks;
                        long getNextVehDriverTime = getNextVehEnd - getNextVehStart;
                        totalFeeDriverTime += getNextVehDriverTime;
                        logger.Debug("?<><>DRIVER_FEE_CALCULATOR_TIME_TAKE_FOR_POOL:" + getNextVehDriverTime + "ms");
                    }
                }
                catch (Exception e)
                {
                    vehicleFeeList = null;
                    logger.Warn("Exception while processing fee " + e);
                    response.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(query, e, "Exception While calculating fee"));

                    return response;
                }
            } while (vehicleFeeList != null && vehicleFeeList.Count > 0);

            long totalDBTime = totalFeeCalculatorTime + totalFeeDriverTime;
            logger.Debug("Total time taken for StartQuery FeeDriver = " + query.getStartQueryTime() + "ms");
            logger.Debug("Total time taken by FeeDriver including Start Query= " + (totalFeeDriverTime + query.getStartQueryTime()) + "ms");
            logger.Debug("Total time taken by FeeCalculator = " + totalFeeCalculatorTime + "ms");
            logger.Debug("Total time taken by FeeCalculator + Driver = " + totalDBTime + "ms");
            logger.Debug("FeeResponse = " + (response == null ? null : response.ToString()));
            long calcFeeEndTime = System.DateTime.Now.Ticks;
            long totalTimeTakenInThisMethod = calcFeeEndTime - calculateFeeStartTime;
            logger.Debug("TOTAL_TIME_FOR_REQUEST:" + (totalTimeTakenInThisMethod + query.getStartQueryTime()) + "ms");

            logger.Debug("EXIT");

            return response;
        }

        //Added in 5.0-MCS-20

        public FeeResponse calculateExitTaxICBC(FeeRequest feeRequest, List<VehicleFee> vehicleFeeList, ref decimal fee1, ref decimal fee2, ref decimal fee3)
        {
            // Computes fees in a single pass over the caller's vehicle list, returning three
            // values through fee1, fee2 and fee3. Unlike the MTGVW and MOGVW paths it has no batch
            // loop, no identical-vehicle tagging, no jurisdiction fee on the request and no
            // FLEET_TRANSFER check, and it calls the processor without a transaction scope.
            logger.Debug("ENTRY");

            logger.Debug("Get Fee Driver...");
            FeeResponse feeResponse = new FeeResponse();
            FleetFeeResponse fleetFeeResponse = null;

            if (StringUtils.isNotBlank(feeRequest.CodeTable_DB) && StringUtils.isNotBlank(feeRequest.Trans_DB))
            {
                Databases.CodeTable_DB = feeRequest.CodeTable_DB;
                Databases.TRANS_DB = feeRequest.Trans_DB;
                logger.Debug("Fee Calculation Code table Database:" + feeRequest.CodeTable_DB + "and Transaction Database: " + feeRequest.Trans_DB);

            }
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            Query query = null;
            try
            {
                long queryStartTime = DateTime.Now.Ticks;
                query = feeDriver.startQuery(feeRequest);
                long queryEndTime = DateTime.Now.Ticks;
                long queryTimeTaken = queryEndTime - queryStartTime;
                logger.Debug("Time Taken by Driver for Query:" + queryTimeTaken.ToString());
                query.setStartQueryTime(queryTimeTaken);
                logger.Debug("Query = " + (query == null ? null : query.ToString()));
                query.IsInternal = feeRequest.IsInternal;
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                feeResponse.addErrorResponse(
                    ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While Generating Query Object From Driver"));
                return feeResponse;
            }

            logger.Debug("query.getSupplementType() : " + query.getSupplementType());
            // The old fleet is cleared whatever the supplement type, so only the current fleet is
            // computed.
            query.setOldFleetBase(null);

            FleetFee fleetFee = null;
            try
            {
                logger.Debug("Getting FleetFee for Query = " + (query == null ? null : query.ToString()));
                fleetFee = feeDriver.getFleetFee(query);
                logger.Debug("FleetFee = " + (fleetFee == null ? null : fleetFee.ToString()));
            }
            catch (DbException e)
            {
                logger.Warn("Exception For Query = " + (query == null ? null : query.ToString()));
                feeResponse.addErrorResponse(
                        ErrorResponseUtil.getErrorResponse(feeRequest, e, "Exception While Getting FleetFee From Driver"));
            }
            catch (Exception e)
            {
                throw e;
            }

            WeightGroup weightGroup = null;
            // Weight groups come from the driver here for every base jurisdiction, IXLETEC
            // included.
            weightGroup = getWeightGroup(query, vehicleFeeList);

            FleetFeeProcessor feeProcessor = new FleetFeeProcessor();

            FleetFeeRequest fleetFeeRequest = new FleetFeeRequest();
            fleetFeeRequest.setQuery(query);
            fleetFeeRequest.setFleetFee(fleetFee);
            fleetFeeRequest.setVehicleFeeList(vehicleFeeList);
            fleetFeeRequest.setWeightGroup(weightGroup);
            logger.Debug("FleetFeeRequest = " + (fleetFeeRequest == null ? null : fleetFeeRequest.ToString()));
            // fee1 to fee3 are set by reference inside the processor call.
            fleetFeeResponse = feeProcessor.calculateExitTaxICBC(fleetFeeRequest, ref fee1, ref fee2, ref fee3);

            // On errors they are copied to the response and endQuery is skipped; otherwise
            // endQuery runs before feeResponse is returned.
            if ((null != fleetFeeResponse) && fleetFeeResponse.hasErrorResponse())
            {
                feeResponse.addErrorResponses(fleetFeeResponse.getAllErrorResponses());
                return feeResponse;
            }
            else
            {
                feeDriver.endQuery(query);

                logger.Debug("EXIT");
                return feeResponse;
            }
        }

        #endregion
    }
}
