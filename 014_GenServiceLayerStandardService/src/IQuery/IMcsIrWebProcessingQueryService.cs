/*
 * Declares web processing reads for registration supplements. One DTO is keyed by account, expiry,
 * fleet, supplement and web user. Two paged DataSets report a ref total count, and there are a
 * supplement string lookup, a location DataSet and getMaxUid.
 */
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIrWebProcessingQueryService
    {
        int getMaxUid();

        McsIrWebProcessDto getMcsIrWebProcessDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr, string webUserid);
        /// <summary>
        /// CurrentIndex and BlockSize lead the list and ref totalCount comes last, with the filters
        /// in between.
        /// </summary>
        DataSet getMcsIrWebProcessDtoList(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNbr, short fleetCcyy, short flExpMm, short supNbr, string legalName, int serviceProviderId, ref int totalCount);
        /// <summary>
        /// Besides the date range and status filters, isExcludeClosed, SupplementStatus and
        /// AssignedUserId narrow the pending grid.
        /// </summary>
        DataSet getGridForPending(int accNo, string suppType, string status, System.DateTime fromDate, System.DateTime toDate, string servLoc, string cmvFltType, string legalName, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, bool isExcludeClosed, string SupplementStatus, string AssignedUserId);
        /// <summary>
        /// The key arguments here are int, while getMcsIrWebProcessDto uses short.
        /// </summary>
        string getSupplementForPending(int accountNbr, int fltExpYear, int flNbr, int supNbr);
        DataSet getLocationData(int accountNbr, int flNbr, int fltExpMonth, int fltExpYear, int supNbr);
    }
}
