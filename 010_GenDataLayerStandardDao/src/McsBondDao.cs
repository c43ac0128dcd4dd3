/*
 * Declares the operations over bond records and their history: insert, fetch, update and delete by
 * uid, plus a sequence query, for both McsBondDto and McsBondHistoryDto. It also declares grid,
 * list and report searches and two yes-or-no checks. The first five bond members are mirrored one
 * for one by five history members.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using System.Data.SqlClient;
using System.Data;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>
    /// The DAO interface of the Table 'MCS_BOND' that has to be implemented.
    /// </summary>
    public interface McsBondDao
    {
        void insertMcsBondDto(McsBondDto mcsBondDto);

        McsBondDto getMcsBondDto(int uid);

        void updateMcsBondDto(McsBondDto mcsBondDto);

        void deleteMcsBondDto(int uid);

        int getMcsBondUidSeq();

        /// <summary>
        /// Takes nine filters followed by sort and paging arguments. totalCount is ref, so the
        /// caller's variable must be assigned first and may be overwritten.
        /// getBondDetailsForInquiryGrid has the same parameter list.
        /// </summary>
        List<McsBondDto> getBondDetailsForUpdateGrid(int accNo, int bondUid, int tin, int usdot, string bondType, string licenseType, short locNo, string legalName, string dba, 
            String SortExpression, SortDirection SortDirection, int PageNo, int BlockSize, ref int totalCount);
        void insertMcsBondHistoryDto(McsBondHistoryDto mcsBondHistoryDto);

        McsBondHistoryDto getMcsBondHistoryDto(int uid);

        void updateMcsBondHistoryDto(McsBondHistoryDto mcsBondHistoryDto);

        void deleteMcsBondHistoryDto(int uid);

        int getMcsBondHistoryUidSeq();

        List<McsBondDto> getMcsBondDto(int accNo, string licenseType, string bondType, short locNo);
        List<McsBondHistoryDto> getDataForBondHistoryList(int can, string licenseType, string bondType, short LocNo);

        List<McsBondDto> getDataForExpiringBondReport(DateTime date);
        List<McsBondDto> getDataForRevokedCarrierBondReport(string licenseType);
        bool chkAccountExistOrNotInApp(string licenseType, int can);
        /// <summary>
        /// Puts currentindex before the sort arguments, unlike the grid searches, which put PageNo
        /// after them.
        /// </summary>
        DataSet getBondInfoForCustInq(int can, string appType,  int currentindex, String sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        List<McsBondHistoryDto> getMcsBondHistoryDtoBUID(int uid);
        bool chkForCustomerUpdate(int accNo);
        List<McsBondDto> getBondDetailsForInquiryGrid(int accNo, int bondUid, int tin, int usdot, string bondType, string licenseType, short locNo, string legalName, string dba, 
            String SortExpression, SortDirection SortDirection, int PageNo, int BlockSize, ref int totalCount);

        List<McsBondDto> getBondDetailsForReport(int accNo, int bondUid, int tin, int usdot, string bondType, string licenseType, short locNo, string legalName, string dba, DateTime effDate);
    }
}
