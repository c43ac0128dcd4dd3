/*
 * Declares supplement queries that return PermitSuppDto values, lists of them, or paged DataSets.
 * The paged members take an index, sort text, SortDirection and count, and write a total back
 * through a ref int. Other members return owner-address, permit-count and permit-info DTOs.
 */
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using System.Data;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IPermitSuppQueryService
    {
        PermitSuppDto getPermitSuppDto(int can, int fleetExpCcyy, int fleetNbr, int suppNbr);
        System.Collections.Generic.List<PermitSuppDto> getPermitDtoForInquiry(int can, string permitType, string permitNbr, int permitCcyy);
        /// <summary>
        /// Uses the same paging parameters as the permit inquiry members, with totalCount passed by
        /// ref.
        /// </summary>
        DataSet getRecordsForPermitInquiry(int can, string permitType, string permitNbr, int permitCcyy, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        /// <summary>
        /// supNbr is a nullable short, so a caller may pass null here. The single-supplement and
        /// paged members require a value instead.
        /// </summary>
        List<PermitSuppDto> fetchPermitSuppDtos(int can, short fltNbr, short fltExpYear, short? supNbr, string[] supStatus);
        /// <summary>
        /// Despite its singular name, it returns a paged DataSet and takes an array of status
        /// strings.
        /// </summary>
        DataSet fetchPermitSuppDto(int can, short fltNbr, short permitYr, short supNbr, string[] suppStatus, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);
        System.Collections.Generic.List<PermitSuppDto> getPermitDtosForPermitLedgerReport(string sessionno, string trasnid);
        PermitSuppDto getPermitDto(int invoiceNbr);
        /// <summary>
        /// Selects by a single Char addrType on top of the can, year and supp keys.
        /// </summary>
        McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, short flExpCcyy, short supNbr, Char addrType);
        List<PermitCountDto> getPermitCountListForUserActivityService(string userID, string badgeNumber, String portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate);
        List<PermitInfoServiceDto> getPermitDetailsForService(int can, string vin);
    }
}
