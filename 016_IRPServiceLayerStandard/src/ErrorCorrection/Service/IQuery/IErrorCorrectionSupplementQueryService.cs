/*
 * Declares one lookup that returns the correction supplement for an account, fleet number, expiry
 * year and month, and correction uid.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    public interface IErrorCorrectionSupplementQueryService
    {
        CorrectionSupplementDto fetchErrorCorrectionSearchSupplementFor(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
    }
}
