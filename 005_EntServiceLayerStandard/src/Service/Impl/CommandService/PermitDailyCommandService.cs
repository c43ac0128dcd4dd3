/*
 * Runs the permit daily process by operation code for a date range and maps the boolean result of
 * the injected daily driver service to a return code. Code "1" initializes the data, "2" generates
 * XML and "3" does both, with generation run only after a successful initialization. When an
 * offline run passes no dates, the range defaults to today through tomorrow. The effective dates,
 * the log builders and the batch record are passed unchanged to the driver service.
 */
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System;
using System.Text;
using static Utility.Standard.Util.Constants;


namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class PermitDailyCommandService : IPermitDailyCommandService
    {
        private static AppLogger logger = new AppLogger(typeof(PermitDailyCommandService));

        private readonly IPermitDriverDailyCommandService _permitDriverDailyCommandService;
        

        public PermitDailyCommandService( IPermitDriverDailyCommandService permitDriverDailyCommandService)
        {
            _permitDriverDailyCommandService = permitDriverDailyCommandService;
        
        }

        /// <summary>
        /// Exceptions from the driver service are not caught here. The logger, context and
        /// fleetType are not used in this method.
        /// </summary>
        public int executePermitDaily(DateTime fromDate, DateTime toDate, string CviewOperationCode,
         StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, string fleetType, SessionContext context,bool isOffline)
        {
            bool isValidTransaction = true;
            int returnCode = 0;
            DateTime frmeDate, toDte;
            // The default applies only when both dates equal DateTime.MinValue and isOffline is
            // true. An offline call with both dates unset on a given day therefore gets today at
            // midnight as the start and the next midnight as the end. If only one date is set, or
            // the call is online, the given dates are passed as they are.
            if (fromDate == DateTime.MinValue && toDate == DateTime.MinValue && isOffline == true)
            {
                frmeDate = DateTime.Today;
                toDte = DateTime.Today.AddDays(1);
            }
            else
            {
                frmeDate = fromDate;
                toDte = toDate;
            }
            // A code outside "1" to "3" does nothing and returns NoError. CviewOperationCode is
            // also passed to generateXML, so under case "3" the driver service receives "3".
            switch (CviewOperationCode)
            {
                case "1":

                    isValidTransaction = _permitDriverDailyCommandService.InitializeDataforPermitDaily(frmeDate, toDte,
                                                                        logString, logFileString, onlineBatchProcessDto, isOffline);

                    break;

                case "2":

                    isValidTransaction = _permitDriverDailyCommandService.generateXML(frmeDate, toDte,
                                                                      "PERMIT", logString, logFileString, onlineBatchProcessDto, CviewOperationCode);

                    break;

                case "3":

                    isValidTransaction = _permitDriverDailyCommandService.InitializeDataforPermitDaily(frmeDate, toDte,
                                                                        logString, logFileString, onlineBatchProcessDto, isOffline);

                    // Generation is skipped when initialization fails, and the failure then
                    // becomes the Error return code.
                    if (isValidTransaction)

                        isValidTransaction = _permitDriverDailyCommandService.generateXML(frmeDate, toDte,
                                                                          "PERMIT", logString, logFileString, onlineBatchProcessDto, CviewOperationCode);

                    break;
            }

            if (!isValidTransaction)
            {
                returnCode = Utility.Standard.Util.Constants.ReturnCode.Error;
            }
            else
            {
                returnCode = Utility.Standard.Util.Constants.ReturnCode.NoError;
            }

            return returnCode;
        }
        
    }
}
