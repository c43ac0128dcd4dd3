/*
 * Declares the read contract for bond records. It returns McsBondDto and McsBondHistoryDto lists
 * or single objects, a DataSet for one customer view, and two yes/no checks. The update and
 * inquiry grid methods take the same filters and page with PageNo and BlockSize. Each hands a
 * total count back to the caller through ref totalCount.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using System.Data.SqlClient;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsBondQueryService
    {
        List<McsBondDto> getBondDetailsForUpdateGrid(int accNo, int bondUid, int tin, int usdot, string bondType, string licenseType, short locNo, string legalName, string dba, string SortExpression, SortDirection SortDirection, int PageNo, int BlockSize, ref int totalCount);
        List<McsBondDto> getBondDetailsForInquiryGrid(int accNo, int bondUid, int tin, int usdot, string bondType, string licenseType, short locNo, string legalName, string dba, string SortExpression, SortDirection SortDirection, int PageNo, int BlockSize, ref int totalCount);
        /// <summary>
        /// Takes the grid filters plus an effective date but no sort, page or count arguments, so a
        /// caller gets no page window or total from it.
        /// </summary>
        List<McsBondDto> getBondDetailsForReport(int accNo, int bondUid, int tin, int usdot, string bondType, string licenseType, short locNo, string legalName, string dba, System.DateTime effDate);
        List<McsBondDto> getMcsBondDto(int accNo, string licenseType, string bondType, short locNo);
        List<McsBondHistoryDto> getDataForBondHistoryList(int can, string licenseType, string bondType, short LocNo);
        McsBondHistoryDto getMcsBondHistoryDto(int uid);
        List<McsBondHistoryDto> getMcsBondHistoryDtoBUID(int uid);
        List<McsBondDto> getDataForExpiringBondReport(System.DateTime date);
        List<McsBondDto> getDataForRevokedCarrierBondReport(string licenseType);
        bool chkAccountExistOrNotInApp(string licenseType, int can);
        DataSet getBondInfoForCustInq(int can, string appType, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        /// <summary>
        /// Overloads getMcsBondDto: a single uid yields one McsBondDto, while the four-argument
        /// form returns a list.
        /// </summary>
        McsBondDto getMcsBondDto(int uid);
        bool chkForCustomerUpdate(int accNo);
    }
}
