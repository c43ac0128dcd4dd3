/*
 * Declares data access for permits. It covers number generation, CRUD keyed by a permit number
 * alone or with type, year, account and supplement number, and validation lookups by VIN and year.
 * It also has several paged DataSet searches for inquiry, amendment, bulk renewal and renewal
 * notice reprint.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface PermitDao
    {
        /// <summary>
        /// Returns a long, whereas getMaxPermitNbr returns a string for a permit type and issue
        /// year.
        /// </summary>
        long getNewPermitNbr(string permitCode);

        bool insertPermit(PermitDto permitDto);

        PermitDto getPermitDto(string permitNbr, string permitType, int permitCcyy, int can, int suppNbr);

        PermitDto getPermitDto(string permitNbr);

        PermitDto getActivePermitDto(string permitNbr);

        PermitDto getActivePermitDtoForPermitCredit(string permitNbr, DateTime fromdate, DateTime todate);

        void deletePermit(PermitDto permitDto);

        void updatePermit(PermitDto permitDto);

        void updatePermitInactive(PermitDto permitDto);

        /// <summary>
        /// Paged searches like this one take a start index, page size, sort column and direction,
        /// and report the total match count through ref totalCount. Here suptype is an array, while
        /// getDataForPermitBulkRenewal takes a single string.
        /// </summary>
        DataSet getDataForPermitInquiry(int can, string permitType, string permitNbr, int permitCcyy, string legalName,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] suptype, string PreviousPermitNo, bool isVendor, string unitNbr);

        DataSet getDataForAmendment(int can, string permitType, string permitNbr, int permitCcyy, string legalName,
          int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string[] suptype, string PreviousPermitNo, bool isVendor, bool isInternal);

        string getMaxPermitNbr(string permitType, int permitIssueYear);

        List<PermitDto> getValidatePermitDtos(string permitType, int can, string vinId, int permitEffYear);

        /// <summary>
        /// permitEffDt is passed as a string, unlike the DateTime bounds of
        /// getActivePermitDtoForPermitCredit.
        /// </summary>
        PermitDto getPermitDtoByDateRange(string permitType, int can, string vinId, string permitEffDt);

        DataSet getDataForHandWrittenPermitReport(DateTime IssueFromDate, DateTime IssueToDate, string officeID, string UserID, Boolean isVendor, string type);

        DataSet getDataForPermitBulkRenewal(int can, string permitType, int permitCcyy, string legalName,
         int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string supType);

        /// <summary>
        /// Returns an array rather than a List, unlike the other multi-row lookups here.
        /// </summary>
        PermitDto[] getActivePermitForRenewalNotice(int renewalYear, int Can);

        PermitDto getPermitDtoByPrevPmtNbr(string permitNbr);

        DataSet getDataForReprintPermitRenewalNotice(int can, string permitType, int permitCcyy, string legalName,
        int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, string supType, bool chkAllPermitForYear);

        List<PermitDto> getValidatePermitDtosForRenewal(string permitType, int can, string vinId, int permitExpYear);
    }
}
