/*
 * Declares the RMS agent contract: one bulk insert for a run date, five operations that each take
 * an RMSRequestDto and return an RMSResponseDto, and an insert of audit records by id list.
 */
using Utility.Standard.Dto.Rms;
using Utility.Standard.Util;
using System;  
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.Service.ICommand
{
  public interface IRMSAgentCommandService
  {
    /// <summary>
    /// TotalRecords and SucessRecords are ref, so the implementation can replace the caller's lists
    /// as well as fill them.
    /// </summary>
    AppErrors insertDetailsintoRMS(DateTime runDate,
                                   ref List<int> TotalRecords,
                                   ref List<int> SucessRecords);

    RMSResponseDto doRMSActivityForSupplementPayments(RMSRequestDto request);

    RMSResponseDto doRMSActivityForDeposit(RMSRequestDto request);

    RMSResponseDto doRMSActivityForCancelPayment(RMSRequestDto request);

    RMSResponseDto doRMSActivityForStoredCreditToRefund(RMSRequestDto request);

    RMSResponseDto doRMSActivityforAudit(RMSRequestDto rmsRequestDto);

    AppErrors insertAuditRecordsIntoRMS(List<int> auditIds);
  }
}
