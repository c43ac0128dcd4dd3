/*
 * Calculates fleet fees by building one jurisdiction request per jurisdiction listed in the fleet
 * request and passing each to JurisdictionFeeProcessor, then computing and recording supplement
 * fees for vehicles added under an add-jurisdiction supplement. The three other public methods
 * build a request for the base jurisdiction only and run the first vehicle in the list through
 * VehicleFeeProcessor. They return its rounded fee strings, converted to decimal, through ref
 * parameters. Each public method wraps its work in startProcess and endProcess, and the only
 * things added to the returned FleetFeeResponse are error responses.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.factory;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace com.welvidex.feecalc.processor
{
    public class FleetFeeProcessor : Processor
    {
        private static ILog logger = LogFactory.GetLogger(typeof(FleetFeeProcessor));

        /// <summary>
        /// Jurisdictions are processed in the order getAllJurisdictions yields them, and each one's
        /// errors are copied into the fleet response. Per-jurisdiction fee results are not copied
        /// into the response.
        /// </summary>
        public FleetFeeResponse calculateFee(FleetFeeRequest request)
        {
            logger.Debug("ENTRY");

            FleetFeeResponse response = new FleetFeeResponse();
            long processId = startProcess();
            JurisdictionFeeProcessor feeProcessor = new JurisdictionFeeProcessor();
            logger.Debug("FeeProcessor = " + feeProcessor);

            IEnumerable iter = null;

            // A null sequence skips the jurisdiction loop entirely, but supplement fees are still
            // calculated below.
            iter = request.getJurisdictionFee().getAllJurisdictions();

            JurisFeeResponse jurisResponse = null;

            if (iter != null)
            {
                foreach (string jurisdiction in iter)
                {
                    JurisFeeRequest jurisRequest = getJurisFeeRequest(jurisdiction, request);
                    logger.Debug("JurisFeeRequest = " + jurisRequest);
                    logger.Debug("Calculating Fee For Jurisdiction = " + jurisdiction);
                    jurisResponse = feeProcessor.calculateFee(jurisRequest);
                    logger.Debug("Calculated Fee For Jurisdiction = " + jurisdiction);
                    // Processing stops at the first jurisdiction that reports errors.
                    // Jurisdictions already processed are not undone, and later ones are not
                    // attempted.
                    if (jurisResponse.hasErrorResponse())
                    {
                        response.addErrorResponses(jurisResponse.getAllErrorResponses());
                        logger.Error("Stopped Processing Next Jurisdiction As there is an error in current processing");
                        endProcess(processId,request.getQueryId());
                        break;
                    }
                }
            }

            // This runs even after a jurisdiction failed. Only DbException is turned into an error
            // response; any other exception leaves calculateFee.
            try
            {
				calculateVehicleSuppFee(request);
            }
            catch (DbException e)
            {
                response.addErrorResponse(ErrorResponseUtil.getErrorResponse(request, e, "Exception while calculating SupplementFee"));
            }

            logger.Debug("FleetFeeResponse = " + response);
            endProcess(processId,request.getQueryId());
            logger.Debug("EXIT");
            return response;
        }

        /// <summary>
        /// Only the base jurisdiction and the first vehicle fee (index 0) are used, through
        /// addVehicle. The fee comes back in weightFee, and the returned response never carries
        /// errors from this calculation.
        /// </summary>
        public FleetFeeResponse calculateFeeForMTGVW(FleetFeeRequest request ,ref decimal weightFee)
        {
            logger.Debug("ENTRY");
            FleetFeeResponse response = new FleetFeeResponse();
            long processId = startProcess();
            JurisdictionFeeProcessor feeProcessor = new JurisdictionFeeProcessor();
            logger.Debug("FeeProcessor = " + feeProcessor);

            string baseJurisdiction = request.getQuery().getBaseJurisdiction();
            JurisFeeRequest jurisRequest = getJurisFeeRequest(baseJurisdiction, request);
            logger.Debug("JurisFeeRequest = " + jurisRequest);
            logger.Debug("Calculating Fee For Jurisdiction = " + baseJurisdiction);

            
            VehicleFeeProcessor vehFeeProcessor = new VehicleFeeProcessor();
            JurisdictionFeeProcessor jFeeProcessor = new JurisdictionFeeProcessor();
            // Index 0 means the request's vehicle fee list must hold at least one entry.
            VehicleFeeRequest vehRequest = jFeeProcessor.getVehicleFeeRequest(0, jurisRequest);
            VehicleFeeResponse vehResponse = vehFeeProcessor.addVehicle(vehRequest);
            
            // Ixletec reads the rounded new-fee key, and every other base jurisdiction reads the
            // rounded weight-fee key. Convert.ToDecimal returns 0 for a null string and throws on
            // text that is not a number.
            if (StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.IXLETEC))
            {
                string fee = vehResponse.get(HandCalcKeys.NEW_FEE_AFTER_ROUND);
                weightFee = Convert.ToDecimal(fee);
            }
            else
            {
                string fee = vehResponse.get(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND);
                weightFee = Convert.ToDecimal(fee);
            }
            
            logger.Debug("FleetFeeResponse = " + response);
            endProcess(processId, request.getQueryId());
            logger.Debug("EXIT");
            return response;
        }

        /// <summary>
        /// Only vehicle fees whose service type and the query's supplement type are both
        /// ADD_JURISDICTION get a supplement fee. Each qualifying vehicle gets its own calculator,
        /// chosen by base jurisdiction and that vehicle's fee computation date.
        /// </summary>
        private void calculateVehicleSuppFee(FleetFeeRequest request)
        {
            List<VehicleFee> vehFeeList = request.getVehicleFeeList();
            string baseJurisdiction = request.getQuery().getBaseJurisdiction();
			// A null or empty base jurisdiction on the query falls back to the BASE_JURISDICTION
			// driver setting.
			if (String.IsNullOrEmpty(baseJurisdiction))
			{
				baseJurisdiction = ConfigManager.getProperty(ConfigManager.DRIVER_CONFIG, "BASE_JURISDICTION");
			}
			FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

			Query query = request.getQuery();

            string suppType = request.getQuery().getSupplementType();

            // The vehicle fee list must not be null, since foreach over a null list throws.
            foreach (VehicleFee vehFee in vehFeeList)
            {
                string serviceType = vehFee.getServiceType();
                // Both conditions must hold, so a vehicle with that service type is skipped when
                // the query's supplement type differs.
                if (SupplementServiceTypes.ADD_JURISDICTION.Equals(suppType) 
                    && SupplementServiceTypes.ADD_JURISDICTION.Equals(serviceType))
                {
                    VehicleBase vehicleBase = vehFee.getNewVehicleBase();
                    bool tearFlag = request.getQuery().TearFlag;
                    VehicleFeeCalculator calculator = FeeCalculatorFactory.getFeeCalculator(
                            baseJurisdiction, vehicleBase.getFeeComputationDateAsDate());

                    //Supplement Fee calculation for Dalvaro is not needed, will only cause trouble at Dalvaro' side
                    if ( ! (baseJurisdiction == Jurisdictions.DALVARO
                            && StringUtils.equalsIgnoreCaseOr(vehicleBase.getVehicleType()
                                    ,VehicleTypes.ST, VehicleTypes.UTL, VehicleTypes.UTS)))
                    {
                        // This call sits outside the try below, so a DbException here leaves the
                        // method, skips the remaining vehicles and is reported by calculateFee.
                        // The Dalvaro test above uses an exact == match, while the vehicle type
                        // test ignores case.
                        Dictionary<string, decimal> allSuppFees = calculator.calculateBaseJurisFeeForAddJurisdiction(vehicleBase, baseJurisdiction, tearFlag);
						VehicleSuppFeeRecord suppFee = new VehicleSuppFeeRecord(query, vehicleBase.getIdenticalVehicles(), 
																		allSuppFees);
                        try
                        {
							// Audit and error-correction computations calculate the supplement fee
							// but do not store it.
							if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
							{
								driver.logVehicleSuppFee(suppFee);
							}
                        }
                        catch (DbException e)
                        {
							// A database failure is logged and the remaining vehicles are still
							// calculated and recorded. The failure is never reported to calculateFee.
							logger.Error("Exception while logging SupplementFee: " + e);
							continue;//it is for logging purpose only... should not stop the execution.
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Each jurisdiction request receives the request's complete vehicle fee list, fleet fee
        /// and weight group. Only the jurisdiction object differs, looked up by code through
        /// request.getJurisdiction. The supplement type comes from the fleet fee, not from the
        /// query.
        /// </summary>
        JurisFeeRequest getJurisFeeRequest(string jurisdiction, FleetFeeRequest request)
        {
            JurisFeeRequest jurisRequest = new JurisFeeRequest();
            jurisRequest.setQuery(request.getQuery());
            jurisRequest.setJurisdiction(request.getJurisdiction(jurisdiction));
            jurisRequest.setVehicleFees(request.getVehicleFeeList());
            jurisRequest.setFleetFee(request.getFleetFee());
            jurisRequest.setSupplementType(request.getFleetFee().getSupplementType());
            jurisRequest.setWeightGroup(request.getWeightGroup());
            return jurisRequest;
        }

        /// <summary>
        /// Schedule 1 and schedule 2 fees of the first vehicle under addVehicle are returned
        /// through fee1 and fee2.
        /// </summary>
        public FleetFeeResponse calculateFeeForMOGVW(FleetFeeRequest request, ref decimal fee1, ref decimal fee2)
        {
            logger.Debug("ENTRY");
            FleetFeeResponse response = new FleetFeeResponse();
            long processId = startProcess();
            JurisdictionFeeProcessor feeProcessor = new JurisdictionFeeProcessor();
            logger.Debug("FeeProcessor = " + feeProcessor);

            string baseJurisdiction = request.getQuery().getBaseJurisdiction();
            JurisFeeRequest jurisRequest = getJurisFeeRequest(baseJurisdiction, request);
            logger.Debug("JurisFeeRequest = " + jurisRequest);
            logger.Debug("Calculating Fee For Jurisdiction = " + baseJurisdiction);


            VehicleFeeProcessor vehFeeProcessor = new VehicleFeeProcessor();
            JurisdictionFeeProcessor jFeeProcessor = new JurisdictionFeeProcessor();
            VehicleFeeRequest vehRequest = jFeeProcessor.getVehicleFeeRequest(0, jurisRequest);
            VehicleFeeResponse vehResponse = vehFeeProcessor.addVehicle(vehRequest);

            string fee = vehResponse.get(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_1);
            // Convert.ToDecimal gives 0 for a null string, so a missing schedule 1 value sets fee1
            // to 0 rather than leaving it unchanged.
            fee1 = Convert.ToDecimal(fee);

            string fee2str = vehResponse.get(HandCalcKeys.NEW_VEHICLE_FEE_SCHEDULE_2);
            // A blank schedule 2 value leaves fee2 at whatever the caller passed in. For example,
            // passing 5 and getting an empty string back still returns 5.
            if (StringUtils.isNotBlank(fee2str))
            {
                fee2 = Convert.ToDecimal(fee2str);
            }

            logger.Debug("FleetFeeResponse = " + response);
            endProcess(processId, request.getQueryId());
            logger.Debug("EXIT");
            return response;
        }

        /// <summary>
        /// Runs deleteVehicle for the first vehicle and returns the new exit tax, old tax rate and
        /// old exit tax, each rounded, through fee1, fee2 and fee3.
        /// </summary>
        public FleetFeeResponse calculateExitTaxICBC(FleetFeeRequest request, 
                                        ref decimal fee1, ref decimal fee2, ref decimal fee3)
        {
            logger.Debug("ENTRY");
            FleetFeeResponse response = new FleetFeeResponse();
            long processId = startProcess();			
			JurisdictionFeeProcessor feeProcessor = new JurisdictionFeeProcessor();
            logger.Debug("FeeProcessor = " + feeProcessor);

            string baseJurisdiction = request.getQuery().getBaseJurisdiction();
            JurisFeeRequest jurisRequest = getJurisFeeRequest(baseJurisdiction, request);
            logger.Debug("JurisFeeRequest = " + jurisRequest);
            logger.Debug("Calculating Fee For Jurisdiction = " + baseJurisdiction);

            
            VehicleFeeProcessor vehFeeProcessor = new VehicleFeeProcessor();
            JurisdictionFeeProcessor jFeeProcessor = new JurisdictionFeeProcessor();
            VehicleFeeRequest vehRequest = jFeeProcessor.getVehicleFeeRequest(0, jurisRequest);
            VehicleFeeResponse vehResponse = null;

            // The supplement type must match one of these values, ignoring case; otherwise no
            // vehicle calculation is done.
            if (StringUtils.equalsIgnoreCaseOr(vehRequest.getSupplementType() ,
                SupplementServiceTypes.DELETE_VEHICLE ,
                SupplementServiceTypes.RENEWAL ,
                SupplementServiceTypes.ADD_WITH_TRANSFER ,
                SupplementServiceTypes.COMBINED,
				FeeComputationTypes.ERROR_CORRECTION
                ))					
            {
                vehResponse = vehFeeProcessor.deleteVehicle(vehRequest);
            }
            
            // With no match above, vehResponse stays null and all three ref values keep what the
            // caller passed. Within a response, each value is set only when its key holds
            // non-blank text.
            if(vehResponse != null)
            {
                string feeAfterRound1 = vehResponse.get(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND);
                if (StringUtils.isNotBlank(feeAfterRound1))
                {
                    fee1 = Convert.ToDecimal(feeAfterRound1);
                }

                string feeAfterRound2 = vehResponse.get(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND);
                if (StringUtils.isNotBlank(feeAfterRound2))
                {
                    fee2 = Convert.ToDecimal(feeAfterRound2);
                }

                string feeAfterRound3 = vehResponse.get(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND);
                if (StringUtils.isNotBlank(feeAfterRound3))
                {
                    fee3 = Convert.ToDecimal(feeAfterRound3);
                }
            }
            
            logger.Debug("FleetFeeResponse = " + response);
            endProcess(processId, request.getQueryId());
            
            logger.Debug("EXIT");
            return response;
        }

    }
}
