/*
 * Declares work-in-progress queries around supplements: fetching supplement, weight-group and
 * mileage DTOs by account, fleet, expiration and supplement keys, following transaction-log and
 * session identifiers, choosing a next module name, validating status, and paged DataSet searches.
 * The two populate methods take a SupplementDto, plus a CorrectionDto for error correction,
 * together with a SessionContext, and return void.
 */
using System;
using System.Data;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IWorkInProgressQueryService
    {
        WeightGroupDto[] getWeightGroupFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr);

        MileageDto[] getMileageDtoFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr);

        /// <summary>
        /// getSessionId takes a long service transaction id and fetchTransLog an int session
        /// number, so these calls can chain from a log lookup to a session's log entries.
        /// </summary>
        TransLogDto getSrvcTransId(string db2TableName, string controlRecordF, string rowImageTypeInd, string rowImageText);

        ServiceTransDto getSessionId(long srvcTransId);

        TransLogDto[] fetchTransLog(int sessionNbr);

        int getFleetCountFor(int account_Nbr);

        /// <summary>
        /// Overload taking supplement type and state indicators plus internal and intrastate flags;
        /// the other overload needs only account, fleet and expiration.
        /// </summary>
        string getNextModule(string suppTypeInd, string suppStateInd, int account_Nbr,
           short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr, bool isInternal, bool isIntrastateFleet);

        string getNextModule(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fltExpMm);

        SupplementDto[] getSupplementDto(
            int accountNo,
            short fleetNo,
            short fleetExpCcYy,
            short fleetExpMM,
            short suppNo,
            String[] suppType,
            String[] suppStatus);

        String getNextModuleForErrorCorrection(string suppTypeInd, string suppStateInd, int account_Nbr,
           short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr, int corUid, 
           short oldSupNbr, bool isAuditPayment, bool isIntrastateFleet);

        CorrectionDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        /// <summary>
        /// Takes ints rather than the shorts used elsewhere for fleet and dates;
        /// extractOverridableerror is ref so a second error set can be handed back beside the
        /// return value.
        /// </summary>
        AppErrors validateWIP(
             int accountNbr,
             int fltNbr,
             int fltExpCcYy,
             int fltExpMm,
             int supNbr,
             string status,
             SessionContext context,
             ref AppErrors extractOverridableerror);

        AppErrors validateStatusGeneral(
              int accountNbr,
              int fltNbr,
              int fltExpCcYy,
              int fltExpMm,
              int supNbr,
              string userLanguagePref);

        SupplementDto[] getSupplementsFor(
            int account_Nbr,
            short fleet_No,
            short fleet_Exp_CcYy,
            short fleetExpMM,
            short supp_No,
            string[] suppType,
            string[] suppStatus);

        SupplementDto getSupplementDtoFor(
           int account_Nbr,
           short fleet_Nbr,
           short fleet_Exp_CcYy,
           short fleet_Exp_Mm,
           short supp_Nbr);

        ServiceTransDto getTransactionIdFor(int session_Nbr);

        /// <summary>
        /// The trailing flag and the lack of type and status arrays set this apart from
        /// searchSupplementForWIP; both page by currentIndex and Count.
        /// </summary>
        DataSet searchSupplementForWIPWEBP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth,
               short supplementNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool flag);

        DataSet searchSupplementForWIP(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMonth,
                short supplementNbr, string[] supplementType, string[] supplementStatus, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        void populateIrpSessionContextForErrorCorrection(SupplementDto supplementDto, CorrectionDto correctionDto, SessionContext Context);
        void populateIrpSessionContext(SupplementDto supplementDto, SessionContext Context);

    }
}
