using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// One entry point per transaction type. Each returns false on failure so the caller can stop
    /// or record the batch status.
    /// </summary>
    public interface ICviewDriverBaseLineCommandService
    {
        /// <summary>
        /// Each of these takes only the main log. The XML step takes the file and bad-record logs
        /// separately.
        /// </summary>
        bool executeT0019DriverProcessForBaseLine(System.Text.StringBuilder logString,
                                      OnlineBatchProcessDto onlineBatchProcessDto);
        bool executeT0020DriverProcessForBaseLine(System.Text.StringBuilder logString,
                                      OnlineBatchProcessDto onlineBatchProcessDto);
        bool executeT0021DriverProcessForBaseLine(System.Text.StringBuilder logString,
                                      OnlineBatchProcessDto onlineBatchProcessDto);
        bool executeT0022DriverProcessForBaseLine(System.Text.StringBuilder logString,
                                      OnlineBatchProcessDto onlineBatchProcessDto);
        bool executeT0028DriverProcessForBaseLine(System.Text.StringBuilder logString,
                                      OnlineBatchProcessDto onlineBatchProcessDto);


        /// <summary>
        /// This method will generate the XML for the given transaction type  
        /// and write it to the local path.  
        /// Will do the following for signed/unsigned
        /// 1. Validate XML based on the current Trans
        /// 2. If failed: move XMl to a error folder
        /// 3. If successful:
        /// - create the file
        /// -  move the xml to the appropriate folder
        /// 4. Update the Log for success or failure
        /// 5. Update the RecordsSent for Successs or RecordsRejected for Failure
        /// </summary>
        bool generateXML(string transType, System.Text.StringBuilder logString,
                               System.Text.StringBuilder logFilesString,
                               OnlineBatchProcessDto onlineBatchProcessDto,string fleetType, bool isForIDR, System.Text.StringBuilder badLogString);

        /// <summary>
        /// T0019 initializes on its own; every other transaction type shares the second
        /// initializer, so a new type belongs in that one unless it needs T0019's handling.
        /// </summary>
        bool InitializeDataforCviewBaselineT0019(System.Text.StringBuilder logString, System.Text.StringBuilder logFileString, Utility.Standard.Dto.Enterprise.OnlineBatchProcessDto onlineBatchProcessDto);
        bool InitializeDataforCviewBaselineOtherThanT0019(System.Text.StringBuilder logString, System.Text.StringBuilder logFileString, Utility.Standard.Dto.Enterprise.OnlineBatchProcessDto onlineBatchProcessDto);
    }
}
