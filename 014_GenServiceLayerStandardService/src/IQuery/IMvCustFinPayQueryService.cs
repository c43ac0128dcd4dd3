/*
 * Declares one read of escrow credit DTOs for a can, filtered by lists of program areas, sessions
 * and payments, an escrow status and a considerCurAmtF flag.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMvCustFinPayQueryService
    {
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<string> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF);
    }
}
