/*
 * Calculates one jurisdiction's fees by building a request for each vehicle and passing it to
 * VehicleFeeProcessor, collecting any vehicle errors into a single JurisFeeResponse. Vehicles run
 * through Parallel.For, limited to one at a time unless the async setting is on. FleetFeeProcessor
 * also uses getVehicleFeeRequest directly for single-vehicle calculations.
 */
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.busobj;
using System.Threading.Tasks;

namespace com.welvidex.feecalc.processor
{
    public class JurisdictionFeeProcessor : Processor
    {
        private static ILog logger= LogFactory.GetLogger(typeof(JurisdictionFeeProcessor));

		/// <summary>
		/// Cached in a static field, so the setting is read from configuration on first use and
		/// later changes are not seen.
		/// </summary>
		private static bool? _IsAsyncEnabled;
		private bool IsAsyncEnabled
		{
			get
			{
				if (!_IsAsyncEnabled.HasValue)
				{ 
					_IsAsyncEnabled = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "vehicle-async-process-enabled");
				}
				return _IsAsyncEnabled.Value;
			}
		}

		/// <summary>
		/// The process record is closed with the jurisdiction code and the vehicle count taken
		/// before calculation.
		/// </summary>
		public JurisFeeResponse calculateFee(JurisFeeRequest request)
        {
            JurisFeeResponse response = null;
            long processId = startProcess();
            string jurisdiction = request.getJurisdiction().getJurisdiction();
            int vehicleCount=  request.numberOfVehicles();
            response = calculateFeeInSyncMode(request);
            endProcess(processId, jurisdiction, vehicleCount);
            logger.Debug("JurisFeeResponse = " + response);
            logger.Debug("EXIT");
            return response;
        }

        private JurisFeeResponse calculateFeeInSyncMode(JurisFeeRequest request)
        {
            logger.Debug("ENTRY");
            JurisFeeResponse jurisFeeResponse = new JurisFeeResponse();

			// When async is off, MaxDegreeOfParallelism 1 runs vehicles one at a time. Otherwise
			// the default options let vehicles run concurrently in no set order.
			ParallelOptions options = !IsAsyncEnabled ? new ParallelOptions() { MaxDegreeOfParallelism = 1 } : new ParallelOptions() ;


			// Every index from 0 to numberOfVehicles minus 1 is processed once; a count of 0 runs
			// nothing and returns an empty response.
			ParallelLoopResult parallelLoopResult = Parallel.For(0, request.numberOfVehicles(), options, i =>
            {
                VehicleFeeRequest vehFeeRequest = getVehicleFeeRequest(i, request);

                VehicleFeeProcessor vehicleFeeProcessor = new VehicleFeeProcessor();
                VehicleFeeResponse vehFeeResponse = vehicleFeeProcessor.calculateFee(vehFeeRequest);
                logger.Debug("VehicleFeeResponse = " + vehFeeResponse);

                // An error is collected, but the loop is not stopped, so the remaining vehicles
                // are still calculated.
                if (vehFeeResponse != null && vehFeeResponse.hasErrorResponse())
                {
                    jurisFeeResponse.addErrorResponse(vehFeeResponse.getErrorResponse());
                    logger.Error("Stopped Processing Next Vehicle As there is an error in current processing");
                }
            });
            logger.Debug("EXIT");
            return jurisFeeResponse;
        }

        /// <summary>
        /// Builds the request for the vehicle at index i. Query, supplement type, jurisdiction,
        /// fleet fee and weight group are the same for every index.
        /// </summary>
        public  VehicleFeeRequest getVehicleFeeRequest(int i, JurisFeeRequest request)
        {
            VehicleFeeRequest vehRequest = new VehicleFeeRequest();
            vehRequest.setQuery(request.getQuery());
            vehRequest.setSupplementType(request.getSupplementType());
            vehRequest.setJurisdiction(request.getJurisdiction());
            vehRequest.setVehicleFee(request.getVehicleFees(i));
            vehRequest.setFleetFee(request.getFleetFee());
            vehRequest.setWeightGroup(request.getWeightGroup());
            return vehRequest;
        }
    }
}
