using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// The Dao is used to fetch SuspensionLetter data from the database
    /// </summary>
    /// 

    public interface SuspensionLetterDao
    {
        /// <summary>
        /// This method is used to insert the Suspension Letter in to DB
        /// </summary>
        void InsertIntoSuspensionLetter(SuspensionLetterDto suspensionLetterDto);

        /// <summary>
        /// This method is used to search the deliquency record of a supplement
        /// </summary>
        SuspensionLetterDto SearchDeliquencyRecords(int accountNbr, short flNbr, short flExpYear, short flExpMnth, short suppNbr, String letterType);
        /// <summary>
        /// invoiceNBr narrows the check to one invoice.
        /// </summary>
        bool SearchLetterDtoIfExist(int accountNbr, short flNbr, short flExpYear, short flExpMnth, short suppNbr, String letterType, int invoiceNBr);

        /// <summary>
        /// letterVariable2 takes the place of the invoice number used by SearchLetterDtoIfExist.
        /// </summary>
        bool SearchLetterDtoIfExistForInstallmentplan(int accountNbr, short flNbr, short flExpYear, short flExpMnth, short suppNbr, String letterType, String letterVariable2);

        /// <summary>
        /// Takes both the run date and the previous run date, so results can be limited to the
        /// period between runs.
        /// </summary>
        SuspensionLetterDto[] SearchDeliquencyRecordsForRMode(DateTime runDate, DateTime lastRunDate);

        /// <summary>
        /// dayDiff is an Int32 offset used together with the run dates.
        /// </summary>
        SuspensionLetterDto[] SearchSuspensionRecordsForTEAR(Int32 dayDiff, DateTime runDate, DateTime lastRunDate);

        /// <summary>
        /// Updates an existing suspension letter; InsertIntoSuspensionLetter creates a new one.
        /// </summary>
        void UpdateIntoSuspensionLetter(SuspensionLetterDto suspensionLetterDto);

        /// <summary>
        /// Returns suspension letters for R mode between the last run date and the run date.
        /// </summary>
        SuspensionLetterDto[] SearchSuspensionRecordsForRMode(DateTime runDate, DateTime lastRunDate);

        /// <summary>
        /// letterType selects which letter the supplement is fetched for.
        /// </summary>
        SuspensionLetterDto getSupplementforsuspension(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supp_no, string letterType);

        ///<summary>
        /// This method is used to fetch Supplement for  suspension.
        ///</summary>
        SuspensionLetterDto[] SearchSuspensionRecordsForSHPSup(int dayDifference, DateTime runDate, DateTime lastRunDate);

        /// <summary>
        /// This method is used to fetch audit Supplement for  suspension.
        /// </summary>
        SuspensionLetterDto[] SearchSuspensionRecordsForAUDSup(int daysDiffForAUD, DateTime runDate, DateTime lastRunDate);

        /// <summary>
        /// This method returns non suspended Suspension letter Dtos.
        /// </summary>
        List<SuspensionLetterDto> fetchNonSuspendedSuspensionLetterDtosForTear(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int invoiceNbr);

        // This method will get all the Suspension Letter letter after the recived WARNING WARNING-REPEAT and WARNING-FINAL has been sent.
        List<SuspensionLetterDto> FetchSuspLetterDtoAfterWarning(string date);

        // This method will all the Suspension Letter letter after the recived WARNING WARNING-REPEAT and WARNING-FINAL has been sent. To get the Letters where the Supplment status is Suspensed
        List<SuspensionLetterDto> FetchSuspLetterDtoAfterWarningSuspendAccount(string runDate);

        // This method will all the Suspension Letter letter after the recived WARNING WARNING-REPEAT and WARNING-FINAL has been sent. To get the Letters where the Supplment status is Active
        List<SuspensionLetterDto> FetchSuspLetterDtoAfterWarningActiveAccount(string runDate);

        /// <summary>
        /// Returns suspension letters on the account's other supplements.
        /// </summary>
        List<SuspensionLetterDto> FetchSuspLetterDtoForChekothersupplement(int accNo);

        /// <summary>
        /// processType selects which batch run the records are fetched for.
        /// </summary>
        List<SuspensionLetterDto> FetchRecordAfterSuspensionWarrniNg(DateTime runDt, string processType);

        /// <summary>
        /// Returns a DataSet page; getReprintSuspensiondataList takes the same arguments and
        /// returns DTOs.
        /// </summary>
        DataSet getReprintSuspensiondata(int accountno, short fleetno, short fleetyear, short fleetmm, short suppno, string lettertype, int invoiceNum,
                    int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        /// <summary>
        /// Paged like getReprintSuspensiondata; totalCount is set by reference to the full match
        /// count.
        /// </summary>
        List<SuspensionLetterDto> getReprintSuspensiondataList(int accountno, short fleetno, short fleetyear, short fleetmm, short suppno, string lettertype, int invoiceNum,
                    int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
    }
}
