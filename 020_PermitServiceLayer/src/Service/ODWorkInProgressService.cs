using GenUtil.dto;
using GenUtil.Dto;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// Work-in-progress checks for an open permit supplement.
    /// </summary>
    public interface ODWorkInProgressService
    {
        /// <summary>
        /// Validates Work In Progress for a permit.
        /// </summary>
        AppErrors validateWIP(int accountNbr, string permitCode, short permitYear, int seqNbr, short supNbr, SessionContext context, short permitMm);

        /// <summary>
        /// Gets TransactionId for SessionNumber
        /// </summary> 
        ServiceTransDto getTransactionIdFor(int session_Nbr);

        /// <summary>
        /// Gets next module
        /// </summary>
        string getNextModule(SessionContext context);
    }
}
