/*
 * Declares suspension and delinquency operations. Batch jobs driven by a run date produce
 * delinquency reports, suspension letters, and TEAR and PRISM suspension runs. The interface also
 * has lookups of suspension letters and paged reprint data, a mail sender, and two helpers that
 * build and write report rows as tuples.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;  
using System.Collections.Generic;
using System.Data;

namespace IRPServiceLayer.Standard.Service.ICommand
{
  public interface ISuspensionCommandService
  {
    /// <summary>
    /// Generate Delinquency report based on the input run date.
    /// </summary>
    /// <param name="rundate">Run date.</param>
    /// <param name="modetype">IRP Order Mode type</param>
    /// <returns>Batch response.</returns>
    BatchResponse GenerateDeliquencyReport(DateTime rundate, string modetype, string delinquencyType);

    BatchResponse GenerateSuspensionLetter(DateTime rundate, string modetype, string suspensionType, string userLanguagePref, SessionContext context);

    BatchResponse generateTearSuspension(DateTime runDt, SessionContext context, BatchLogger logger, string letterType, string eleDelType, string processMode);

    /// <summary>
    /// Returns a BatchResponse and also takes one by ref, so the caller's variable can be replaced
    /// as well as a result returned.
    /// </summary>
    BatchResponse generatePrismSuspension(SessionContext context, DateTime rundate, ref BatchResponse batchResponse, string eleDelType);

    void insertSuspensionLetterDetail(String letterType, SessionContext context, SupplementDto supDto, FleetDto fleetDto, String regIds,
                                        DateTime runDt, String letterVariable4, AccountDto accountDto);

    void fillAlertDtoForSuspensionLetter(SuspensionLetterDto suspLetterDto, FleetDto fleetDto, SessionContext irpSessionContext);

    List<SuspensionLetterDto> FetchSuspLetterDtoForChekothersupplement(int accNo);

    /// <summary>
    /// currentindex, count, sortExpression and sortDirection describe one sorted page, and
    /// totalCount is ref so the overall row count can be written back. getReprintSuspensiondataList
    /// takes the same arguments but returns a typed list instead of a DataSet.
    /// </summary>
    DataSet getReprintSuspensiondata(int accountno, short fleetno, short fleetyear, short fleetmm, short suppno, string lettertype, int invoiceNum, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

    List<SuspensionLetterDto> getReprintSuspensiondataList(int accountno, short fleetno, short fleetyear, short fleetmm, short suppno, string lettertype, int invoiceNum, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

    /// <summary>
    /// paymentDueDate is a string, so it arrives in whatever text form the caller chose.
    /// </summary>
    void Mailsender(string AssignedUser, SupplementDto suppDto, string subject, bool isWarning, string emailId, string paymentDueDate, string accountHolderName, string reportPath, SessionContext context);

    SuspensionLetterDto getSuspensionLetterDto(int accNo, short flNo, short flExpyr, short flExpMM, short supNo, string letterType);

    /// <summary>
    /// Each report row is a Tuple of a SupplementDto and six strings. The string items are
    /// positional (Item2 to Item7), so producer and consumer must agree on their order.
    /// </summary>
    void generateTextFileWithDetails(List<Tuple<SupplementDto, String, String, String, String, String, String>> commonReportDtos, BatchResponse batchResponse, string letterType, string processMode);

    /// <summary>
    /// Takes a list of rows and returns one of the same tuple type. othrWarrnedRecords and
    /// otherAccountSuspendedRecords are ref counters that the implementation can update for the
    /// caller.
    /// </summary>
    List<Tuple<SupplementDto, String, String, String, String, String, String>> generateSuspensionReport(List<Tuple<SupplementDto, String, String, String, String, String, String>> commonReportDtos, Utility.Standard.Util.SessionContext context, DateTime runDt, String eleDelType, ref int othrWarrnedRecords, ref int otherAccountSuspendedRecords, string processMode);
  }
}
