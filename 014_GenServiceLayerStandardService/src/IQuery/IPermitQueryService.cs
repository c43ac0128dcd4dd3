/*
 * Declares the permit query contract: single PermitDto lookups, lists or arrays of them, DataSets
 * for paged results, and string or bool answers to single questions. The paged DataSet members
 * share one shape: a current index, a sort expression with SortDirection, a count, and a ref int
 * totalCount that carries a second value back to the caller alongside the DataSet. The can, permit
 * type and year values appear together across most of these signatures.
 */
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.OO;

namespace GenServiceLayer.Standard.Service.IQuery
{
   public interface IPermitQueryService
    {
        /// <summary>
        /// Returns a bool and also writes activeUser through ref. Because it is ref and not out, C#
        /// requires the caller to assign the string before passing it.
        /// </summary>
        bool IsCurrentSupplementActiveByOtherUser(SessionContext context, PermitSuppDto permitSuppDto, ref string activeUser);        
        /// <summary>
        /// Overload of getPermitDto(string) below. The two are told apart only by their parameter
        /// lists, and this one adds type, year, can and supp number to the permit number.
        /// </summary>
        PermitDto getPermitDto(string permitNbr, string permitType, int permitCcyy, int can, int suppNbr);
        PermitDto getPermitDto(string permitNbr);
        PermitDto getActivePermitDto(string permitNbr);
        /// <summary>
        /// Unlike getPermitDtoByDateRange, this takes its range as two DateTime values rather than
        /// a string.
        /// </summary>
        PermitDto getActivePermitDtoForPermitCredit(string permitNbr, DateTime fromdate, DateTime todate);
        /// <summary>
        /// Takes suptype as an array, while getDataForPermitBulkRenewal and
        /// getDataForReprintPermitRenewalNotice take a single supType string.
        /// </summary>
        DataSet getDataForPermitInquiry(int can, string permitType, string permitNbr, int permitCcyy, string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] suptype, string PreviousPermitNo, bool isVendor, string unitNbr);
        /// <summary>
        /// Follows the same paging shape as getDataForPermitInquiry, but ends with an isInternal
        /// flag instead of unitNbr.
        /// </summary>
        DataSet getDataForAmendment(int can, string permitType, string permitNbr, int permitCcyy, string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] suptype, string PreviousPermitNo, bool isVendor, bool isInternal);
        DataSet getDataForHandWrittenPermitReport(System.DateTime IssueFromDate, System.DateTime IssueToDate, string officeID, string UserID, bool isVendor, string type);
        PermitClientDto getPermitClientDto(int accountNbr);
        List<McsPmtOwnerAddrDto> getMcsPmtOwnerAddrList(int Can, short FleetExpCcyy, short SupNo);
        List<CdPmtTypeDto> getPermitTypes(string whareClause);
        string getMaxPermitNbr(string permitType, int permitIssueYear);
        List<PermitDto> getValidatePermitDtoList(string permitType, int can, string vinId, int permitEffYear);
        /// <summary>
        /// Takes permitEffDt as a string rather than a DateTime, so the caller chooses its text
        /// form.
        /// </summary>
        PermitDto getPermitDtoByDateRange(string permitType, int can, string vinId, string permitEffDt);
        string getNewPermitNumber(string permitType);
        DataSet getDataForPermitBulkRenewal(int can, string permitType, int permitCcyy, string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string supType);
        /// <summary>
        /// Returns an array, where the other multi-result members return a List.
        /// </summary>
        PermitDto[] getActivePermitForRenewalNotice(int renewalYear, int Can);
        string getPermitActivityCode(string permitType, string action);
        DataSet getDataForReprintPermitRenewalNotice(int can, string permitType, int permitCcyy, string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string supType, bool chkAllPermitForYear);
        bool CheckForVendorLocation(string vendorLocId);
        string getInventoryTypebyPermitTypeWise(string permitType);
        List<PermitDto> getValidatePermitDtosForRenewal(string permitType, int can, string vinId, int permitExpYear);
    }
}
