using System;
using System.Data.Common;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.util 
{

    /// <summary>
    /// Class to serve as a utility for any error related items
    /// </summary>
    public class ErrorResponseUtil 
    {
        /// <summary>
        /// Overloaded method to create an error response based on DB excpetion
        /// </summary>
        /// <param name="query">Represents the incoming fee calc request</param>
        /// <param name="jurisdiction">Represents the processing jurisdiction</param>
        /// <param name="fleet">Represents the processing fleet</param>
        /// <param name="vehicle">Represents the processing vehicle</param>
        /// <param name="serviceType">Represents the service-type of the incoming request</param>
        /// <param name="exception">Represents the DB exception that need to be converted</param>
        /// <returns>VehicleErrorResponse : Represents the response object that will be send back to the third-party</returns>
        public static VehicleErrorResponse getErrorResponse(Query query, Jurisdiction jurisdiction, FleetBase fleet,
                                                            VehicleBase vehicle, String serviceType, DbException exception)
        {
            // Every overload fills account fields first and error fields second. Processing fields
            // are set only where the overload has them, so the rest keep the response's defaults.
            VehicleErrorResponse errorResponse = new VehicleErrorResponse();
            setAccountDetails(errorResponse, query);            
            // The exception is statically typed DbException here, so overload resolution picks the
            // setErrorDetails that also records SQL error code, state and stack trace.
            setErrorDetails(errorResponse, exception, "Exception occured while calculating fee");

            // jurisdiction, vehicle and fleet are dereferenced without checks, so a null one
            // throws NullReferenceException instead of producing an error response.
            errorResponse.setProcessingJurisdiction(jurisdiction.getJurisdiction());
            errorResponse.setProcessingVehicleId(vehicle.getVehicleId());
            errorResponse.setProcessingFleetNumber(fleet.getFleetNumber());
            errorResponse.setServiceType(serviceType);
            return errorResponse;
        }
        /// <summary>
        /// Overloaded method to create an error response based on generic excpetion
        /// </summary>
        /// <param name="query">Represents the incoming fee calc request</param>
        /// <param name="jurisdiction">Represents the processing jurisdiction</param>
        /// <param name="fleet">Represents the processing fleet</param>
        /// <param name="vehicle">Represents the processing vehicle</param>
        /// <param name="serviceType">Represents the service-type of the incoming request</param>
        /// <param name="exception">Represents the excpetion that need to be converted</param>
        /// <returns>VehicleErrorResponse : Represents the response object that will be send back to the third-party</returns>
        public static VehicleErrorResponse getErrorResponse(Query query, Jurisdiction jurisdiction, FleetBase fleet,
                                                    VehicleBase vehicle, String serviceType, Exception exception)
        {
            VehicleErrorResponse errorResponse = new VehicleErrorResponse();
            setAccountDetails(errorResponse, query);
            // Overloads are bound by static type, so a DbException passed through this Exception
            // parameter keeps only its message, with no code, state or stack trace.
            setErrorDetails(errorResponse, exception, "Exception occured while calculating fee");

            errorResponse.setProcessingJurisdiction(jurisdiction.getJurisdiction());
            errorResponse.setProcessingVehicleId(vehicle.getVehicleId());
            errorResponse.setProcessingFleetNumber(fleet.getFleetNumber());
            errorResponse.setServiceType(serviceType);
            return errorResponse;
        }
        /// <summary>
        /// Overloaded method to create an error response based on Fleet Fee Request
        /// </summary>
        /// <param name="fleetFeeRequest">Represents the incoming fleet fee reguest</param>
        /// <param name="exception">Represents the excpetion that need to be converted</param>
        /// <param name="applicationMessage">Error message</param>
        /// <returns>VehicleErrorResponse : Represents the response object that will be send back to the third-party</returns>
        public static VehicleErrorResponse getErrorResponse(FleetFeeRequest fleetFeeRequest, Exception exception, String applicationMessage)
        {
            VehicleErrorResponse errorResponse = new VehicleErrorResponse();
            // Sets no processing jurisdiction, vehicle or fleet, only the query's account fields
            // and the error. The request must carry a non-null query.
            setAccountDetails(errorResponse, fleetFeeRequest.getQuery());
            setErrorDetails(errorResponse, exception, applicationMessage);

            errorResponse.setApplicationErrorMessage(applicationMessage);
            return errorResponse;
        }
        /// <summary>
        /// Overloaded method to create an error response based on Vehicle Fee Response
        /// </summary>
        /// <param name="response">Represents the incoming vehicle fee response</param>
        /// <param name="exception">Represents the excpetion that need to be converted</param>
        /// <param name="applicationMessage">Error message</param>
        /// <returns>VehicleErrorResponse : Represents the response object that will be send back to the third-party</returns>
        public static VehicleErrorResponse getErrorResponse(VehicleFeeResponse response, Exception exception, String applicationMessage)
        {
            VehicleErrorResponse errorResponse = new VehicleErrorResponse();
            setAccountDetails(errorResponse, response.getQuery());
            setErrorDetails(errorResponse, exception, applicationMessage);

            errorResponse.setProcessingJurisdiction(response.getJurisdiction());
            // The new vehicle wins over the old one, and when both are null the processing vehicle
            // id is left unset. Fleet follows the same rule below.
            if (response.getNewVehicle() != null)
            {
                errorResponse.setProcessingVehicleId(response.getNewVehicle().getVehicleId());
            }
            else if (response.getOldVehicle() != null)
            {
                errorResponse.setProcessingVehicleId(response.getOldVehicle().getVehicleId());
            }
            if (response.getNewFleet() != null)
            {
                errorResponse.setProcessingFleetNumber(response.getNewFleet().getFleetNumber());
            }
            else if (response.getOldFleet() != null)
            {
                errorResponse.setProcessingFleetNumber(response.getOldFleet().getFleetNumber());
            }
            errorResponse.setServiceType(response.getServiceType());
            return errorResponse;
        }
        /// <summary>
        /// Overloaded method to create an error response based on Query
        /// </summary>
        /// <param name="query">Represents the incoming query</param>
        /// <param name="exception">Represents the excpetion that need to be converted</param>
        /// <param name="applicationMessage">Error message</param>
        /// <returns>VehicleErrorResponse : Represents the response object that will be send back to the third-party</returns>
        public static VehicleErrorResponse getErrorResponse(Query query, Exception exception, String applicationMessage)
        {
            VehicleErrorResponse errorResponse = new VehicleErrorResponse();
            // Sets only account and error details, with no processing jurisdiction, vehicle, fleet
            // or service type.
            setAccountDetails(errorResponse, query);
            setErrorDetails(errorResponse, exception, applicationMessage);

            return errorResponse;
        }
        public static VehicleErrorResponse getErrorResponse(FeeRequest request, Exception exception, String applicationMessage)
        {
            VehicleErrorResponse errorResponse = new VehicleErrorResponse();
            // Account fields come straight from the request rather than from a Query. Unlike
            // setAccountDetails, no supplement type is set.
            errorResponse.setAccountNumber(request.getAccountNumber());
            errorResponse.setFleetNumber(request.getFleetNumber());
            errorResponse.setFleetExpiryCCYY(request.getFleetExpiryCCYY());
            errorResponse.setFleetExpiryMonth(request.getFleetExpiryMonth());
            errorResponse.setSupplementNumber(request.getSupplementNumber());
            errorResponse.setBaseJurisdiction(request.getBaseJurisdiction());
            setErrorDetails(errorResponse, exception, applicationMessage);
            return errorResponse;
        }
        /// <summary>
        /// Private method to set the account specific details in the response based on the incoming query.
        /// </summary>
        /// <param name="errorResponse">Represents the response object to be setup</param>
        /// <param name="query">Represents the incoming query</param>
        private static void setAccountDetails(VehicleErrorResponse errorResponse, Query query)
        {
            // Fleet expiry year and month come from the query's registration year and month. query
            // must not be null.
            errorResponse.setAccountNumber(query.getCarrierAccountNumber());
            errorResponse.setFleetNumber(query.getFleetNumber());
            errorResponse.setFleetExpiryCCYY(query.getRegYear());
            errorResponse.setFleetExpiryMonth(query.getRegMonth());
            errorResponse.setSupplementNumber(query.getSupplementNumber());
            errorResponse.setSupplementType(query.getSupplementType());
            errorResponse.setBaseJurisdiction(query.getBaseJurisdiction());
        }
        /// <summary>
        /// Private method to set common error specific data in the response object
        /// </summary>
        /// <param name="errorResponse">Represents the response object to be setup</param>
        /// <param name="exception">Represents the excpetion that need to be converted</param>
        /// <param name="applicationMessage">Represents the application level error message</param>
        private static void setErrorDetails(VehicleErrorResponse errorResponse, DbException exception,
                                                                                        String applicationMessage)
        {
            // ErrorCode is reported twice, as a number and as text in the SQL state. An error code
            // of 42 gives the state "42".
            errorResponse.setSqlErrorCode(exception.ErrorCode);
            errorResponse.setSqlState(exception.ErrorCode.ToString());
            errorResponse.setSqlErrorMessage(exception.Message);
            // StackTrace is null for an exception that was never thrown, and is then stored as
            // null.
            errorResponse.setErrorStackTrace(exception.StackTrace);
            errorResponse.setApplicationErrorMessage(applicationMessage);
        }


        /// <summary>
        /// Private method to set common error specific data in the response object
        /// </summary>
        /// <param name="errorResponse">Represents the response object to be setup</param>
        /// <param name="exception">Represents the excpetion that need to be converted</param>
        /// <param name="applicationMessage">Represents the application level error message</param>
        private static void setErrorDetails(VehicleErrorResponse errorResponse, Exception exception,
                                                                                        String applicationMessage)
        {
            // Only the message is kept, so code, state and stack trace stay unset for non-database
            // exceptions.
            errorResponse.setSqlErrorMessage(exception.Message);
            errorResponse.setApplicationErrorMessage(applicationMessage);
        }
    }
}
