/*
 * Declares a baseline permit feed step for one operation code and fleet type; it returns an int
 * and takes two StringBuilder logs the implementation can append to.
 */
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IPermitBaselineCommandService
    {
        int executePermitCVIEWBaseLine(string CviewOperationCode, StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto,
            SessionContext context, string fleetType);
    }
}
