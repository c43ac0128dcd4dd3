/*
 * Declares one int-returning baseline operation that receives three StringBuilder instances, so
 * log text can be appended into buffers the caller owns and reads after the call.
 */
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface ICviewBaselineCommandService
    {
        int executeCVIEWSAFERWBaseLine(string CviewOperationCode,
            StringBuilder logString, StringBuilder logFileString,
            OnlineBatchProcessDto onlineBatchProcessDto,
            SessionContext context,string fleetType, StringBuilder badLogString);
    }
}
