/*
 * Declares a renewal batch run over a text file for one expiry month and year, taken in that
 * order. It returns a BatchResponse and also takes an AppErrors argument.
 */
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IBatchRenewalCommandService
    {
        BatchResponse processRenewalOnBatchMode(string inTxtFile, short fleetExpMonth, short fleetExpYear, AppErrors errors, SessionContext context);
    }
}
