using System;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Daily safety data exchange run over a date window.
    /// </summary>
    public interface ICviewDailyCommandService
    {
        /// <summary>
        /// isOffline is also passed to the driver service's InitializeDataforCviewDaily, and the
        /// two must agree within one run.
        /// </summary>
        int executeCVIEWSAFERWDaily (DateTime fromDate, DateTime toDate,
            string CviewOperationCode,
            StringBuilder logString,
            StringBuilder logFileString,
            OnlineBatchProcessDto onlineBatchProcessDto, string fleetType, SessionContext context, bool isOffline, StringBuilder badLogString);

     

        /// <summary>
        /// This method will do the ERROR path handling
        /// - enumerates the Error path
        /// - Call function that will delete the excess backup files in X days
        /// - Call function that will add the Status Code to the Filename
        /// - Update the uploaded log
        /// </summary>
        void createBadFilesZipFiles(
      StringBuilder logString,
      StringBuilder logFilesString, string BatchprocessName, StringBuilder badLogString);
    }
}
